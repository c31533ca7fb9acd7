/*
 * Makes this UI element square when it starts: the attached AspectRatioFitter is set to a 1:1
 * ratio, with the shorter side of the RectTransform driving the longer one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrangeMe : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Rect rect = this.transform.GetComponent<RectTransform>().rect;
		AspectRatioFitter arfitter = this.GetComponent<AspectRatioFitter>();
		// A rect with equal sides takes the else branch, so its width drives the height.
		if( rect.width > rect.height ) {
			arfitter.aspectMode = AspectRatioFitter.AspectMode.HeightControlsWidth;
			arfitter.aspectRatio = 1.0f;
			arfitter.enabled = true;
		} else {
			arfitter.aspectMode = AspectRatioFitter.AspectMode.WidthControlsHeight;
			arfitter.aspectRatio = 1.0f;
			arfitter.enabled = true;
		}
	}
}
