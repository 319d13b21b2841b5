/*
 * Pushes the static quality indices into the active terrain's detail, tree and basemap settings,
 * and switches a tree light on or off to match the tree level. Awake applies them once at load,
 * and Start stores the instance statically so that UpdateTerrain can be called again later.
 */
using UnityEngine;

public class TerrainQualityController : MonoBehaviour
{
	
	public static bool allowTerrainSettings = false;
	
	public Light treeLight;
	
	public static TerrainQualityController thisInstance;
	
	public static string[] terrainQuality = new string[]{"LOW", "MEDIUM", "HIGH", "ULTRA"};
	
	public static int terrainQualitySelectedID = 0;
	
	public static string[] treeDistance = new string[]{"VERY LOW", "LOW", "MEDIUM", "HIGH", "VERY HIGH", "ULTRA"};
	
	public static int treeDistanceSelectedID = 0;
	
	public static string[] detailObjectDistance = new string[]{"OFF", "LOW", "MEDIUM", "HIGH", "VERY HIGH", "ULTRA"};
	
	public static int detailObjectDistanceSelectedID = 0;
	
	public void Awake()
	{
		UpdateTerrain();
	}


	public void Start()
	{
		thisInstance = this;
	}
	
	public void UpdateTerrain()
	{
		// Density is 0.4 per step and distance is 20 per step. For example, index 2 gives density
		// 0.8 and distance 40, while index 0 gives zero, so no details are drawn.
		Terrain.activeTerrain.detailObjectDensity = 0.2f * (detailObjectDistanceSelectedID * 2);
		Terrain.activeTerrain.detailObjectDistance = (10 * (detailObjectDistanceSelectedID * 2));
		
		Terrain.activeTerrain.treeBillboardDistance = treeDistanceSelectedID * 20;
		
		// Index 0 gives 250 and index 5 gives 1250.
		Terrain.activeTerrain.treeDistance = 250 + treeDistanceSelectedID * 200;
		
		// This grows with the square of the index, so index 3 allows 9 full-detail trees.
		Terrain.activeTerrain.treeMaximumFullLODCount = treeDistanceSelectedID * treeDistanceSelectedID;
		
		Terrain.activeTerrain.basemapDistance = 256 + treeDistanceSelectedID * 256;
		
		if(treeLight != null)
		{
			// The light stays on only above the lowest tree level.
			if(treeDistanceSelectedID > 0)
			{
				if(!treeLight.enabled)
				{
					treeLight.enabled = true;
				}
			} else {
				if(treeLight.enabled)
				{
					treeLight.enabled = false;
				}
			}
		}
	}
}
