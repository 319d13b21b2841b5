/*
 * Destroys its own game object a set number of seconds after Start runs.
 */
using UnityEngine;


public class DestroyAfter : MonoBehaviour
{
	public float destroyAfter = 15f;

	private void Start() 
    {
		Destroy(gameObject, destroyAfter);
	}
}
