using UnityEngine;

/// <summary>
/// 设置layer 
/// </summary>
public class SetLayerCtrl : MonoBehaviour
{
    public LayerMask Layer;

    void Awake()
    {
        this.gameObject.layer = Layer.value;
    }

    void Update()
    {
        if (this.gameObject.layer != Layer.value)
        {
            this.gameObject.layer = Layer.value;
        }
    }
}
