/*
 * Sets the scene's ambient light from the lighting quality level, once at start and again on each
 * QualityManager update event until destroyed.
 */
using UnityEngine;

public class AmbLightQualityController : MonoBehaviour {
	
	private bool cachedAllowEffectAdvancedTextures;
	public Color ambColorAdvanced = new Color(0.3f, 0.3f, 0.3f);
	public Color ambColorVertexLit = new Color(0.3f, 0.3f, 0.3f);

	void Start()
	{
		QualityManager.UpdateLightQualityEvent += UpdateLightQuality;
		UpdateLightQuality(QualityManager.lightingQualitySelectedID);
	}
	
	void OnDestroy()
	{
		QualityManager.UpdateLightQualityEvent -= UpdateLightQuality;
	}
	
	void UpdateLightQuality(int passedInt) {
		
		// Any level above 0 uses the advanced colour; 0 or below uses the vertex-lit one.
		if(passedInt > 0)
		{

			RenderSettings.ambientLight = ambColorAdvanced;
			
		}
		else
		{
			RenderSettings.ambientLight = ambColorVertexLit;
		}
	}
}
