/*
 * Destroys its game object on Start but keeps its children, moving them up to its parent, or to
 * the scene root when it has none.
 */
using System.Collections.Generic;
using UnityEngine;


public class DetachChildrenAndDestroy : MonoBehaviour
{
	private void Start() 
    {
		if(transform.parent == null)
        {
			transform.DetachChildren();
		} 
        else 
        {
			// The children are copied first because changing a child's parent alters the
			// transform's child list while it is being walked.
			List<Transform> childrenToMove = new List<Transform>();
			
			foreach(Transform child in transform)
            {
				childrenToMove.Add(child);
			}
			foreach(Transform child in childrenToMove) 
            {
				child.parent = transform.parent;
			}
		}
			
		Destroy(gameObject);
	}
}
