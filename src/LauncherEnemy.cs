/*
 * Turns a launcher enemy toward the player tank and, while the tank is within attackDist, fires a
 * rocket every 4 seconds. Update picks between stopping and starting the attack, and Attack starts
 * the repeating Anim call once. Anim prepares the child named Rocket, launches a physics copy of
 * it, and schedules HideRocket to remove that copy. The flags isAttackAnimationStart and
 * isRigidBodyAdd stop the repeating call and the added components from being set up twice, and the
 * static isRocketFire is set on launch.
 */
using UnityEngine;

[System.Serializable]
public class LauncherEnemy : MonoBehaviour
{
	public float attackDist = 150;
	public AnimationClip attackAnim;
	public AnimationClip dieAnim;
	private GameObject rocket;
	private GameObject rocketObject;
	private GameObject prefebRL;
	public GameObject rocketPostion;
	public Transform lookAtTarget;
	public Transform model;
	private Transform player;
	private bool isRocketInstantiate = false;
	private bool isRigidBodyAdd = false;
	[System.NonSerialized]
	public static bool isRocketFire = false;
	private bool isAttackAnimationStart = false;
	
	public virtual void Start()
	{
		this.player = GameObject.Find("Player Tank").transform;
		print("m1");
		// Once makes the attack clip play a single time for each Play call from Anim, instead of
		// looping.
		this.model.animation[this.attackAnim.name].wrapMode = WrapMode.Once;
	}
	
	public virtual void Update()
	{
		Vector3 toPlayer = this.player.position - this.transform.position;
		Quaternion rotation = Quaternion.LookRotation(toPlayer * 2f);
		// Keeping only the y and w components leaves a turn about the vertical axis, so the enemy
		// turns toward the player without tilting.
		rotation.x = 0;
		rotation.z = 0;
		this.transform.rotation = rotation;
		
		if (Vector3.Distance(this.model.position, this.player.position) > (this.attackDist)) 
		{
			// Out of range, the attack clip moves to a low layer and the repeating Anim call
			// stops; clearing the flag lets Attack start it again when the player comes back.
			this.model.animation[this.attackAnim.name].layer = -1;
			this.CancelInvoke("Anim");
			this.isAttackAnimationStart = false;
			print("lower");
		} 
		
		else 
		{
			this.Attack();
			print("m2");
			this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			print("greater");
		}
	}
	
	public virtual void HideRocket()
	{
		// The clone is removed 0.7 seconds after this call, and Anim schedules the call 0.6
		// seconds after launch, so a rocket lives about 1.3 seconds.
		Object.Destroy(GameObject.Find("Rocket(Clone)"), 0.7f);
	}
	
	public virtual void Attack()
	{
		this.player = GameObject.Find("Player Tank").transform;
		print("m3");
		
		// The guard makes InvokeRepeating start once; Anim then repeats every 4 seconds after a
		// 0.3 second delay, until the player leaves range.
		if (!this.isAttackAnimationStart) 
		{
			this.InvokeRepeating("Anim", 0.3f, 4);
			this.isAttackAnimationStart = true;
		}
	}
	
	public virtual void Anim()
	{
		Component[] componentsInChildren = GameObject.Find("Launcher_enemy").GetComponentsInChildren(typeof(Transform));
		
		foreach (Transform child in componentsInChildren) 
		{
			if (child.gameObject.name == "Rocket") 
			{
				child.gameObject.active = true;
				
				if (!this.isRigidBodyAdd) 
				{
					print("m5");
					// AddComponent acts at once, so the clone made below on this same pass already
					// carries the Rigidbody that the check after Instantiate tests.
					child.gameObject.AddComponent(typeof(Rigidbody));
					child.gameObject.AddComponent(typeof(BoxCollider));
					child.gameObject.tag = "Rocket";
					child.rigidbody.mass = 0.4f;
					child.rigidbody.useGravity = false;
					this.isRigidBodyAdd = true;
				}
				
				if (!this.isRocketInstantiate) 
				{
					this.rocketObject = child.gameObject;
					this.rocketObject.transform.localScale = new Vector3(0.5f, 0.4f, 0.3f);
					this.prefebRL = (GameObject) Object.Instantiate(this.rocketObject, this.rocketPostion.transform.position, this.rocketPostion.transform.rotation);
					
					if (this.prefebRL.rigidbody) 
					{
						// The int overload excludes the upper bound, so the value is 300 to 309;
						// with 305, the local force (8, 305, 2500) is turned into world space and
						// pushes mostly forward.
						int upwardForce = Random.Range(300, 310);
						this.prefebRL.rigidbody.AddForce(this.transform.TransformDirection(new Vector3(8, upwardForce, 2500)));
						this.model.animation[this.attackAnim.name].layer = 2;
						this.model.animation.Play(this.attackAnim.name);
						Vector3 toPlayer = GameObject.Find("Player Tank").transform.position - this.transform.position;
						RaycastHit raycastHit;
						if (Physics.Raycast(this.transform.position, toPlayer, out raycastHit) && raycastHit.collider.tag == "Hit") 
						{
							Vector3 toHit = raycastHit.point - this.transform.position;
							Vector3 reflection = Vector3.Reflect(toHit, raycastHit.normal);
							Debug.DrawLine(this.transform.position, raycastHit.point, Color.red);
							Debug.DrawRay(raycastHit.point, reflection, Color.green);
						}
						
						LauncherEnemy.isRocketFire = true;
						child.gameObject.transform.localPosition = new Vector3(-192.7407f, 20.44312f, 117.4433f);
						this.Invoke("HideRocket", 0.6f);
					} 
					
					else 
					{
						Object.Destroy(this.prefebRL.gameObject);
					}
				}
			}
		}
	}
}
