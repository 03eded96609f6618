using UnityEngine;

/// <summary>
/// X positions of the tree columns, indexed by depth 0 to 4. Each profundidadN field takes its X
/// from posicionesX.
/// </summary>
public class posicionesProfundidades
{
    public static float[] posicionesX = { 0.373f, 2.093f, 3.374f, 5.579f, 7.935f };

    public static posProfundidad profundidad0 = new posProfundidad(posicionesX[0], 0.0f);
    public static posProfundidad profundidad1 = new posProfundidad(posicionesX[1], 0.0f);
    public static posProfundidad profundidad2 = new posProfundidad(posicionesX[2], 0.0f);
    public static posProfundidad profundidad3 = new posProfundidad(posicionesX[3], 0.0f);
    public static posProfundidad profundidad4 = new posProfundidad(posicionesX[4], 0.0f);
}

public struct posProfundidad
{
    public float posX;
    public float posY;

    public posProfundidad(float pX, float pY)
    {
        posX = pX;
        posY = pY;
    }
}
