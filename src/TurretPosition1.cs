/*
 * Draws the fire button and the remaining rocket count but fires nothing: touches only switch the
 * button to its pressed texture, ClickRocketButton only sets that flag, and FireRocket is empty.
 * The layout and timing fields follow TurretPosition, and the texture comes from the resource
 * named fire 1.
 */
using UnityEngine;

[System.Serializable]
public class TurretPosition1 : MonoBehaviour
{
	public AudioClip Shot;
	public int timer = 50;
	public int bulletspeed;
	private float nextFireTime = 0f;
	public int fireRate = 2;
	public GUIStyle rocketFont;
	public Transform bullet;
	public Transform tankCannonParticle;
	public GUISkin guiSkin;
	private Texture texFire;
	private Rect rectFire;
	private float SW;
	private float SH;
	private bool istexFire = true;
	private int btnpauseX = 0;
	private int btnpauseY = 0;
	private int btnpauseWidth = 0;
	private int btnpauseHeight = 0;
	private int btnFireSize = 0;
	private int btnPosition = 0;
	
	public virtual void Start()
	{
		this.SW = Screen.width;
		this.SH = Screen.height;
		this.LoadMyResources();
		this.rectFire = new Rect(this.SW - this.SH * 0.237f, this.SH - this.SH * 0.9f, this.SH * 0.216f, this.SH * 0.216f);
		this.btnpauseWidth = Screen.width / 12;
		this.btnpauseHeight = this.btnpauseWidth;
		this.btnpauseX = Screen.width - this.btnpauseWidth - this.btnpauseWidth / 2;
		this.btnpauseY = Screen.height / 2 - this.btnpauseHeight / 2;
		this.btnFireSize = (int) (Screen.height * 0.18f);
		this.btnPosition = Screen.width - this.btnFireSize;
	}
	
	public virtual void OnGUI()
	{
		this.guiSkin.customStyles[1].fontSize = Screen.height / 45;
		// The button and count are hidden while paused, after the player is destroyed and when the
		// game is over.
		if (!GameControllerScript.isPause && !EnemyBulletCollision.isPlayerDestroyed && !GameControllerScript.gameOver) 
		{
			if (Application.platform != RuntimePlatform.WindowsEditor) 
			{
				for (int i = 0; i < Input.touchCount; i++) 
				{
					if (this.rectFire.Contains(Input.GetTouch(i).position) && Input.touchCount > 0) 
					{
						this.istexFire = false;
						break;
					} 
					
					else 
					{
						this.istexFire = true;
					}
				}
			} 
			
			else if (Input.GetKey(KeyCode.LeftControl)) 
			{
				this.ClickRocketButton();
			}
			
			if (Application.platform != RuntimePlatform.WindowsEditor) 
			{
				if (!this.istexFire) 
				{
					this.istexFire = true;
					GUI.DrawTexture(new Rect(this.SW - this.SH * 0.237f - 5, this.SH * 0.7f - 5, this.SH * 0.236f, this.SH * 0.236f), this.texFire);
				} 
				
				else 
				{
					GUI.DrawTexture(new Rect(this.SW - this.SH * 0.237f, this.SH * 0.7f, this.SH * 0.216f, this.SH * 0.216f), this.texFire);
				}
			}
			
			// Concatenating with the empty string turns the count into text; with a screen height
			// of 720, the label sits 72 pixels from the right edge at y 612, with font size 16 set
			// above.
			GUI.Label(new Rect(this.SW - this.SH * 0.1f, this.SH * 0.85f, this.SH * 0.1f, this.SH * 0.1f), string.Empty + GameControllerScript.cannonRocket, this.guiSkin.customStyles[1]);
		}
	}
	
	public virtual void ClickRocketButton()
	{
		// The flag stays false when the game is not paused, and becomes true again when it is
		// paused.
		this.istexFire = false;
		if (!GameControllerScript.isPause) 
		{
			return;
		}
		
		this.istexFire = true;
	}
	
	public virtual void FireRocket()
	{
	}
	
	public virtual void LoadMyResources()
	{
		this.texFire = (Texture) Resources.Load("fire 1", typeof(Texture));
	}
}
