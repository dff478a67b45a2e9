/*
 * Draws a centered prize-bonus hint, in English or Japanese, at the screen height where this
 * object projects through cam.
 */
using UnityEngine;

[System.Serializable]
public class PrizeText : MonoBehaviour {

	private GUIStyle gui_style;
	public Camera cam;

	void Start () {

		gui_style = CommonObject.GetGUIStyle ();

	}

	void OnGUI () {

		GUI.depth = 4;

		// Labels are drawn only during Repaint events.
		if (Event.current.type == EventType.Repaint) {

			gui_style.alignment = TextAnchor.UpperCenter;

			// Viewport y runs bottom-up from 0 to 1, so 1 - y gives a top-down screen offset.
			Vector3 pp = cam.WorldToViewportPoint (transform.position);

			if (DeviceInfo.Language () != 0)
				GUI.Label (new Rect (0.0f,
							   (1.0f - pp.y) * Screen.height,
							   Screen.width,
							   Screen.height * 0.25f),
							 "Collect one whole category of prizes\nto receive a prize bonus!",
							 gui_style);
			else
				GUI.Label (new Rect (0.0f,
							   (1.0f - pp.y) * Screen.height,
							   Screen.width,
							   Screen.height * 0.25f),
							 "プライズを1カテゴリ揃えれば\nプライズボーナス獲得!",
							 gui_style);

			// Resets alignment to upper-left, since gui_style was changed in place.
			gui_style.alignment = TextAnchor.UpperLeft;
		}
	}
}
