/*
 * Fires the turret automatically: every OnGUI call during play goes through ClickRocketButton,
 * which lets out at most one rocket per fireRate seconds, and touches anywhere on screen run the
 * same timing loop. FireRocket spends one rocket from the shared count. It spawns a bullet that is
 * destroyed after 0.5 seconds and a muzzle particle that is destroyed after 0.2 seconds.
 */
using UnityEngine;

[System.Serializable]
public class TurretPositionAutoShoot : MonoBehaviour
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
		// OnGUI can run several times per frame, once for each GUI event; nextFireTime moves ahead
		// after each shot, so the extra calls fire nothing.
		this.guiSkin.customStyles[1].fontSize = Screen.height / 45;
		if (!GameControllerScript.isPause && !EnemyBulletCollision.isPlayerDestroyed && !GameControllerScript.gameOver) 
		{
			for (int i = 0; i < Input.touchCount; i++) 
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
						this.audio.Play();
						this.nextFireTime += this.fireRate;
					}
				} 
				
				else 
				{
					this.istexFire = false;
				}
			}
			
			this.ClickRocketButton();
			if (Application.platform != RuntimePlatform.WindowsEditor && !this.istexFire) 
			{
				this.istexFire = false;
			}
		}
	}
	
	public virtual void ClickRocketButton()
	{
		this.istexFire = false;
		// Catch-up rule: if more than fireRate seconds passed since nextFireTime, it becomes
		// Time.time minus the frame time; at time 7 with fireRate 2 and nextFireTime 3, one rocket
		// fires and the next is due near 9.
		if (Time.time - this.fireRate > this.nextFireTime) 
		{
			this.nextFireTime = Time.time - Time.deltaTime;
		}
		
		while (this.nextFireTime < Time.time) 
		{
			this.FireRocket();
			this.audio.clip = this.Shot;
			// The shot sound plays on every shot, whatever the game sound setting.
			this.audio.Play();
			this.nextFireTime += this.fireRate;
		}
	}
	
	public virtual void FireRocket()
	{
		if (GameControllerScript.cannonRocket != 0) 
		{
			GameControllerScript.cannonRocket--;
			Transform bulletInstance = (Transform) Object.Instantiate(this.bullet, this.transform.position, this.transform.rotation);
			Vector3 position = GameObject.Find("TurretParticlePos").transform.position;
			Quaternion rotation = GameObject.Find("TurretParticlePos").transform.rotation;
			Transform particle = (Transform) Object.Instantiate(this.tankCannonParticle, position, rotation);
			Object.Destroy(particle.gameObject, 0.2f);
			Object.Destroy(bulletInstance.gameObject, 0.5f);
		}
	}
	
	public virtual void LoadMyResources()
	{
		this.texFire = (Texture) Resources.Load("fire 1", typeof(Texture));
	}
}
