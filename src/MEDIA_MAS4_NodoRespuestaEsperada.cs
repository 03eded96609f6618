using UnityEngine;

public class MEDIA_MAS4_NodoRespuestaEsperada
{
   public int etiquetaRespuesta;
   public int cantidadDeNodosALosQueConecto = -1;
   /// <summary>
   /// Only informative; comparisons use list position.
   /// </summary>
   public int numeroNodo = -1; //El numero de nodo que está es el número de su lugar, si es 1 eséquerda y si es 2 es el derecho, esto aún no lo uso.
   public int nodoConectado1 = -1;
   public int nodoConectado2 = -1;
}
