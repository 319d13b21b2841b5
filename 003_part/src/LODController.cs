/*
 * Turns a building's renderers, colliders and interior objects on and off for visibility and level
 * of detail. Awake subscribes to a static QualityManager event and OnDestroy removes it; Start
 * hides the parts, and later events call SetAllObjectsActive to show or hide them together.
 * TriggerLOD swaps the full model and the box so that only one is drawn, TriggerVisibility sets
 * the outer objects and full model, and TriggerInsideDetailObjects sets interior renderers,
 * colliders and objects.
 */
using System.Linq;
using UnityEngine;

public class LODController : MonoBehaviour
{

	public GameObject[] visibilityObjects;
	public GameObject lodBuildingBox;
	public GameObject lodBuildingFull;
	public GameObject[] insideDetailObjects;
	public GameObject[] insideDetailColliders;
	public GameObject[] insideGameObjects;

	// grab the events from our QualityManager
	private void Awake()
	{
		QualityManager.UpdateBuildingVisibilityEvent += SetAllObjectsActive;
	}
	
	// the event is static: a destroyed building must not get it after a scene change
	private void OnDestroy()
	{
		QualityManager.UpdateBuildingVisibilityEvent -= SetAllObjectsActive;
	}
	
	//set objects default visibility
	private void Start()
	{
		SetAllObjectsActive(false);
	}
	
	public void SetAllObjectsActive(bool enableSwitch)
	{
		for(int i = 0; i < visibilityObjects.Length; i++)
		{
			// Each entry needs a Renderer component, reached through the legacy renderer shortcut.
			visibilityObjects[i].renderer.enabled = enableSwitch;
		}
		
		// Here the box and the full model get the same state, unlike in TriggerLOD.
		lodBuildingBox.renderer.enabled = enableSwitch;
		
		lodBuildingFull.renderer.enabled = enableSwitch;
		
		for(int i = 0; i < insideDetailObjects.Length; i++)
		{
			insideDetailObjects[i].renderer.enabled = enableSwitch;
		}
		
		// Interior objects are deactivated outright, not just hidden, so their own scripts and
		// components stop too.
		for(int i = 0; i < insideGameObjects.Length; i++)
		{
			insideGameObjects[i].SetActive(enableSwitch);
		}
	}
	
	public void TriggerVisibility(bool enableSwitch)
	{
		for(int i = 0; i < visibilityObjects.Length; i++)
		{
			visibilityObjects[i].renderer.enabled = enableSwitch;
		}
		
		lodBuildingFull.renderer.enabled = enableSwitch;
	}
	
	public void TriggerLOD(bool enableSwitch)
	{
		lodBuildingFull.renderer.enabled = enableSwitch;
	
		// The box takes the opposite state so that it stands in whenever the full model is off.
		lodBuildingBox.renderer.enabled = !enableSwitch;
	}
	
	public void TriggerInsideDetailObjects(bool enableSwitch)
	{
		for(int i = 0; i < insideDetailObjects.Length; i++)
		{
			insideDetailObjects[i].renderer.enabled = enableSwitch;
		}
		
		for(int i = 0; i < insideDetailColliders.Length; i++)
		{
			// Only this method sets the interior colliders; SetAllObjectsActive leaves them as
			// they are.
			insideDetailColliders[i].collider.enabled = enableSwitch;
		}
		
		for(int i = 0; i < insideGameObjects.Length; i++)
		{
			insideGameObjects[i].SetActive(enableSwitch);
		}
	}
	



}
