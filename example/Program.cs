// The start: does the engine's part for one level scene. It builds the scene's objects with the
// game's scripts, sets their fields as the scene would, then runs frames on a touch device,
// feeding touches, button presses and collisions, and prints what the scripts computed.
using System;
using System.Linq;
using UnityEngine;

// AddComponent returns a Component, so the cast gives the caller the script's own type to set
// fields on.
T Add<T>(GameObject g) where T : Component => (T)g.AddComponent(typeof(T));
// The defaults give an untagged object at the world origin.
GameObject Obj(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
{
    var g = new GameObject(name) { tag = tag };
    g.transform.position = new Vector3(x, y, z);
    return g;
}
// Replaces every held touch with one Moved touch per point. Engine keeps these through every later
// Step until the next call, and Hold() with no points lifts every finger.
void Hold(params Vector2[] points)
{
    Engine.touches.Clear();
    Engine.touches.AddRange(points.Select(p => new Touch { position = p, tapCount = 1, phase = TouchPhase.Moved }));
}
var skin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle() } };
var bar = new Texture2D(64, 8);
// Engine.Prefab takes the object and its children out of Engine.scene, so Step never runs its
// scripts or moves it.
GameObject Effect(string name) => Engine.Prefab(Obj(name));

// The player's tank, its turret and the two on-screen controls.
GameObject tank = Obj("Player Tank", "Player");
var drive = Add<FirstPersonControl>(tank);
Add<PlayerPickUp>(tank);
drive.bg = Add<AudioSource>(tank);
drive.sound = new AudioClip { name = "tank loop" };
drive.smokeL = Obj("smoke L");
drive.smokeR = Obj("smoke R");
Add<ParticleEmitter>(drive.smokeL);
Add<ParticleEmitter>(drive.smokeR);
drive.explosion = Effect("tank explosion");
GameObject turret = Obj("TankTurret", "Untagged", 0, 1, 0);
turret.transform.parent = tank.transform;
Obj("TurretParticlePos", "Untagged", 0, 1, 2).transform.parent = turret.transform;
var cannon = Add<TurretPosition>(turret);
Add<AudioSource>(turret);
cannon.guiSkin = skin;
cannon.Shot = new AudioClip { name = "shot" };
cannon.tankCannonParticle = Effect("muzzle flash").transform;
// The shell carries a Rigidbody, so Engine.Step moves any copy of it that is in the scene by its
// velocity every frame.
GameObject shellPrefab = Effect("Shell");
shellPrefab.tag = "playertankbullet";
Add<Rigidbody>(shellPrefab);
Add<CannonBullet>(shellPrefab).bulletspeed = 20;
cannon.bullet = shellPrefab.transform;

GameObject movePad = Obj("move pad");
Add<AudioSource>(movePad);
var pad = Add<Joystickforturret>(movePad);
pad.touchPad = true;
((GUITexture)movePad.GetComponent(typeof(GUITexture))).texture = bar;
drive.moveTouchPad = pad;
GameObject rotateStick = Obj("rotate joystick");
Add<AudioSource>(rotateStick);
var stick = Add<Joystickforturret>(rotateStick);
((GUITexture)rotateStick.GetComponent(typeof(GUITexture))).pixelInset = new Rect(900, 400, 120, 120);
var turretMove = Add<TurretMove>(rotateStick);
turretMove.playerTurret = turret;
turretMove.rotateJoystick = stick;

// The HUD.
GameObject hud = Obj("HUD");
var health = Add<HealthBarScript1>(hud);
health.clockBG = health.clockFG = bar;
var fuel = Add<FuelBarScript>(hud);
fuel.clockBG = fuel.clockFG = bar;
fuel.scriptObject = drive;
Add<TurretPosition1>(hud).guiSkin = skin;
var dialog = Add<pauseDialog>(hud);
dialog.AdPanel = Obj("ad panel");
dialog.failDialog = Obj("fail dialog");
dialog.joyStickObject = rotateStick;
dialog.fireButtonN = Obj("fire button");
dialog.healthbgTexture = dialog.healthbarTexture = bar;
dialog.ScoreTexture = bar;
dialog.myStyle = new GUIStyle();
GameObject pauseButton = Obj("pause button");
Add<pausebuttons>(pauseButton).code = 1;
dialog.pauseButton = pauseButton;
var layers = Add<activeGuiLayers>(hud);
layers.pausebutton = pauseButton;
layers.pausedialog = Obj("pause dialog");
layers.quitbox = Obj("quit box");
GameObject resumeButton = Obj("resume button");
resumeButton.transform.parent = layers.pausedialog.transform;
Add<pausebuttons>(resumeButton).code = 11;
// The three panels start hidden, and Engine.Step skips scripts on objects that are not active in
// the hierarchy.
layers.pausedialog.active = layers.quitbox.active = dialog.failDialog.active = false;

// The enemy tank, an enemy shell, an ammo pickup and an oil drum.
GameObject enemy = Obj("enemy tank", "Enemy", 40, 0, 10);
var enemyHit = Add<destroyenemytank>(enemy);
enemyHit.smallExplosion = Effect("small explosion").transform;
enemyHit.dieEffectsPrefab = Effect("die effect").transform;
GameObject enemyShell = Effect("enemy shell");
var enemyShot = Add<EnemyBulletCollision>(enemyShell);
enemyShot.smallExplosion = enemyHit.smallExplosion;
enemyShot.smallExplosion1 = Effect("big explosion");
GameObject ammo = Obj("ammo", "AmmoPickup", 0, 0, 15), oil = Obj("oil drum", "OilDrum", 0, 0, 20);
Add<BoxCollider>(ammo);
Add<BoxCollider>(oil);

// One frame with no input runs Awake and then Start on every active script before any touch
// arrives.
Engine.Step();

// 1. Drag the move pad straight up, a full swing, for 2 s.
Hold(new Vector2(400, 150));
Engine.Step();
// At timeScale 1 a frame lasts 1/60 s, so 120 frames held 180 pixels above the first touch make
// the 2 s.
Hold(new Vector2(400, 330));
Engine.Step(120);
Console.WriteLine($"1. move pad forward 2 s: Player Tank at {tank.transform.position}, fuel {FirstPersonControl.maxFuel:F2}");

// 2. Drag the rotate joystick fully right for 1.25 s.
Hold(new Vector2(984, 460));
Engine.Step();
// The finger is held 116 pixels right of where it went down for 75 frames, which is 1.25 s; Hold()
// then lifts it for one frame.
Hold(new Vector2(1100, 460));
Engine.Step(75);
Hold();
Engine.Step();
Vector3 aim = turret.transform.forward;
// Atan2 of x over z measures from +z toward +x, so a turret facing (1, 0, 0) reads 90 deg and one
// facing +z reads 0.
Console.WriteLine($"2. rotate joystick right: turret heading {Math.Atan2(aim.x, aim.z) * 180 / Math.PI:F1} deg");

// 3. Touch the fire button for one frame.
int ammoBefore = GameControllerScript.cannonRocket;
Hold(new Vector2(1187, 150));
Engine.Step();
Hold();
// The clone is looked up after the firing frame and before the frame that first moves it.
GameObject shell = GameObject.Find("Shell(Clone)");
Engine.Step();
// The Rigidbody here has no gravity or contacts, so any change between these two samples, taken
// ten frames apart, comes from the game's scripts.
Vector3 v1 = shell.rigidbody.velocity;
Engine.Step(10);
Vector3 v2 = shell.rigidbody.velocity;
Console.WriteLine($"3. fire: shell spawned {shell != null}, ammo {ammoBefore} -> {GameControllerScript.cannonRocket} (ammo label \"{Engine.gui.First(d => d.text != null && !d.text.Contains('/')).text}\"), shell velocity {v1} -> {v2}");

// 4. The host delivers the collision when the shell reaches the enemy tank.
while (Vector3.Distance(shell.transform.position, enemy.transform.position) > 3)
    Engine.Step();
enemy.SendMessage("OnCollisionEnter", new Collision(shell));
// Twenty more frames give timed invokes and removals that fall due within the next third of a
// second the chance to run.
Engine.Step(20);
Console.WriteLine($"4. shell hits enemy tank: enemy gone {enemy == null}, shell gone {shell == null}, HUD label \"{Engine.gui.First(d => d.text != null && d.text.Contains("/ 40")).text}\"");

// 5. Drive into the ammo pickup, then the oil drum; the host delivers the triggers.
float fuelBefore = FirstPersonControl.maxFuel;
ammoBefore = GameControllerScript.cannonRocket;
foreach (GameObject pickup in new[] { ammo, oil })
{
    // Each pickup restarts the forward drag: a fresh touch at (400, 150), then the held swing.
    Hold(new Vector2(400, 150));
    Engine.Step();
    Hold(new Vector2(400, 330));
    // The ammo at z 15 lies before the oil drum at z 20, so driving forward reaches them in list
    // order; each trigger is sent once the tank is within 1.5 units.
    while (Vector3.Distance(tank.transform.position, pickup.transform.position) > 1.5f)
        Engine.Step();
    tank.SendMessage("OnTriggerEnter", pickup.collider);
}
// Fuel is read before the finger lifts and the extra frame runs.
float fuelAfter = FirstPersonControl.maxFuel;
Hold();
Engine.Step();
Console.WriteLine($"5. pickups: ammo {ammoBefore} -> {GameControllerScript.cannonRocket}, fuel {fuelBefore:F2} -> {fuelAfter:F2}, pickups gone {ammo == null && oil == null}");

// 6. Press the pause button, then resume.
pauseButton.SendMessage("OnMouseDown");
Engine.Step();
string paused = $"timeScale {Time.timeScale}, ad panel shown {dialog.AdPanel.active}, joystick shown {rotateStick.active}, pause dialog shown {layers.pausedialog.active}";
// Code 11 clears isPause and sets activeVar to 11.
resumeButton.SendMessage("OnMouseDown");
Engine.Step();
Console.WriteLine($"6. pause: {paused}; resume: timeScale {Time.timeScale}, joystick shown {rotateStick.active}");

// 7. Five enemy shells hit the player.
string healths = "";
for (int i = 0; i < 5; i++)
{
    // Each copy of the enemy shell starts at the enemy's position and gets one frame for Awake and
    // Start before the host delivers its hit on the tank.
    var hit = (GameObject)UnityEngine.Object.Instantiate(enemyShell, enemy.transform.position, Quaternion.Euler(0, 0, 0));
    Engine.Step();
    hit.SendMessage("OnCollisionEnter", new Collision(tank));
    Engine.Step();
    // Health is read after the frame that follows each hit.
    healths += (i > 0 ? ", " : "") + dialog.healthValue;
}
Console.WriteLine($"7. enemy shells: health {healths}; fail dialog shown {dialog.failDialog.active}, Player Tank gone {GameObject.Find("Player Tank") == null}");
