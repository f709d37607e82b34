/*
 * Draws a health bar with the immediate-mode GUI, placing each rectangle as fractions of the
 * current screen size on every OnGUI pass. Start resets currentHealth to 100 and moves the cash
 * text up the screen. While isHealthFall is set, currentHealth is copied from
 * GameControllerScript.maxHealth before the fill is measured. Nothing is drawn while paused, after
 * the player is destroyed, at game over or while the drone is active.
 */
using UnityEngine;

[System.Serializable]


public class HealthBarScript : MonoBehaviour {
	
	public Texture2D clockBG;
	public Texture2D HealthFillTexture;
	public GUIText cash;
	public Texture2D clockFG;
	public Texture2D clockFGRed;
	public float clockFGMaxWidth;
	public float currentHealth;
	private float SW;
	private float SH;
	public Texture tankin;
	public Texture tankin1;
	private object startTime;
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthWidthbg;
	private int btnHealthHeight;
	public Texture joystik_direction;

	public HealthBarScript () {
	}

	// Use this for initialization
	void Start () {
		SW = Screen.width;
		SH = Screen.height;
		startTime = 10.0f;
		
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;
		btnHealthWidth = (int)(Screen.width/4.2f); //the width of the button
		btnHealthWidthbg =(int)(Screen.height/1.7f);  //the height of the button
		btnHealthHeight = (int)(btnHealthWidth/4.8f);  //the height of the button
		btnHealthX = ((int)(Screen.width*0.35f)); //the x-coordinate of the button

		btnHealthY = (int)(Screen.height*0.9f); //the y-coordinate of the button
		// Lifts the cash text by 43% of the screen height, for example 430 px on a 1000 px high
		// screen.
		cash.pixelOffset = new Vector2 (0,Screen.height*0.43f);

		
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	


void OnGUI()
	{ 

		// Set before the early return so that every pass uses this depth. Scripts with a lower
		// depth draw on top of this one.
		GUI.depth = 2;
		if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
			return;
		
		float fillWidth;
		if (! GameControllerScript.isHealthFall)
			fillWidth = currentHealth / 100 * Screen.height / 2.2f;
		
		else
		{
			currentHealth  = GameControllerScript.maxHealth ;
			fillWidth = currentHealth / 100 * Screen.height / 2.2f;
		}

		if (GunScript.isDroneActive != true)
		{        GUI.DrawTexture(new Rect(Screen.width *0.12f, Screen.height *0.04f, Screen.height*0.6f, Screen.height *0.8f * 0.14248f), clockBG);
			
			GUI.DrawTexture(new Rect(Screen.width *0.189f, Screen.height *0.075f, Screen.height/2.2f, Screen.height/2 * 0.081081f) , clockFG);
			// The full bar is clockFG, and HealthFillTexture covers only the part right of
			// fillWidth. On a 1000 px high screen the bar is about 454.5 px long. At health 60 the
			// cover starts 272.7 px in and is 181.8 px wide.
			GUI.DrawTexture(new Rect(Screen.width *0.189f + fillWidth, Screen.height * 0.075f, Screen.height/2.2f - fillWidth, Screen.height/2 * 0.081081f) , HealthFillTexture);
		}
	}


}
