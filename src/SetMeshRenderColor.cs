/*
 * Tints each MeshRenderer found under this object through ComponentBase's child lookup by setting
 * that renderer's material color.
 */
using UnityEngine;

public class SetMeshRenderColor : ComponentBase
{
    public void SetRenderColor(Color color)
    {
        MeshRenderer[] meshRenders = GetComponentsInChild<MeshRenderer>(this.gameObject);
        if (meshRenders == null)
        {
            return;
        }
        for (int i = 0; i < meshRenders.Length; i++)
        {
            meshRenders[i].material.color = color;
        }
    }
}
