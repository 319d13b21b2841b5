/*
 * Sets the text of the TextMesh on the child object named NameTag.
 */
using UnityEngine;

public class NameTagText : MonoBehaviour {
	private void SetNameTagText(string passedText) {
		transform.Find("NameTag").GetComponent<TextMesh>().text = passedText;
	}
}
