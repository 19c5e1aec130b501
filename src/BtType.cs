/*
 * Serializable wrapper holding a GameObject array so that Unity can save it and show it in the
 * inspector.
 */
using UnityEngine;

[System.Serializable]
public class BtType
{
    public GameObject[] btType;
}
