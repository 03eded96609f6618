namespace MAS1
{
    /// <summary>
    /// A level-2 round: groups of numeroReferente and loose fruit, with two ranges to choose from.
    /// </summary>
    public class SND_MAS1_SituacionesNivel2
    {
        public enum Frutas { platanos, manzanas, frutillas }

        public int sitNumero;
        public int numeroReferente;
        public Frutas frutas;
        public int cantidadDeGrupos;
        public int cantidadDeElementosSueltos;
        public int alternativaRespuesta11;
        public int alternativaRespuesta12;
        public int alternativaRespuesta21;
        public int alternativaRespuesta22;
        public bool alternativaCorrectaEsLaUno;
    }
}
