/*
 * Draws a fuel bar with the immediate-mode GUI, sizing it once from the screen width in Start and
 * drawing it on every OnGUI pass. The fill width scales with currentHealth, which is replaced by
 * FirstPersonControl.maxFuel while isFuelStart is set. Nothing is drawn while paused, after the
 * player is destroyed, at game over or while the drone is active.
 */
using UnityEngine;

[System.Serializable]
public class FuelBarScript : MonoBehaviour
{

	public Texture2D clockBG;
	public Texture2D clockFG;
	public float clockFGMaxWidth;
	public float currentHealth;
	private object startTime;
	public FirstPersonControl scriptObject;
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthHeight;

	// Use this for initialization
	void Start()
	{
		startTime = 10.0f;
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;
		btnHealthWidth = Screen.width / 3; //the width of the button
		btnHealthHeight = btnHealthWidth / 8;//the height of the button
		// On a 1200 px wide screen this gives width 400, height 50, X 75 and Y 25.
		btnHealthX = (int)(btnHealthHeight * 1.5f);//the x-coordinate of the button

		btnHealthY = btnHealthHeight / 2;
	}

	void OnGUI()
	{
		if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
			return;

		float fillWidth;
		if (! FirstPersonControl.isFuelStart)
			fillWidth = currentHealth / 100 * btnHealthWidth / 1.23f;
		else
		{
			currentHealth  = FirstPersonControl.maxFuel ;
			fillWidth = currentHealth / 100 * btnHealthWidth / 1.23f;
		}

		if (GunScript.isDroneActive != true)
		{
			GUI.DrawTexture(new Rect(btnHealthX + btnHealthX * 2.05f, btnHealthY + btnHealthY * 2 + btnHealthHeight, fillWidth, btnHealthHeight - btnHealthHeight * 1.6f), clockFG);
			GUI.DrawTexture(new Rect(btnHealthX * 2.37f , btnHealthY + btnHealthHeight * 1.22f, btnHealthWidth, btnHealthHeight), clockBG);
		}

	}

}
