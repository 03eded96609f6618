/*
 * Serializable record for one PDF document entry: long name, short name, url.
 */
using UnityEngine;

[System.Serializable]
public class BotonPDF
{
    public string nombre;
    public string nombrecorto;
    public string url;
}
