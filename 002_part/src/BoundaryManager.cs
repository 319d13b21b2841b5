/*
 * Keeps one of two boundary groups active, chosen by a static type shared by all instances;
 * SetBoundaryType turns both groups off and then enables only the requested one, or neither for
 * None.
 */
using UnityEngine;

public class BoundaryManager : MonoBehaviour {
	public enum BoundaryTypes {
		None,
		Soldier,
		Helicopter
	}
	public static BoundaryTypes currentBoundaryType = BoundaryTypes.Soldier;
	
	public GameObject soldierBoundaries;
	public GameObject helicopterBoundaries;

	void Start() {
		// The scene's saved active states are set to currentBoundaryType's: both off, then the
		// guard lets that type through.
		BoundaryTypes boundaryType = currentBoundaryType;
		currentBoundaryType = BoundaryTypes.None;
		DisabledAllBoundaries();
		SetBoundaryType(boundaryType);
	}
	
	public void SetBoundaryType(BoundaryTypes passedBoundaryType) {
		// A request for the type already current returns without changing any active state, which
		// is why Start first resets the static to None.
		if(passedBoundaryType != currentBoundaryType) {
			currentBoundaryType = passedBoundaryType;
			
			DisabledAllBoundaries();
			
			switch(passedBoundaryType) {
				case BoundaryTypes.None:
					// do nothing
					break;
				
				case BoundaryTypes.Soldier:
					soldierBoundaries.SetActiveRecursively(true);
					break;
				
				case BoundaryTypes.Helicopter:
					helicopterBoundaries.SetActiveRecursively(true);
					break;
			}
		}
	}
	
	private void DisabledAllBoundaries() {
		soldierBoundaries.SetActiveRecursively(false);
		helicopterBoundaries.SetActiveRecursively(false);
	}
}
