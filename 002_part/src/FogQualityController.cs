/*
 * Mirrors GameManager.allowEffectFog into RenderSettings.fog: applies it at Start, then in
 * FixedUpdate whenever the cached value differs from the flag.
 */
using UnityEngine;

public class FogQualityController : MonoBehaviour
{
	private int cachedGameQuality;

	private bool cachedAllowEffectFog = true;

	void Start()
	{
		this.cachedAllowEffectFog = GameManager.allowEffectFog;
		this.UpdateFog();
	}

	void FixedUpdate()
	{
		if (this.cachedAllowEffectFog != GameManager.allowEffectFog)
		{
			this.cachedAllowEffectFog = GameManager.allowEffectFog;
			UpdateFog();
		}
	}

	private void UpdateFog()
	{
		RenderSettings.fog = cachedAllowEffectFog;
	}
}
