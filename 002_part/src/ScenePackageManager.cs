using UnityEngine;

/// <summary>
/// Keeps the package for the current game mode and destroys the others. Any other mode gets no
/// package, and all three are destroyed.
/// </summary>
public class ScenePackageManager : MonoBehaviour
{
	public static ScenePackageManager thisInstance;
	
	public GameObject referenceMMOPackage;
	public GameObject referenceTDMPackage;
	public GameObject referenceCTPPackage;
	
	// Use this for initialization
	void Awake (){
		thisInstance = this;
	}
	
	void Start (){}
	
	/*
	 * normally this script would not be needed,
	 * but in order to reduce duplicate source
	 * files this script is being used, to help
	 * reduce the need of accessing different GUI
	 * elements from different source script files,
	 * which were formerly copies of each other,
	 * each being focused at one of four types of
	 * maps: mmo, ctp, tdm, or normal sp. 
	 **/
	public void PackageInitializer (){
		// Destroy is deferred to the end of the frame, so removed packages still exist while
		// SceneSetup runs. Once destroyed, a package compares equal to null and can never be
		// enabled again.
		PackageRemover();
		PackageEnabler();
		
		//do the rest of the necessary setup routines
		GameManager.thisInstance.SceneSetup();
	}
	
	
	void PackageEnabler (){
		// Both MMO survival modes share the MMO package.
		if(GameManager.currentGameMode == GameManager.GameModeTypes.SurvivalMMO ||
			GameManager.currentGameMode == GameManager.GameModeTypes.COOPSurvivalMMO){
			EnablePackage(referenceMMOPackage);
		}
		
		if(GameManager.currentGameMode == GameManager.GameModeTypes.TDM){
			EnablePackage(referenceTDMPackage);
		}
		
		if(GameManager.currentGameMode == GameManager.GameModeTypes.CTP){
			EnablePackage(referenceCTPPackage);
		}
	}
	
	void EnablePackage (GameObject passedPackageGameObject){
		if(passedPackageGameObject != null){
			// Also activates children that were individually inactive.
			passedPackageGameObject.SetActiveRecursively(true);
		}
	}
	
	void PackageRemover (){
		if(GameManager.currentGameMode != GameManager.GameModeTypes.SurvivalMMO &&
			GameManager.currentGameMode != GameManager.GameModeTypes.COOPSurvivalMMO){ // if game is not using mmo mode
			RemovePackage(referenceMMOPackage);
		}
		
		if(GameManager.currentGameMode != GameManager.GameModeTypes.TDM){ // if game is not using tdm mode
			RemovePackage(referenceTDMPackage);
		}
		
		if(GameManager.currentGameMode != GameManager.GameModeTypes.CTP){ // if game is not using ctp mode
			RemovePackage(referenceCTPPackage);
		}
	}
	
	void RemovePackage (GameObject passedPackageGameObject){
		if(passedPackageGameObject != null){
			Destroy(passedPackageGameObject);
		}
	}
}
