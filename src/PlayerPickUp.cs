/*
 * Applies the pickups that the player's trigger touches: oil drums refill fuel, ammo adds ten
 * rockets and power refills health, and each pickup is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class PlayerPickUp : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		Debug.Log(other.name);
		
		if (other.gameObject.tag == "OilDrum") 
		{
			// Adding 100 minus the current value sets it to 100; for example, 40 + 60 = 100.
			FirstPersonControl.maxFuel += 100 - FirstPersonControl.maxFuel;
			// Destroy takes effect at the end of the frame, so the collider checks below still see
			// the object.
			Object.Destroy(other.gameObject);
		}
		
		if (other.gameObject.tag == "AmmoPickup") 
		{
			GameControllerScript.cannonRocket += 10;
			Object.Destroy(other.gameObject);
		}
		
		if (other.gameObject.tag == "PowerPickup") 
		{
			GameControllerScript.maxHealth += 100 - GameControllerScript.maxHealth;
			Object.Destroy(other.gameObject);
		}
		
		// Fence objects become solid; pickups are made triggers, and other colliders are left as
		// they are.
		if (other.gameObject.tag == "Fench") 
		{
			other.gameObject.collider.isTrigger = false;
		} 
		
		else if (other.gameObject.tag == "OilDrum" || other.gameObject.tag == "AmmoPickup" || other.gameObject.tag == "PowerPickup") 
		{
			other.gameObject.collider.isTrigger = true;
		}
	}
}
