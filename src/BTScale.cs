/*
 * Each frame, sizes this rect to realwidth by realheight times the smaller of parent width/1032
 * and height/600: a 2064x900 parent gives 2 and 1.5, so 1.5.
 */
using UnityEngine;

public class BTScale : MonoBehaviour {

	public RectTransform parentsize;
	public float realwidth, realheight;
	void Update () {

		float x = parentsize.rect.width / 1032f;
		float y = parentsize.rect.height / 600f;

		float scaleFactor = 0;
		if (x < y) {
			scaleFactor = x;
		} else {
			scaleFactor=y;
		}
		this.gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (realwidth*scaleFactor, realheight*scaleFactor);
	
	}
}
