/*
 * Turns the light component on or off to match GameManager.allowEffectAdvancedTextures. It reads
 * the flag at Start, then polls it once per interval in Update and touches the light only when the
 * value has changed.
 */
using UnityEngine;

public class LightQualityController : MonoBehaviour
{
    private int cachedGameQuality;
    private bool cachedAllowEffectShadows;
    private bool cachedAllowEffectRealLights = true;


    /// <summary>
    /// The interval is 1 / updateFrequency, so 1 gives a check every second and 2 every half
    /// second.
    /// </summary>
    float updateFrequency = 1;
    /// <summary>
    /// Starting at -1 makes the first check pass as soon as Time.time exceeds 0.
    /// </summary>
    float lastTime = -1;

    void Start()
    {
        cachedAllowEffectShadows = GameManager.allowEffectShadows;
        cachedAllowEffectRealLights = GameManager.allowEffectAdvancedTextures;
        UpdateLight();
    }

    void Update()
    {

        if (Time.time > lastTime + (1 / updateFrequency))
        {
            if (cachedAllowEffectRealLights != GameManager.allowEffectAdvancedTextures)
            {
                cachedAllowEffectRealLights = GameManager.allowEffectAdvancedTextures;
                UpdateLight();
            }
            lastTime = Time.time;
        }
    }

    void UpdateShadows()
    {
        if (cachedAllowEffectShadows)
        {
            light.shadows = LightShadows.Hard;
        }
        else
        {
            light.shadows = LightShadows.None;
        }
    }
    void UpdateLight()
    {
        if (cachedAllowEffectRealLights)
        {
            light.enabled = true;
        }
        else
        {
            light.enabled = false;
        }
    }


}
