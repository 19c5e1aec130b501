/*
 * Makes a textured mesh pulse its alpha for a lifetime set by a speed preset, then destroys or
 * hides it. Awake caches the renderer's own material instance. InitTx re-arms the effect by
 * resetting the timer and choosing texture, pulse rate and lifetime. Update then sets the colour
 * every frame.
 */
using System;
using UnityEngine;

public class WorldLightEffect : MonoBehaviour
{
	private Material mat;

	private float t;

	private bool desWhenOver = true;

	private bool disWhenOver;

	private float param1;

	private float param2;

	private void Awake()
	{
		this.mat = base.GetComponent<MeshRenderer>().material;
		this.t = 0f;
	}

	public void InitTx(Texture Tx2d, bool desWhenOver = true, WorldLightEffectSpeed speed = WorldLightEffectSpeed.FAST, bool disWhenOver = false)
	{
		if (!base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(true);
		}
		this.t = 0f;
		this.mat.mainTexture = Tx2d;
		this.desWhenOver = desWhenOver;
		this.disWhenOver = disWhenOver;
		// param1 sets the pulse rate and param2 the lifetime in seconds. For FAST, alpha rises
		// from 0 to 1 in 1/8 s and falls back by 0.25 s, so the effect ends after exactly one
		// flash.
		if (speed == WorldLightEffectSpeed.FAST)
		{
			this.param1 = 8f;
			this.param2 = 0.25f;
		}
		else if (speed == WorldLightEffectSpeed.MIDDLE)
		{
			this.param1 = 4f;
			this.param2 = 0.5f;
		}
		else if (speed == WorldLightEffectSpeed.SLOW)
		{
			this.param1 = 2f;
			this.param2 = 1f;
		}
		else if (speed == WorldLightEffectSpeed.VERY_SLOW)
		{
			this.param1 = 1f;
			this.param2 = 2f;
		}
		else if (speed == WorldLightEffectSpeed.BLINK)
		{
			this.param1 = 2f;
			this.param2 = 3f;
		}
	}

	private void Update()
	{
		this.t += Time.deltaTime;
		// PingPong climbs from 0 to 1 and back down, so one full pulse lasts 2 / param1 seconds.
		float a = Mathf.PingPong(this.t * this.param1, 1f);
		Color value = new Color(1f, 1f, 1f, a);
		this.mat.SetColor("_Color", value);
		// Both flags can apply at once. With neither set, the pulse keeps running after param2.
		if (this.t >= this.param2)
		{
			if (this.desWhenOver)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
			if (this.disWhenOver)
			{
				base.gameObject.SetActive(false);
			}
		}
	}
}
