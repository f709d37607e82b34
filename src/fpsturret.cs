/*
 * Turns the player tank's turret from the x input of the move joystick, or from the Horizontal
 * axis in the Windows editor, and burns fuel held in the static maxFuel. Each frame it stores the
 * object's position in defaultpos before any pause check. On devices, every frame with a nonzero
 * stick y costs 0.01 fuel. Once fuel falls below 2, a deadline 5 s ahead is set. When fuel reaches
 * 0 after that deadline, the Player Tank is destroyed with an explosion and marked as destroyed.
 * OnEndGame disables both joysticks and this script.
 */
using System;
using UnityEngine;

[Serializable]
public class fpsturret : MonoBehaviour
{
    public Joystickforturret moveTouchPad;
    public Joystickforturret rotateTouchPad;
    public GameObject smokeL;
    public GameObject smokeR;
    public GameObject explosion;
    public float rotateSpeed = 45f;
    public float speed = 5f;
    private int gameOverTime;
    [NonSerialized]
    public static bool isFuelStart;
    private bool isFuelEnd;
    public float moveSpeed = 5f;
    /// <summary>
    /// At the default 1e-32, turn is effectively zero unless a larger value is set in the
    /// Inspector.
    /// </summary>
    public float turnSpeed = 1e-32f;
    [NonSerialized]
    public static float maxFuel = 100;
    [NonSerialized]
    public static Vector3 defaultpos;

    public virtual void Start()
    {
        smokeL.particleEmitter.emit = false;
        smokeR.particleEmitter.emit = false;
        maxFuel = 100f;
    }

    public virtual void OnEndGame()
    {
        moveTouchPad.Disable();
        if (rotateTouchPad)
        {
            rotateTouchPad.Disable();
        }
        enabled = false;
    }

    public virtual void Update()
    {
        defaultpos = transform.position;
        if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
        {
            return;
        }
        if (!GameControllerScript.isPause && maxFuel > 0f)
        {
            float drive;
            float turn;
            if (Application.platform != RuntimePlatform.WindowsEditor)
            {
                isFuelStart = true;
                drive = moveSpeed * moveTouchPad.position.y * Time.deltaTime;
                if (drive != 0f)
                {
                    // A cost of 0.01 per frame means 100 fuel lasts 10000 frames of stick use,
                    // about 167 s at 60 fps.
                    maxFuel -= 0.01f;
                }
                turn = turnSpeed * moveTouchPad.position.x * Time.deltaTime;
                // The turret is looked up by the name "TankTurret" every frame, and its rotation
                // is scaled by 0.3.
                GameObject.Find("TankTurret").transform.Rotate(0f, turn * 0.3f, 0f);
            }
            else
            {
                isFuelStart = true;
                turn = turnSpeed * Input.GetAxis("Horizontal") * Time.deltaTime;
                GameObject.Find("TankTurret").transform.Rotate(0f, turn * 0.3f, 0f);
            }
        }
        if (maxFuel < 2f && !isFuelEnd)
        {
            // The int cast truncates, so a Time.time of 12.7 gives a deadline of 17.
            gameOverTime = (int)(Time.time + 5f);
            isFuelEnd = true;
        }
        if (maxFuel <= 0f)
        {
            if (Time.time > gameOverTime && !EnemyBulletCollision.isPlayerDestroyed)
            {
                Vector3 position = GameObject.Find("Player Tank").transform.position;
                Destroy(GameObject.Find("Player Tank"));
                GameObject explosionObject = (GameObject)Instantiate(explosion, position, Quaternion.Euler(0f, 0f, 0f));
                Destroy(explosionObject, 2f);
                EnemyBulletCollision.isPlayerDestroyed = true;
            }
        }
    }
}
