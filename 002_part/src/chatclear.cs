using UnityEngine;

public class chatclear : MonoBehaviour {

	public float lastupdate;
	public float elapsedtime;
	
	// Use this for initialization
	void Start ()
	{
		// Requires a TextMesh on this object; the label starts empty.
		transform.GetComponent<TextMesh>().text=string.Empty;
		lastupdate=Time.time;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
