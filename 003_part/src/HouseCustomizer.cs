/*
 * Fills the vertex colors of a house's door frames, walls, floor, hard floors and roof in Awake,
 * giving every vertex of each mesh one chosen color. Each single part is skipped when its
 * reference is null. RandomizeInsideWallsColor picks a new wallColor from the palette but only
 * changes the field, not a mesh, so it shows only if the colors are written again, as Awake does.
 */
using System;
using UnityEngine;

public class HouseCustomizer : VertexColoring
{
	public Color32 wallColor;
	public GameObject walls;
	public Color32 floorColor;
	public GameObject floor;
	public Color32 hardFloorColor;
	public GameObject[] hardFloors;
	public Material hardFloorMaterial;
	public GameObject building;
	public Color32 roofColor;
	public GameObject roof;
	public GameObject buildingLODCube;
	public Color32 doorFrameColor;
	public GameObject doorFrames;
		
	public Color32[] wallColors;
	public Color32[] floorColors;
	public Material[] floorMaterials;
	public Color32[] hardFloorColors;
	public Material[] hardFloorMaterials;
	public Color32[] roofColors;

	public int floorMatID = 0;
	public int insideWallMatID = 0;
	public int outsideWallMatID= 0;
	public int roofMatID = 0;

	public Material defaultMaterial;
	
	public void Awake()
    {
		if(doorFrames != null) 
        {
			// Reading .mesh gives this filter its own mesh instance, so coloring one house leaves
			// others that share the asset unchanged.
			Mesh myMesh = doorFrames.GetComponent<MeshFilter>().mesh;
			// There is one color per vertex, and colors32 must match the vertex count: a 24-vertex
			// mesh gets 24 entries.
			Color32[] newColors = new Color32[myMesh.vertices.Length];
		    for (int i = 0; i < newColors.Length; i++)
		    {
		    	newColors[i] = doorFrameColor;
		    }
		    myMesh.colors32 = newColors;
		}
		
		if(walls != null)
		{
		    Mesh myMesh = walls.GetComponent<MeshFilter>().mesh;
		    Color32[] newColors = new Color32[myMesh.vertices.Length];
		    for (int i = 0; i < newColors.Length; i++)
		    {
		    	newColors[i] = wallColor;
		    }
		    myMesh.colors32 = newColors;
		}
		
		if (floor != null)
		{
		    Mesh myMesh = floor.GetComponent<MeshFilter>().mesh;
		    Color32[] newColors = new Color32[myMesh.vertices.Length];
		    for (int i = 0; i < newColors.Length; i++)
		    {
		    	newColors[i] = floorColor;
		    }
		    myMesh.colors32 = newColors;
		}

		// Only the array is checked for null, so every element of hardFloors must be assigned and
		// have a MeshFilter.
		if(hardFloors != null)
		{
			for(int i = 0; i < hardFloors.Length; i++)
			{
			    Mesh myMesh = hardFloors[i].GetComponent<MeshFilter>().mesh;
			    Color32[] newColors = new Color32[myMesh.vertices.Length];
			    for (int j = 0; j < newColors.Length; j++)
			    {
			    	newColors[j] = hardFloorColor;
			    }
			    myMesh.colors32 = newColors;			
			}
		}
		
		if (roof != null)
		{
		    Mesh myMesh = roof.GetComponent<MeshFilter>().mesh;
		    Color32[] newColors = new Color32[myMesh.vertices.Length];
		    for (int i = 0; i < newColors.Length; i++)
		    {
		    	newColors[i] = roofColor;
		    }
		    myMesh.colors32 = newColors;
		}
	}
		
	/// <summary>
	/// The integer overload of Random.Range excludes max, so (0, Length) always yields a valid
	/// index.
	/// </summary>
	public int GetRandomNumber(int min, int max)
	{
		return UnityEngine.Random.Range(min, max);
	}
		
	public void RandomizeAllColors() 
	{
		RandomizeInsideWallsColor();
	}

	public void RandomizeInsideWallsColor()
	{
		// An empty palette leaves wallColor unchanged.
		if(wallColors.Length > 0) 
        {
			// With 3 colors, Range(0, 3) returns 0, 1 or 2.
			wallColor = wallColors[GetRandomNumber(0, wallColors.Length)];
		}
	}
}
