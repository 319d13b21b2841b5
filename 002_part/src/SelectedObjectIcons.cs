/*
 * Shows a camera-facing text label over a selected object, but only on the editor server;
 * elsewhere the renderer is forced off every physics step.
 */
using UnityEngine;

public class SelectedObjectIcons : MonoBehaviour
{
	public static SelectedObjectIcons thisInstance;

	Transform target;

	void Start()
	{
		thisInstance = this;

		renderer.material.color = ColorsCustom.blueBright;
		renderer.enabled = false;

		if (GameObject.FindWithTag("Player") != null)
		{
			GameObject player = GameObject.FindWithTag("Player");
			this.target = player.transform;
		}
		else if (GameObject.FindWithTag("TemporaryPlayer") != null)
		{
			GameObject tempPlayer = GameObject.FindWithTag("TemporaryPlayer");
			this.target = tempPlayer.transform;
		}
	}

	/// <summary>
	/// Requests are ignored outside the editor server.
	/// </summary>
	public void SetVisibility(bool passedVisibility)
	{
		if (GameManager.isEditorServer)
			renderer.enabled = passedVisibility;
	}

	void FixedUpdate()
	{
		if (!GameManager.isEditorServer && renderer.enabled)
			renderer.enabled = false;
	}

	void Update()
	{
		// Points the forward axis directly away from the camera, the orientation in which a
		// TextMesh reads correctly, so the label faces the viewer from any angle.
		transform.LookAt(2 * transform.position - Camera.mainCamera.transform.position);
	}

	public void SetText(string passedText)
	{
		GetComponent<TextMesh>().text = passedText;
	}
}
