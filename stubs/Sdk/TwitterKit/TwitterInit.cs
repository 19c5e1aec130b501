// Stand-in for Twitter Kit's init component: on a device it starts the native Twitter Kit; here
// there is none, so the component does nothing.
using UnityEngine;

namespace TwitterKit.Internal
{
	public class TwitterInit : MonoBehaviour
	{
	}
}
