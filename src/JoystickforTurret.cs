/*
 * Virtual on-screen stick or touch pad drawn with a GUITexture that turns one latched touch into a
 * position in -1..1 on each axis, which fpsturret reads. Awake converts the texture's normalized
 * transform position into a pixel rectangle. A touch pad uses that rectangle as its touch zone,
 * and a stick derives a centre and clamp bounds from it. Update latches a touch inside the zone
 * and makes every other instance release that finger. It then moves the knob or measures the drag
 * from the touch-down point, and applies the dead zone and optional normalization. Pause,
 * game-over, level-complete and player-destroyed flags mute the control and freeze it.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUITexture))]
public class Joystickforturret : MonoBehaviour
{
    [NonSerialized]
    private static Joystickforturret[] joysticks;
    [NonSerialized]
    private static bool enumeratedJoysticks;
    [NonSerialized]
    private static float tapTimeDelta = 0.3f;
    [NonSerialized]
    public static bool showlevelcompletemenu;
    public bool touchPad;
    public Rect touchZone;
    public Vector2 deadZone = Vector2.zero;
    public bool normalize;
    public Vector2 position;
    public int tapCount;
    /// <summary>
    /// -1 means no finger is latched; IsFingerDown tests exactly this.
    /// </summary>
    private int lastFingerId = -1;
    private float tapTimeWindow;
    private Vector2 fingerDownPos;
    private float fingerDownTime;
    private float firstDeltaTime = 0.5f;
    private GUITexture gui;
    private Rect defaultRect;
    private Boundarys guiBoundary = new Boundarys();
    /// <summary>
    /// Pixel offset from the knob's inset origin to its grab point, and also the knob's travel
    /// limit on each axis.
    /// </summary>
    private Vector2 guiTouchOffset;
    private Vector2 guiCenter;
    [NonSerialized]
    public static bool isPlayerMoveActive;
    private bool touchBegun;
    public GameObject[] enemiespos;
    [NonSerialized]
    public static int helicount;

    public virtual void Start()
    {
        // Clears this class's static flag and sets XPPoint in PlayerPrefs to 0 each time an
        // instance starts.
        showlevelcompletemenu = false;
        PlayerPrefs.SetInt("XPPoint", 0);
    }

    public virtual void Awake()
    {
        gui = (GUITexture)GetComponent(typeof(GUITexture));
        Vector3 guiPosition = transform.position;
        guiPosition.z = 1000;
        transform.position = guiPosition;
        // The touch pad inset is placed 10% in from the lower-left corner and is half the screen
        // in size; for example, 1280x720 gives x 128, y 72, width 640 and height 360.
        if (touchPad)
        {
            Rect pixelInset = gui.pixelInset;
            pixelInset.x = Screen.width * 0.1f;
            pixelInset.y = Screen.height * 0.1f;
            pixelInset.width = Screen.width * 0.5f;
            pixelInset.height = Screen.height * 0.5f;
            gui.pixelInset = pixelInset;
            defaultRect = gui.pixelInset;
        }
        // Shifts the inset by the transform's viewport position in pixels (x 0.5 on a 1280-wide
        // screen adds 640), then zeroes the transform so the inset alone places the texture.
        defaultRect = gui.pixelInset;
        defaultRect.x += transform.position.x * Screen.width;
        defaultRect.y += transform.position.y * Screen.height;
        transform.position = new Vector3(0, 0, transform.position.z);
        if (touchPad)
        {
            // touchZone is taken from the rectangle only when a texture is assigned; otherwise it
            // keeps its Inspector value.
            if (gui.texture)
            {
                touchZone = defaultRect;
            }
        }
        else
        {
            // The stick travels ±0.7 of the width and ±0.5 of the height around the rectangle
            // origin, so a width of 100 gives x bounds of origin ±70.
            guiTouchOffset.x = defaultRect.width * 0.7f;
            guiTouchOffset.y = defaultRect.height * 0.5f;
            guiCenter.x = defaultRect.x + guiTouchOffset.x;
            guiCenter.y = defaultRect.y + guiTouchOffset.y;
            guiBoundary.min.x = defaultRect.x - guiTouchOffset.x;
            guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;
            guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;
            guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;
        }
    }

    public virtual void Disable()
    {
        gameObject.SetActive(value: false);
        enumeratedJoysticks = false;
    }

    /// <summary>
    /// Mutes the audio, returns the knob to its rest rectangle and clears the latch and output; a
    /// touch pad is also made fully transparent.
    /// </summary>
    public virtual void ResetJoystick()
    {
        audio.volume = 0;
        gui.pixelInset = defaultRect;
        lastFingerId = -1;
        position = Vector2.zero;
        fingerDownPos = Vector2.zero;
        if (touchPad)
        {
            Color color = gui.color;
            gui.color = new Color(color.r, color.g, color.b, 0f);
        }
    }

    public virtual bool IsFingerDown()
    {
        return lastFingerId != -1;
    }

    /// <summary>
    /// Called by another instance that has just latched fingerId, so only the holder of that finger
    /// lets go.
    /// </summary>
    public virtual void LatchedFinger(int fingerId)
    {
        if (lastFingerId == fingerId)
        {
            ResetJoystick();
        }
    }

    public virtual void Update()
    {
        // While paused or ended, the control only mutes and returns, so position keeps its last
        // value.
        if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver || GameControllerScript.showlevelcompletemenu)
        {
            audio.volume = 0;
            return;
        }
        if (!enumeratedJoysticks)
        {
            joysticks = FindObjectsOfType(typeof(Joystickforturret)) as Joystickforturret[];
            enumeratedJoysticks = true;
        }
        int touchCount = Input.touchCount;
        // The tap window counts down each frame, and tapCount drops to 0 once it expires.
        if (tapTimeWindow > 0f)
        {
            tapTimeWindow -= Time.deltaTime;
        }
        else
        {
            tapCount = 0;
        }
        // With no touches at all, the control resets and the shared move flag is cleared.
        if (touchCount == 0)
        {
            ResetJoystick();
            isPlayerMoveActive = false;
            touchBegun = false;
        }
        else
        {
            for (int i = 0; i < touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                // Subtracting the offset places the inset so that the touch falls on the knob's
                // grab point.
                Vector2 guiTouchPos = touch.position - guiTouchOffset;
                bool inZone = false;
                if (touchPad)
                {
                    if (touchZone.Contains(touch.position))
                    {
                        inZone = true;
                    }
                }
                else if (gui.HitTest(touch.position))
                {
                    inZone = true;
                }
                // The test reduces to lastFingerId differing from this finger, so a new finger in
                // the zone takes the latch even while another finger holds it.
                if (inZone && (lastFingerId == -1 || lastFingerId != touch.fingerId))
                {
                    if (touchPad)
                    {
                        Color color = gui.color;
                        gui.color = new Color(color.r, color.g, color.b, 0f);
                        lastFingerId = touch.fingerId;
                        fingerDownPos = touch.position;
                        fingerDownTime = Time.time;
                    }
                    lastFingerId = touch.fingerId;
                    if (tapTimeWindow > 0f)
                    {
                        tapCount++;
                    }
                    else
                    {
                        tapCount = 1;
                        tapTimeWindow = tapTimeDelta;
                    }
                    // Every other instance drops this finger, so one touch drives only one
                    // control.
                    foreach (Joystickforturret joystick in joysticks)
                    {
                        if (joystick != this)
                        {
                            joystick.LatchedFinger(touch.fingerId);
                        }
                    }
                }
                // Touches other than the latched one skip the rest of the loop.
                if (lastFingerId != touch.fingerId)
                {
                    continue;
                }
                if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver || GameControllerScript.showlevelcompletemenu)
                {
                    return;
                }
                // On the first frame of a latched touch, the move flag is set and the audio volume
                // is raised to 0.7.
                if (!touchBegun)
                {
                    isPlayerMoveActive = true;
                    audio.volume = 0.7f;
                    touchBegun = true;
                }
                // The operating system's tap count wins when it is higher than the locally counted
                // one.
                if (touch.tapCount > tapCount)
                {
                    tapCount = touch.tapCount;
                }
                if (touchPad)
                {
                    // The drag is measured over half the zone size and clamped; with a zone 640
                    // wide, a 160 px drag to the right gives 160/320 = 0.5.
                    position.x = Mathf.Clamp((touch.position.x - fingerDownPos.x) / (touchZone.width / 2f), -1f, 1f);
                    position.y = Mathf.Clamp((touch.position.y - fingerDownPos.y) / (touchZone.height / 2f), -1f, 1f);
                }
                else
                {
                    // Rect is a struct, so each axis is clamped on a copy and written back to
                    // pixelInset separately.
                    Rect pixelInset = gui.pixelInset;
                    pixelInset.x = Mathf.Clamp(guiTouchPos.x, guiBoundary.min.x, guiBoundary.max.x);
                    gui.pixelInset = pixelInset;
                    pixelInset = gui.pixelInset;
                    pixelInset.y = Mathf.Clamp(guiTouchPos.y, guiBoundary.min.y, guiBoundary.max.y);
                    gui.pixelInset = pixelInset;
                }
                // A lifted or cancelled touch resets the control in the same frame it ends.
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    ResetJoystick();
                }
            }
        }
        if (!touchPad)
        {
            // This reduces to (inset minus rest origin) / offset; with an offset of 70, a knob
            // moved 35 px gives 0.5, and one at the bound gives 1.
            position.x = (gui.pixelInset.x + guiTouchOffset.x - guiCenter.x) / guiTouchOffset.x;
            position.y = (gui.pixelInset.y + guiTouchOffset.y - guiCenter.y) / guiTouchOffset.y;
        }
        float absoluteX = Mathf.Abs(position.x);
        float absoluteY = Mathf.Abs(position.y);
        // With deadZone 0.2 and normalize on, 0.6 becomes (0.6-0.2)/0.8 = 0.5 and anything under
        // 0.2 becomes 0; without normalize, values past the dead zone stay raw.
        if (absoluteX < deadZone.x)
        {
            position.x = 0f;
        }
        else if (normalize)
        {
            position.x = Mathf.Sign(position.x) * (absoluteX - deadZone.x) / (1f - deadZone.x);
        }
        if (absoluteY < deadZone.y)
        {
            position.y = 0f;
        }
        else if (normalize)
        {
            position.y = Mathf.Sign(position.y) * (absoluteY - deadZone.y) / (1f - deadZone.y);
        }
    }
}
