/*
 * Drives the object named Player Tank from a touch joystick on devices, or from the Vertical and
 * Horizontal axes in the Windows editor, and spends a static fuel value while it moves. Once fuel
 * runs out, the tank is replaced by an explosion. Each Update first mutes the background audio
 * while paused and records the position in defaultpos. It then stops early if the game is paused,
 * the player is destroyed or the game is over.
 */
using UnityEngine;

public class FirstPersonControl : MonoBehaviour {
	
	static public Vector3 defaultpos;	
	public Joystickforturret moveTouchPad;
	public Joystickforturret rotateTouchPad;
	public float rotateSpeed = 45.0f;
	public float speed = 5.0f;
	public GameObject smokeL;	
	public GameObject smokeR;
	public GameObject explosion;
	public AudioClip sound;
	public AudioSource bg;
	
	static public float maxFuel = 100;
	
	private int gameOverTime;
	static public bool isFuelStart;
	private bool isFuelEnd=false;
	
	public	float	moveSpeed = 5.0f;
	public	float	turnSpeed = 1e-32f;
	
	// Use this for initialization
	void Start () {
		if(!GameControllerScript.isPause){
		// Replays the sound clip every 44 seconds from the first frame, but only if the game was
		// not paused at Start.
		InvokeRepeating("SoundOnOff", 0, 44);
		}
		
		smokeL.particleEmitter.emit = false;
		smokeR.particleEmitter.emit = false;	
		// maxFuel is static, so it is reset here; otherwise a new scene would start with the
		// previous fuel level.
		maxFuel = 100;	
	}
	
	void SoundOnOff(){
		bg.PlayOneShot(sound, 2.0f);	
	}
	
	void OnEndGame() {
		moveTouchPad.Disable();
		if(rotateTouchPad)
		rotateTouchPad.Disable();
		enabled = false;
	}
	
	
    void Update () {
		
		if(GameControllerScript.isPause){
			bg.mute=true; 
		}else if(!GameControllerScript.isPause){
			bg.mute=false; 
		}
		
		
		defaultpos = transform.position;
		if(GameControllerScript.isPause||EnemyBulletCollision.isPlayerDestroyed||GameControllerScript.gameOver){
			return;
		}
		
		
		
		if(!GameControllerScript.isPause && maxFuel > 0){
			
			if(Application.platform!=RuntimePlatform.WindowsEditor){
		
				isFuelStart = true;
	        
    	 // Joystick y moves the tank along its local z axis; fuel is only spent in this device
    	 // branch, never in the editor branch.
    	 float	 fordrive = moveSpeed*moveTouchPad.position.y*Time.deltaTime;
		// Burns 0.01 a frame while driving forward or back, as fpsturret does.
		if(fordrive!=0)
			maxFuel-=0.01f;
	 	 GameObject.Find("Player Tank").transform.Translate(0,0,fordrive);
	    
    	float forMove = turnSpeed*moveTouchPad.position.x*Time.deltaTime; 
		GameObject.Find("Player Tank").transform.Rotate(0,forMove*0.4f,0);
			
			}else{
		
				isFuelStart=true;
	        
    	 float	 forDriveFoward = moveSpeed*Input.GetAxis("Vertical")*Time.deltaTime;
	 	 GameObject.Find("Player Tank").transform.Translate(0,0,forDriveFoward);
	    
    	float forMove = turnSpeed*Input.GetAxis("Horizontal")*Time.deltaTime; 
		GameObject.Find("Player Tank").transform.Rotate(0,forMove*0.4f,0);
			
			}
		}
		
		
		//when fuel will be zero
		if(maxFuel<2 && !isFuelEnd){
			// Fuel below 2 starts a five-second grace window, and only once; the tank is destroyed
			// only after fuel reaches zero and that time has passed.
			gameOverTime=(int)(Time.time+5);
			isFuelEnd=true;
		}
		
		if(maxFuel<=0 && Time.time>gameOverTime && !EnemyBulletCollision.isPlayerDestroyed){
			Vector3 tempPos=GameObject.Find("Player Tank").transform.position;
			Destroy(GameObject.Find("Player Tank"));
			GameObject exp=	(GameObject)Instantiate(explosion,tempPos,Quaternion.Euler(0,0,0));
			Destroy(exp.gameObject,2); 
			EnemyBulletCollision.isPlayerDestroyed=true;
		}
			
	}
}
