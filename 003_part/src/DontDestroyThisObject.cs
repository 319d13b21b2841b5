/*
 * Keeps this GameObject across scene loads once Start has run.
 */
using UnityEngine;

public class DontDestroyThisObject : MonoBehaviour {
	private void Start() {
		DontDestroyOnLoad(gameObject);
	}
}
