/*
 * Moves the GUITexture to z 100 at start, which draws it in front of GUI elements with a lower z.
 */
using UnityEngine;

public class newguitexture : MonoBehaviour {
	private GUITexture gui;

	void Start () {
		gui = (GUITexture)GetComponent(typeof(GUITexture));

		Vector3 tempVector3 = gui.transform.position;
		tempVector3.z = 100;
		gui.transform.position = tempVector3;
	}

	void Update () {

	}
}
