/*
 * When self is set, Awake paints every vertex of this object's mesh instance with selfColor.
 */
using UnityEngine;

public class VertexColoring : MonoBehaviour {
	public Color selfColor;
	public bool self;
	
	public void Awake () {
		if (self) {
			Mesh meshingThis = GetComponent<MeshFilter>().mesh;
			Color32[] cols  = new Color32[meshingThis.vertices.Length];
			for (int i = 0; i < cols.Length; i++) {
				cols[i] = selfColor;
			}
			meshingThis.colors32 = cols;
		}
	}
}
