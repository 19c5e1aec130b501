/*
 * Keeps its GameObject on the layer chosen by the Layer mask, setting it in Awake and restoring it
 * every frame.
 */
using UnityEngine;

/// <summary>
/// 设置layer 
/// </summary>
public class SetLayerCtrl : MonoBehaviour
{
    public LayerMask Layer;

    void Awake()
    {
        this.gameObject.layer = LayerIndex();
    }

    private int LayerIndex()
    {
        uint v = (uint)Layer.value;
        int i = 0;
        // Takes the highest set bit: 256 gives layer 8; 0 or 1 give 0.
        while (v > 1) { v >>= 1; i++; }
        return i;
    }

    void Update()
    {
        if (this.gameObject.layer != LayerIndex())
        {
            this.gameObject.layer = LayerIndex();
        }
    }
}
