/*
 * Draws editor gizmos for this transform. When it is selected, a 50-unit forward ray is drawn,
 * plus an up ray if needsSelection is set. With needsSelection off, an up ray and a unit cube show
 * at all times.
 */
using UnityEngine;

public class DrawRayColored : MonoBehaviour {
	public bool needsSelection;
	public Color rayColor = Color.red;

	private void OnDrawGizmosSelected () {
		Gizmos.color = rayColor;
		Vector3 direction = transform.TransformDirection(Vector3.forward) * 50;
		Gizmos.DrawRay(transform.position, direction);
		if (needsSelection) {
			Vector3 directionUp = transform.TransformDirection(Vector3.up) * 50;
			Gizmos.DrawRay(transform.position, directionUp);
		}
	}
	
	private void OnDrawGizmos () {
		if (!needsSelection) {
			Gizmos.color = rayColor;
			Vector3 directionUp = transform.TransformDirection(Vector3.up) * 50;
			Gizmos.DrawRay(transform.position, directionUp);

			Gizmos.DrawCube(transform.position, new Vector3(1f, 1f, 1f));
		}
	}
}
