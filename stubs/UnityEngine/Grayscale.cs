// Stand-in for Standard Assets' UnityStandardAssets.ImageEffects.Grayscale, a camera image effect:
// it draws nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class ImageEffectBase : MonoBehaviour
	{
	}

	public class Grayscale : ImageEffectBase
	{
	}
}
