namespace MAS1
{
    /// <summary>
    /// A level-3 round: as on level 2, then the number is typed.
    /// </summary>
    public class SND_MAS1_SituacionesNivel3 : SND_MAS1_SituacionesNivel2
    {
        public int intervaloRespuesta2Correcta11;
        public int intervaloRespuesta2Correcta12;
    }
}
