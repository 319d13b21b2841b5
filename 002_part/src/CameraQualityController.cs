/*
 * Keeps the camera's far clip distance in step with the game-wide quality value, applying it at
 * start and again whenever that value changes.
 */
using UnityEngine;

public partial class CameraQualityController : MonoBehaviour
{
    void Start()
    {
        cachedGameQuality = GameManager.cachedGameQuality;
        UpdateQuality();
    }

    void Update()
    {
        if (cachedGameQuality != GameManager.cachedGameQuality)
        {
            cachedGameQuality = GameManager.cachedGameQuality;
            UpdateQuality();
        }
    }

    void UpdateQuality()
    {
        // For example, quality 2 gives 500 + 2 * 200 = 900.
        camera.farClipPlane = 500f + cachedGameQuality * 200;
    }
}
