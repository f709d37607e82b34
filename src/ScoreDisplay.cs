/*
 * Each frame, re-offsets the text from the screen size: half the width left, height/3.2 up.
 */
using UnityEngine;

//scoredisplay (Score)
public class ScoreDisplay : MonoBehaviour {

	void Start () {

	}

	void Update () {
		guiText.pixelOffset = new Vector3(-Screen.width/2+5, Screen.height/3.2f-0, 0);
	}
}
