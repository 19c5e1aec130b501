using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Materials that show one texture with a given shader, made on first use and, when asked, kept
/// for later calls with the same texture and shader.
/// </summary>
public class MaterialMgr
{
    private Dictionary<string, Material> _Materials = new Dictionary<string, Material>();

    public Material ObtainTextureMaterial_bw(string texturePath, bool isCache, string shaderName)
    {
        string key = texturePath + "|" + shaderName;
        Material material;
        if (_Materials.TryGetValue(key, out material) && material != null)
        {
            return material;
        }
        material = new Material(Shader.Find(shaderName));
        material.mainTexture = GameAssetCache.LoadTexture(texturePath);
        if (isCache)
        {
            _Materials[key] = material;
        }
        return material;
    }
}
