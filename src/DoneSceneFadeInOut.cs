using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades its Image toward clear while toggleFade is true, toward black while false; once clear it turns
/// itself off.
/// </summary>
public class DoneSceneFadeInOut : MonoBehaviour {

	public float fadeSpeed = 1.5f;
	public bool toggleFade;

	// Update is called once per frame
	void Update () {
		Image image = GetComponent<Image> ();
		if (toggleFade) {
			image.color = Color.Lerp (image.color, Color.clear, fadeSpeed * Time.deltaTime);
			if (image.color.a <= 0.05f) {
				image.color = Color.clear;
				gameObject.SetActive (false);
			}
		} else {
			image.color = Color.Lerp (image.color, Color.black, fadeSpeed * Time.deltaTime);
		}
	}
}
