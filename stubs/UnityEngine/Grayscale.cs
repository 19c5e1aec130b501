// Stand-in for Standard Assets' UnityStandardAssets.ImageEffects.Grayscale, a camera image effect:
// it holds its settings and draws nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class ImageEffectBase : MonoBehaviour
	{
		public Shader shader;
	}

	public class Grayscale : ImageEffectBase
	{
		public Texture textureRamp;

		[Range(-1.0f, 1.0f)]
		public float rampOffset;
	}
}
