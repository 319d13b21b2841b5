using UnityEngine;

// this script handles the switching between different player/vehicle types when entering a build or click watch tower

public class VehicleManager : MonoBehaviour
{	
	public delegate void EventHandler ();
	public static event EventHandler UpdateCameraSelectedEvent;
	public static void UpdateCameraSelected()
	{
		// Invoking with no subscribers would throw, so the event fires only when someone is
		// listening.
		if (UpdateCameraSelectedEvent!=null)
		{
			UpdateCameraSelectedEvent();
		}
	}

	public delegate void EventHandlerInt (int e);

	public enum VehicleTypes
	{
		None, 
		Soldier, 
		Helicopter,
		EditorCamera
	}
	
	/// <summary>
	/// Static, so it is shared by every instance and starts as None before any switch.
	/// </summary>
	public static VehicleTypes currentVehicleType;
	// references for the current
	public static GameObject currentFPSPlayer;
	public static GameObject currentFPSCamera;
	
	// references for building/watchtower not in a vehicle
	public GameObject inActiveFPSPlayer;
	public GameObject inActiveFPSCamera;
	// references for the infantry soldier
	public GameObject soldierFPSControls;
	public GameObject soldierFPSPlayer;
	public GameObject soldierFPSCamera;
	// references for the helicopter
	public GameObject helicopterFPSControls;
	public GameObject helicopterFPSPlayer;
	public GameObject helicopterFPSCamera;
	// references for the game editor camera
	public GameObject editorCameraFPSControls;
	public GameObject editorCameraFPSPlayer;
	public GameObject editorCameraFPSCamera;

	// stored reference to this instance
	public static VehicleManager thisInstance;

	/// <summary>
	/// Static default, so a value set here is applied to cameras only through the setter below.
	/// </summary>
	private static CameraClearFlags _updateCameraClearFlags = CameraClearFlags.Skybox;
    public static CameraClearFlags updateCameraClearFlags
    {
        get
        { return _updateCameraClearFlags; }
        set
        {
			_updateCameraClearFlags = value;
			// Needs thisInstance, which is only set in Start; setting this earlier throws.
			thisInstance.SetCameraClearFlags(value);
         }
    }
	
	void Start()
	{
		// Must run before any static call that reaches thisInstance.
		thisInstance = this;
		// set this players default camera
		currentFPSPlayer = inActiveFPSPlayer;
		currentFPSCamera = inActiveFPSCamera;
		inActiveFPSPlayer.SetActive(true);
	}

	public void SetVehicleType (VehicleTypes passedVehicleType)
	{
		// Asking for the current type again does nothing and raises no event.
		if (passedVehicleType != currentVehicleType)
		{
			// reset the current vehicle type
			currentVehicleType = passedVehicleType;
			
			// disable all vehicles
			DisabledAllVehicles();
		
			switch (passedVehicleType)
			{
			case VehicleTypes.None:
				// set the current vehicle game objects
				inActiveFPSPlayer.SetActive(true);
				currentFPSPlayer = inActiveFPSPlayer;
				currentFPSCamera = inActiveFPSCamera;
				// building visibility update
				QualityManager.allowBuildingVisibility = false;
				break;
			case VehicleTypes.Soldier:
				// enabling the soldier game objects
				soldierFPSControls.SetActive(true);
				soldierFPSPlayer.SetActive(true);
				// set the current vehicle game objects
				currentFPSPlayer = soldierFPSPlayer;
				currentFPSCamera = soldierFPSCamera;
				// select the default weapon at spawn
				GameObject tempWeaponManager = GameObject.FindWithTag("WeaponManager");
				// Needs an object tagged WeaponManager to exist now; RequireReceiver reports an
				// error if nothing handles the message.
				tempWeaponManager.BroadcastMessage("SelectWeaponAtSpawn", 0, SendMessageOptions.RequireReceiver);
				break;
			case VehicleTypes.Helicopter:
				// enabling the helicopter game objects
				helicopterFPSControls.SetActive(true);
				helicopterFPSPlayer.SetActive(true);
				// set the current vehicle game objects
				currentFPSPlayer = helicopterFPSPlayer;
				currentFPSCamera = helicopterFPSCamera;
				// select the default weapon at spawn
				GameObject tempWeaponManager2 = GameObject.FindWithTag("WeaponManager");
				tempWeaponManager2.BroadcastMessage("SelectWeaponAtSpawn", 0, SendMessageOptions.RequireReceiver);
				break;
			case VehicleTypes.EditorCamera:
				// enabling the editor camera game objects
				editorCameraFPSControls.SetActive(true);
				editorCameraFPSPlayer.SetActive(true);
				// set the current vehicle game objects
				currentFPSPlayer = editorCameraFPSPlayer;
				currentFPSCamera = editorCameraFPSCamera;
				break;
			}
			// initiate event driven dynamic updates
			UpdateCameraSelected();
		}
	}

	private void DisabledAllVehicles()
	{
		inActiveFPSPlayer.SetActive(false);
		soldierFPSControls.SetActive(false);
		soldierFPSPlayer.SetActive(false);
		helicopterFPSControls.SetActive(false);
		helicopterFPSPlayer.SetActive(false);
		editorCameraFPSControls.SetActive(false);
		editorCameraFPSPlayer.SetActive(false);
	}

	public void SetCameraClearFlags(CameraClearFlags passedCameraClearFlags)
	{
		// update the cameras with the graphics options setting.
		if (inActiveFPSCamera != null)
		{
			inActiveFPSCamera.GetComponent<Camera>().clearFlags = passedCameraClearFlags;
			soldierFPSCamera.GetComponent<Camera>().clearFlags = passedCameraClearFlags;
			helicopterFPSCamera.GetComponent<Camera>().clearFlags = passedCameraClearFlags;
			editorCameraFPSCamera.GetComponent<Camera>().clearFlags = passedCameraClearFlags;
		}
	}
	
	public void SetCameraBGColor(Color passedColor)
	{
		// update the cameras with the graphics options setting.
		if (inActiveFPSCamera != null)
		{
			inActiveFPSCamera.GetComponent<Camera>().backgroundColor = passedColor;
			soldierFPSCamera.GetComponent<Camera>().backgroundColor = passedColor;
			helicopterFPSCamera.GetComponent<Camera>().backgroundColor = passedColor;
			editorCameraFPSCamera.GetComponent<Camera>().backgroundColor = passedColor;
		}
	}
}
