/*
 * Sets up the state of the fire and drone buttons. Start resets the static drone flags and sizes a
 * square button, a twelfth of the screen width, near the right edge. Update reloads two button
 * textures from Resources every frame. OnGUI only checks the pause, destroyed and game-over flags,
 * then returns.
 */
using UnityEngine;

public class GunScript : MonoBehaviour {
	
	public Rigidbody bullet;
	
	public Transform machineGunParticle;
	public AudioClip bulletSound;
	public Transform gunPosition;
	public float fireRate = 0.3f;
	float nextFire;
	
	bool isMachineFire = false;
	
	// gun and drone fire button
	public GUIStyle gunFireTexture;
	
	Texture machineBulletBtn;
	Texture droneBtn;
	public GUISkin guiSkin;	
	private string  deviceName;
	
	static public  bool isDroneActive;	
	static public bool isDroneView = false;
	public GameObject DroneCameraObj;
	public GameObject defaultCam;
		
	int droneCount = 0;
	
	
	static public bool isDroneButtonActive;
	
	int	btnpauseX;
	int btnpauseY;
	int btnpauseWidth;
	int btnpauseHeight;
	
	// Use this for initialization
	void Start () {
		
		isDroneButtonActive =false;
		isDroneView  = false;
		isMachineFire = false;
		isDroneActive = false;
				
		btnpauseWidth=Screen.width/12;
		btnpauseHeight=btnpauseWidth;
		
		// For a 1200-pixel-wide screen, the side is 100, so X = 1200 - 100 - 25 = 1075.
		btnpauseX=Screen.width-btnpauseWidth-btnpauseWidth/4;
		btnpauseY=Screen.height/2 -btnpauseHeight/18;
	}
	
	// Update is called once per frame
	void Update () {
		
		LoadMyResources();
	}
	
	void OnGUI(){
		
		if(GameControllerScript.isPause||EnemyBulletCollision.isPlayerDestroyed||GameControllerScript.gameOver){
			return;
		}
		
	}
	
	
	void FireBullet() {
	
	}
	
	
	
	void LoadMyResources(){
		machineBulletBtn=(Texture)Resources.Load("machineGunBtn", typeof(Texture));
		droneBtn=(Texture)Resources.Load("dronebtn", typeof(Texture));
	}
}
