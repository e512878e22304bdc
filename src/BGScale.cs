/*
 * Each frame, sizes this UI rect to the parent rect's width and height.
 */
using UnityEngine;

public class BGScale : MonoBehaviour {

	public RectTransform parentsize;
	void Update () {
		this.gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (parentsize.rect.width, parentsize.rect.height);

	}
}
