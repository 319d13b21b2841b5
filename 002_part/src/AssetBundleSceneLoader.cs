using UnityEngine;
using System.Collections;
using System;
using System.Security.Cryptography;

public class AssetBundleSceneLoader : MonoBehaviour {
	[NonSerialized]
	public int progress = 100;
	[NonSerialized]
	public String progressError = String.Empty;
	
	private AssetBundle assetBundle;
	
	// verion of asset bundle
	public int versionNumber = 20;
	public WWW download;
	private bool sceneAssetBundleLoaded;
	[NonSerialized]
	public string assetBundleURL;
	
	private GameManager gameManager;
	private bool mainAssetsLoaded;
	private string sceneFileNameToLoad;
	private bool loadedLevel;
	
	void Start() {
		gameManager = GameObject.Find("PlayerIOSettings").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Loads "MainAssets" only on the first call, then the requested scene a short moment later
	/// through the coroutine. passedMethodName doubles as the message the GameManager receives
	/// afterwards.
	/// </summary>
	public void LoadScene(string passedSceneFileName, string passedMethodName) {
		// Play Music
		GameSoundManager.PlaySound("LoadingMap", GameManager.musicVolume);

		sceneFileNameToLoad = passedSceneFileName;
		
		if(!mainAssetsLoaded) {
			Application.LoadLevel("MainAssets");
			mainAssetsLoaded = true;
		}
		// load scene
		loadedLevel = false;
		StartCoroutine(LoadSceneInstantly(sceneFileNameToLoad, passedMethodName));
	}
	
	private IEnumerator LoadSceneInstantly(string passedSceneFileName, string passedMethodName) {
		// try to load the level
		yield return new WaitForFixedUpdate();
		yield return new WaitForSeconds(0.1f);

		try {
			// With "EditorLoaded", only Dockyard maps to a scene (DockyardEdit). Any other name
			// loads nothing but is still treated as loaded.
			if(passedMethodName == "EditorLoaded") {
				if(passedSceneFileName == "Dockyard") {
					Application.LoadLevel("DockyardEdit");
				}
			} else {
				Application.LoadLevel(passedSceneFileName);
			}
			loadedLevel = true;
		} catch {
			loadedLevel = false;
			gameManager.SendMessage("ForceDisconnect");
		}

		// Waits again so the new level is in place before the GameManager is told.
		yield return new WaitForFixedUpdate();
		yield return new WaitForSeconds(0.1f);
		if(loadedLevel) {
			gameManager.SendMessage(passedMethodName);
		}
	}
	
	IEnumerator DownloadScene(string passedSceneFileName) {
		// Destroy any existing asset bundles
		DestroyCurrentSceneAssetBundle();
		
		// Now lets load in a new asset bundle
		string assetBundleFileExtension = "_Android.unity3d";
		assetBundleURL = passedSceneFileName + assetBundleFileExtension;
		
		string assetBundlesURLPath = "http://www.assets.example/ops/assetbundles/";
		string assetBundlesLocalPath = "file://C:/ZombieOpsOnline/Unity/WebPlayer/assetbundles/";
		
		// if this is being downloaded from a regular web player, it has to go to the complete URL, so define this based on the passed in scene
		if(passedSceneFileName.IndexOf("file://") == 0 || passedSceneFileName.IndexOf("http://") == 0) {
			// filename was passed with full local path or full web path, so just use it instead
			assetBundleURL = passedSceneFileName + assetBundleFileExtension;
		} else 
		// otherwise see if this is a web player or android build, which requires the full path to be passed in
		if(Application.platform == RuntimePlatform.OSXWebPlayer || 
			Application.platform == RuntimePlatform.WindowsWebPlayer || 
			Application.platform == RuntimePlatform.Android) {
			// Web player and Android builds fetch through the cache, keyed by this URL and
			// versionNumber + 50 (70 at the default 20). Raising versionNumber forces a fresh
			// download.
			assetBundleURL = assetBundlesURLPath + passedSceneFileName + assetBundleFileExtension;
		} else 
		// if this is the unity web editor player, it has to go to the full C:/this/folder/assetbundles/ directory
		if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) {
			assetBundleURL = assetBundlesLocalPath + passedSceneFileName + assetBundleFileExtension;
		}
		
		// Loading from their website
		if(Application.platform == RuntimePlatform.OSXWebPlayer || 
			Application.platform == RuntimePlatform.WindowsWebPlayer || 
			Application.platform == RuntimePlatform.Android) {
			// Request is cached, or if not yet present in the cache, enqueued for downloading.			
			download = WWW.LoadFromCacheOrDownload(assetBundleURL, versionNumber + 50);		
		} else
		if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) {
			// Request starts immediately, and is not cached.
			download = new WWW(assetBundleURL);
		}
		
		// Progress is 0 to 100, e.g. 0.5 gives 50. It is only sampled before and after the wait,
		// so it never shows values in between. download is only assigned on web player, Android
		// and editor platforms.
		progress = Convert.ToInt32(download.progress * 100);
		
		// Wait for download to complete
		yield return download;
		
		progress = Convert.ToInt32(download.progress * 100);
		
		// if the download has a problem, stop here
		if(download.error != null) {
			// The scene is not loaded and SceneLoaded is not sent. The caller reads the reason
			// from progressError.
			progressError = download.error;
			Debug.LogError(download.error);
			yield break;
		}
		
		// Assign the asset bundle
		assetBundle = download.assetBundle;
		sceneAssetBundleLoaded = true;
		
		// Load the level additively, by its scene name when a full path was passed
		Application.LoadLevelAdditive(passedSceneFileName.Substring(passedSceneFileName.LastIndexOf('/') + 1));
		
		// if there is an intro background object, destroy it
		if(GameObject.Find("IntroBackground") != null) {
			GameObject introBackground = GameObject.Find("IntroBackground");
			Destroy(introBackground);
		}

		// notify gamemanager that the scene was loaded from the asset bundle
		gameManager.SendMessage("SceneLoaded");
	}
	
	/// <summary>
	/// Unload(true) also destroys every object loaded from the bundle, so the prior scene's
	/// contents go with it.
	/// </summary>
	void DestroyCurrentSceneAssetBundle() {
		// first destroy any other scene bundles
		if(sceneAssetBundleLoaded) {
			GameObject sceneManager = GameObject.Find("ScenePackageManager");
			Destroy(sceneManager);
			
			// dispose of both this object and the asset bundle
			download.Dispose();
			download = null;
			
			// destroy prior scene assets
			assetBundle.Unload(true);
			assetBundle = null;
			
			sceneAssetBundleLoaded = false;
		}
	}
	
	void Update() {
		
	}

}
