/*
 * Draws a full-screen texture with a square button over it, each side a twelfth of the screen
 * width, styled by the skin's first custom style; pressing the button loads scene index 2.
 */
using UnityEngine;

public class forpremenuscene : MonoBehaviour {
	public Texture2D yourtexture ;
	public Texture2D st_button;
	private int btnpauseX;
	private int btnpauseY;
	private int btnpauseWidth;
	private int btnpauseHeight;
	public GUISkin mySkin1;

  void OnGUI()
   {
		btnpauseWidth=Screen.width/12;
		btnpauseHeight=btnpauseWidth;
		GUI.DrawTexture (new Rect(0, 0, Screen.width,Screen.height), yourtexture);
		if(GUI.Button(new Rect(btnpauseX, btnpauseY, btnpauseWidth, btnpauseHeight), "", mySkin1.customStyles[0])){
              	Application.LoadLevel(2);   
		}     
    

 }
}
