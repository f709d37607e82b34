/*
 * Draws a health bar in the top-left corner with the immediate-mode GUI, sized once from the
 * screen width in Start. The fill width scales with currentHealth, which is taken from
 * GameControllerScript.maxHealth while isHealthFall is set. Nothing is drawn while paused, after
 * the player is destroyed, at game over or while the drone is active.
 */
using UnityEngine;

[System.Serializable]
public class HealthBarScript1 : MonoBehaviour
{
	
	public Texture2D clockBG;
	public Texture2D clockFG;
	public float clockFGMaxWidth;
	public float currentHealth;
	private object startTime;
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
		btnHealthWidth = Screen.width/3; //the width of the button
		btnHealthHeight = btnHealthWidth/8;//the height of the button
		btnHealthX = btnHealthHeight/2;//the x-coordinate of the button
		
		// On a 1200 px wide screen: width 400, height 50, X and Y both 25.
		btnHealthY = btnHealthX;
	}
	
	void OnGUI()
	{

		if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
			return;
		
		float fillWidth;
		if (! GameControllerScript.isHealthFall)
			fillWidth = currentHealth / 100 * btnHealthWidth / 1.23f;
		
		else
		{
			currentHealth  = GameControllerScript.maxHealth ;
			fillWidth = currentHealth / 100 * btnHealthWidth / 1.23f;
		}

		if (GunScript.isDroneActive != true) {
			GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth , btnHealthHeight) , clockBG);
			// The fill is drawn after the frame, so it lies on top of it. On a 1200 px screen it
			// starts at (75, 65).
			GUI.DrawTexture(new Rect(btnHealthX + btnHealthX*2, btnHealthY + btnHealthY*1.6f, fillWidth, btnHealthHeight - btnHealthHeight * 1.6f) , clockFG);
		}

	}

}
