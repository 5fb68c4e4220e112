/*
 * Activates its own object and puts the given text in dialogText.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogScript : MonoBehaviour {

	public Text dialogText;

	public void showDialog (string text) {
		gameObject.SetActive (true);
		dialogText.text = text;
	}
}
