/*
 * Component that keeps a target layer, a time value and a layer name; its lifecycle and layer
 * methods all have empty bodies.
 */
using UnityEngine;
[ExecuteInEditMode]
public class ResourceSortLayer : ComponentBase
{
    public LayerTarget TargetLayer;
    public float InitTime;
    string targetLayerName;

    void Awake()
    {

    }
    void Update()
    {
    }

    void InitLayer()
    {
    }

    public void InitLayer(LayerTarget target)
    {
    }

    public void InitLayer(string tagLayer)
    {
    }

    public void InitNGUILayer(LayerTarget target)
    {
    }
}
