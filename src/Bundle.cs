using System;
using UnityEngine;

/// <summary>
/// Serializable so JsonUtility can fill it. It holds one field per platform.
/// </summary>
[System.Serializable]
public class Bundle
{
    public string windows;
    public string macosx;
    public string linux;
}
