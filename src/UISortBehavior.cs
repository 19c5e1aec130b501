using UnityEngine;

/// <summary>
/// Orders 3D models and particle effects against the NGUI widgets: every renderer below this object
/// draws in render queue RenderQueue. ReUpdate applies it again after new renderers were added.
/// </summary>
public class UISortBehavior : MonoBehaviour
{
	public int RenderQueue;

	void Start()
	{
		ReUpdate();
	}

	public void ReUpdate()
	{
		if (RenderQueue <= 0)
		{
			return;
		}
		Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
		for (int i = 0; i < renderers.Length; i++)
		{
			Material material = renderers[i].material;
			if (material != null)
			{
				material.renderQueue = RenderQueue;
			}
		}
	}
}
