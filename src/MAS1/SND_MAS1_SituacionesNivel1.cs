namespace MAS1
{
    /// <summary>
    /// A level-1 round: groups of ten and loose fruit, compared with alternativaRespuesta.
    /// </summary>
    public class SND_MAS1_SituacionesNivel1
    {
        public enum Frutas { platanos, manzanas, frutillas }

        public int sitNumero;
        public int numeroReferente;
        public Frutas frutas;
        public int cantidadDeGruposDeDiez;
        public int cantidadDeElementosSueltos;
        public int alternativaRespuesta;
        public bool respuestaCorrectaMasDeAlternativaRespuesta;
    }
}
