using UnityEngine;
/// <summary>
/// Shake data asset that GameAssetCache.LoadShakeAsset loads from Resources (the ShakeAsset column
/// of the world building table names one). Declares no fields of its own.
/// </summary>
public class ShakeAsset : ScriptableObject {
}
