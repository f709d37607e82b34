/*
 * On devices, each physics step with a finger on the turret joystick rotates the turret about its
 * vertical axis by 1.2 times the horizontal axis, or the joystick value when that axis is zero.
 */
using UnityEngine;

[System.Serializable]
public class TurretMove : MonoBehaviour
{
	public GameObject playerTurret;
	public Joystickforturret rotateJoystick;
	public GUITexture targetObject;
	[System.NonSerialized]
	public static GameObject i;
	
	public virtual void FixedUpdate()
	{
		if (Application.platform != RuntimePlatform.WindowsEditor && this.rotateJoystick.IsFingerDown()) 
		{
			print("finger down");
			float turn = Input.GetAxis("Horizontal") == 0 ? this.joyStickInput(this.rotateJoystick) : Input.GetAxis("Horizontal");
			this.playerTurret.transform.Rotate(0, turn * 1.2f, 0);
		}
	}
	
	public virtual float joyStickInput(Joystickforturret joystick)
	{
		Vector2 absolute = new Vector2(Mathf.Abs(joystick.position.x), Mathf.Abs(joystick.position.y));
		int signX = joystick.position.x <= 0 ? -1 : 1;
		int signY = joystick.position.y <= 0 ? -1 : 1;
		// Returns the larger joystick axis with its sign; (0.3, -0.8) gives -0.8, and ties take y.
		return absolute.x <= absolute.y ? absolute.y * signY : absolute.x * signX;
	}
}
