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
			// Keyboard axis wins when nonzero; otherwise joystick input, scaled by 1.2 degrees per
			// fixed step.
			float num = Input.GetAxis("Horizontal") == 0 ? this.joyStickInput(this.rotateJoystick) : Input.GetAxis("Horizontal");
			this.playerTurret.transform.Rotate(0, num * 1.2f, 0);
		}
	}
	
	public virtual float joyStickInput(Joystickforturret joystick)
	{
		Vector2 vector = new Vector2(Mathf.Abs(joystick.position.x), Mathf.Abs(joystick.position.y));
		int num = joystick.position.x <= 0 ? -1 : 1;
		int num2 = joystick.position.y <= 0 ? -1 : 1;
		return vector.x <= vector.y ? vector.y * num2 : vector.x * num;
	}
}
