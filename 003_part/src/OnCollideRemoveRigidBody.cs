/*
 * On collision, destroys this object's own Rigidbody and Collider.
 */
using UnityEngine;

public class OnCollideRemoveRigidBody : MonoBehaviour {
	
	void OnCollisionEnter(Collision collision) {
		Destroy(rigidbody);
		Destroy(collider);
	}
}
