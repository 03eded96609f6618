/*
 * Holds a place's name alongside an integer array of prices.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.AI;

internal class Lugar
{
    public string nombre;
    public int[] precios;
}
