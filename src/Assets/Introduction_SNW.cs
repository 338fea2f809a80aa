/*
 * Shows the mission introduction text near the top of the screen, fades it out, and then destroys
 * its own object.
 */
using UnityEngine;

public class Introduction_SNW : MonoBehaviour {

	public string str_MissionIntro;

	//info
	private GUIStyle styleInfo;
	private GUIContent contentInfo;
	private Vector2 sizeInfo;
	private float infoSize = Screen.height / 20;
	private float alphaInfo = 1.0f;

	void Awake(){
		Init_GUI ();

	}

	void Init_GUI(){
		//info
		styleInfo = new GUIStyle ();
		styleInfo.richText = true;
		styleInfo.fontSize = Screen.height / 20;
		styleInfo.fontStyle = FontStyle.Bold;
		contentInfo = new GUIContent (str_MissionIntro);
		sizeInfo = styleInfo.CalcSize (contentInfo);
	}
		
	void OnGUI(){
		//info
		styleInfo.normal.textColor = new Color (255.0f, 255.0f, 255.0f, alphaInfo);
		if (alphaInfo > 0.0f) {
			// OnGUI runs for several events per frame, so fading only on Repaint lowers alpha once
			// per frame. Starting at 1.0 and dropping 0.075 per second, it reaches zero after
			// about 13 seconds.
			if (Event.current.type == EventType.Repaint) alphaInfo -= Time.deltaTime * 0.075f;
		} else {
			Destroy (this.gameObject);
		}
		GUI.Label (new Rect (Screen.width * 0.515f - sizeInfo.x * 0.5f, Screen.height * 0.2f, infoSize, infoSize), str_MissionIntro, styleInfo);
	}
}
