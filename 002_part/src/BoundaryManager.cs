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
		// currentBoundaryType already equals the argument here, so the guard skips it. On load,
		// the boundaries keep whatever active state the scene saved.
		SetBoundaryType(currentBoundaryType);
	}
	
	public void SetBoundaryType(BoundaryTypes passedBoundaryType) {
		if(passedBoundaryType != currentBoundaryType) {
			currentBoundaryType = passedBoundaryType;
			
			// Both sets are turned off first, so at most one is ever active. None leaves both off.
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
