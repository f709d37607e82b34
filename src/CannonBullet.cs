/*
 * Each physics step, pushes the rigidbody along local forward by bulletspeed.
 */
using UnityEngine;

public class CannonBullet : MonoBehaviour
{
  public int bulletspeed;
  public Transform bullet;

  void FixedUpdate()
  {
    rigidbody.AddForce(transform.TransformDirection( Vector3.forward * bulletspeed));
  }

}
