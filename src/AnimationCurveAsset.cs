using UnityEngine;
/// <summary>
/// Curve data asset that GameAssetCache.LoadAnimationCurve loads from Resources. Declares no fields
/// of its own.
/// </summary>
public class AnimationCurveAsset : ScriptableObject {
}
