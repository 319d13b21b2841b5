/*
 * Turns mouse axis movement into yaw and pitch angles that build up over frames, clamps them, and
 * applies them as a local rotation on top of the rotation captured at Start. The axes setting
 * picks yaw only, pitch only, or both. Freeze and UnFreeze halt or resume this, and aiming and
 * stopAiming swap the active sensitivity between the standard and aiming pairs. Start switches the
 * component off, so Update runs only once other code enables it again.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour {
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	
	public float sensitivityStandardX = 15F;
	public float sensitivityStandardY = 15F;
	
	public float sensitivityAimingX = 15F;
	public float sensitivityAimingY = 15F;
	
	public float sensitivityScopedX = 15F;
	public float sensitivityScopedY = 15F;
	
	
	public Vector2 aimSpeed = new Vector2(70, 70); //x = horizontal, y = vertical
	public Vector2 maxSpeed = new Vector2(100,100); //x = horizontal, y = vertical
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -80F;
	public float maximumY = 90F;
	public float offsetY = 0;

	public bool allowTurning = true;
	
	public bool freeze = false;
	
	float rotationX = 0F;
	float rotationY = 0F;
	
	Quaternion originalRotation;
	
	/// <summary>
	/// Read from GameManager on every access, so a change there takes effect on the next frame.
	/// </summary>
	public static bool invertMouse { get { return GameManager.invertLook; } }

	public bool mouseLocked = false;
	GameManager.ControllerTypes playerControllerType;
	
	
	void  Start (){
		playerControllerType = GameManager.ControllerTypes.TouchOrUnityRemote;
		// Turning this component off stops Update until something sets enabled back to true.
		enabled = false;
		
		if(playerControllerType == GameManager.ControllerTypes.TouchOrUnityRemote){
			mouseLocked = true;
		}
		
		// Make the rigid body not change rotation
		if (rigidbody)
		rigidbody.freezeRotation = true;
		// Taken before any input, so later rotations are relative to the pose the object had at
		// start.
		originalRotation = transform.localRotation;
		
		sensitivityX = sensitivityStandardX;
		sensitivityY = sensitivityStandardY;
	}
	
	void Freeze(){
		freeze = true;
	}
	
	void UnFreeze(){
		freeze = false;
	}
	
	void  Update (){
		// On the editor server, the view turns only while Fire2 is held, and everywhere else it
		// always turns.
		if(GameManager.isEditorServer){
			if(Input.GetButton("Fire2")){
				allowTurning = true;
			}else{
				allowTurning = false;
			}
		}else{
			allowTurning = true;
		}
		
		if(freeze){return;}
		
		if(allowTurning){
			if(axes == RotationAxes.MouseXAndY){
				// Read the mouse input axis
				rotationX += Input.GetAxis ("Mouse X") * sensitivityX;
				
				if(invertMouse){
					rotationY += Input.GetAxis ("Mouse Y") * sensitivityY * -1;
				}else{
					rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
				}
								
				rotationX = ClampAngle (rotationX, minimumX, maximumX);
				rotationY = ClampAngle (rotationY, minimumY, maximumY);
				
				
				// The rotation is composed as originalRotation * yaw * pitch, so pitch is applied
				// about the already-yawed axis.
				Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
				Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, Vector3.left);
				
				// The angles keep building up while mouseLocked is false, so the view can jump
				// once it becomes true.
				if(mouseLocked)transform.localRotation = originalRotation * xQuaternion * yQuaternion;
			}else if (axes == RotationAxes.MouseX){
				rotationX += Input.GetAxis ("Mouse X") * sensitivityX;
				rotationX = ClampAngle (rotationX, minimumX, maximumX);
				
				Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
				if(mouseLocked)transform.localRotation = originalRotation * xQuaternion;
			}else{
				if(invertMouse){
					rotationY += Input.GetAxis ("Mouse Y") * sensitivityY * -1;
				}else{
					rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
				}
				// offsetY is added after clamping, so rotationY can pass maximumY. For example, 88
				// + 5 gives 93, which stays in rotationY.
				rotationY = ClampAngle (rotationY, minimumY, maximumY) + offsetY;
				
				
				Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, Vector3.left);
				
				if(mouseLocked)transform.localRotation = originalRotation * yQuaternion;
			}
			// Reset here so a given offset is applied only once.
			offsetY = 0;
		}
	}
	
	
	/// <summary>
	/// Wraps the angle by at most one turn and then clamps it. For example, -370 becomes -10, and
	/// 100 with a range of -80 to 90 becomes 90.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) {
		if (angle < -360F){angle += 360F;}
		if (angle > 360F){angle -= 360F;}
		return Mathf.Clamp (angle, min, max);
	}
	
	void aiming (){
		sensitivityX = sensitivityAimingX;
		sensitivityY = sensitivityAimingY;
	}
	
	void stopAiming (){
		sensitivityX = sensitivityStandardX;
		sensitivityY = sensitivityStandardY;
	}
}
