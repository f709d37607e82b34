/*
 * Draws a fire button and fires rockets at most once per fireRate seconds, when a touch lands on
 * the button on devices or LeftControl is held in the editor. Start sizes the button from the
 * screen height and loads its texture, and OnGUI reads input and draws. Both input paths run the
 * same timing loop, and FireRocket then spends one rocket from the shared
 * GameControllerScript.cannonRocket count. istexFire carries the pressed state from input handling
 * to drawing within one OnGUI call.
 */
using UnityEngine;

[System.Serializable]
public class TurretPosition : MonoBehaviour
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
	/// <summary>
	/// Screen size is captured at Start, so a later resolution change is not reflected.
	/// </summary>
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
		// Touch positions count y from the bottom, so this hit box starts 0.1 of the height above
		// the bottom; the texture is drawn in top-down GUI coordinates and starts 0.7 of the
		// height down.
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
		// A larger depth draws this GUI behind scripts that use a smaller depth.
		GUI.depth = 20;
		this.guiSkin.customStyles[1].fontSize = Screen.height / 45;
		// No input is read and no button is drawn while paused, after the player is destroyed, at
		// game over or while the level complete menu shows.
		if (!GameControllerScript.isPause && !EnemyBulletCollision.isPlayerDestroyed && !GameControllerScript.gameOver && !GameControllerScript.showlevelcompletemenu) 
		{
			if (Application.platform != RuntimePlatform.WindowsEditor) 
			{
				for (int i = 0; i < Input.touchCount; i++) 
				{
					// A touch on the button ends the loop, so a later touch elsewhere does not
					// clear the pressed texture.
					if (this.rectFire.Contains(Input.GetTouch(i).position) && Input.touchCount > 0) 
					{
						this.istexFire = false;
						if (!GameControllerScript.isPause) 
						{
							// If firing fell more than fireRate behind, the next time is reset to
							// just before now, so one shot fires instead of a burst; with fireRate
							// 2, time 10 and nextFireTime 0, it becomes about 9.98, one rocket
							// fires and the next is due near 11.98.
							if (Time.time - this.fireRate > this.nextFireTime) 
							{
								this.nextFireTime = Time.time - Time.deltaTime;
							}
							
							while (this.nextFireTime < Time.time) 
							{
								this.FireRocket();
								this.audio.clip = this.Shot;
								if (pausebuttons.GameSound) 
								{
									Debug.Log(PlayerPrefs.GetString("SoundOntest"));
									this.audio.Play();
								}
								
								this.nextFireTime += this.fireRate;
							}
						}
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
					// The pressed texture is drawn slightly larger and 5 pixels up and left, and
					// only in calls where input cleared the flag; resetting it here makes the next
					// call default to the normal texture.
					this.istexFire = true;
					GUI.DrawTexture(new Rect(this.SW - this.SH * 0.237f - 5, this.SH * 0.7f - 5, this.SH * 0.236f, this.SH * 0.236f), this.texFire);
				} 
				
				else 
				{
					GUI.DrawTexture(new Rect(this.SW - this.SH * 0.237f, this.SH * 0.7f, this.SH * 0.216f, this.SH * 0.216f), this.texFire);
				}
			}
		}
	}
	
	public virtual void ClickRocketButton()
	{
		this.istexFire = false;
		if (!GameControllerScript.isPause) 
		{
			if (Time.time - this.fireRate > this.nextFireTime) 
			{
				this.nextFireTime = Time.time - Time.deltaTime;
			}
			
			while (this.nextFireTime < Time.time) 
			{
				this.FireRocket();
				this.audio.clip = this.Shot;
				if (pausebuttons.GameSound) 
				{
					this.audio.Play();
				}
				
				this.nextFireTime += this.fireRate;
			}
		} 
		
		else 
		{
			this.istexFire = true;
		}
	}
	
	public virtual void FireRocket()
	{
		// No rocket is spawned once the count reaches zero.
		if (GameControllerScript.cannonRocket != 0) 
		{
			GameControllerScript.cannonRocket--;
			Object.Instantiate(this.bullet, this.transform.position, this.transform.rotation);
			Vector3 position = GameObject.Find("TurretParticlePos").transform.position;
			Quaternion rotation = GameObject.Find("TurretParticlePos").transform.rotation;
			Transform particle = (Transform) Object.Instantiate(this.tankCannonParticle, position, rotation);
			Object.Destroy(particle.gameObject, 0.2f);
		}
	}
	
	public virtual void LoadMyResources()
	{
		this.texFire = (Texture) Resources.Load("firebutton", typeof(Texture));
	}
}
