/*
 * Copies the inspector texture array into a static array in Start.
 */
using UnityEngine;

public class CommonTextureDatabase : MonoBehaviour {
	public Texture2D[] textures;
	public static Texture2D[] _textures;
	
	private void Start() {
		_textures = (Texture2D[])textures.Clone();
	}
}
