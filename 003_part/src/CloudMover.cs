using UnityEngine;

public class CloudMover : MonoBehaviour {
	private float offsetX;
	private float offsetY;
	public float cloudSpeedX = 1f;
	public float cloudSpeedY = 1f;
	
	private float multipliedOffset;
	private float currentOffsetX;
	
	
	
	// ---- Start ---- //	
	// Called When Script Becomes Enabled And Active
	private void Start() {
		// Speed is read once at start, so later changes to cloudSpeedX have no effect.
		multipliedOffset = cloudSpeedX * 0.01f;
	}
	
	// ---- FixedUpdate ---- //	
	// Called With Every Physics Tic
	private void FixedUpdate() {
		// The offset grows with total elapsed time: speed 1 after 100 s gives 1.0 on both axes.
		// Writing sharedMaterial moves every renderer that uses this material.
		currentOffsetX = Time.time * multipliedOffset;
		renderer.sharedMaterial.mainTextureOffset = new Vector2(currentOffsetX, Time.time * cloudSpeedY * 0.01f);
	}
}
