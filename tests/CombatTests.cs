/*
 * Drives the combat scripts through small hand-built scenes. Helper methods place named objects
 * and attach the script under test with its prefabs and clips. Each test then holds a touch or
 * key, advances Engine.Step frame by frame and checks three things: static game counters such as
 * GameControllerScript.cannonRocket and maxHealth, the objects Instantiate names with '(Clone)',
 * and Engine.played. Destroy only takes effect at the end of a frame, so every removal check comes
 * after at least one step. The asserts expect each test to start with 10 shells and 100 health.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : SceneTest
{
    /// <summary>
    /// Screen point of the fire button on the 1280 x 720 screen the tests' numbers assume;
    /// Hold(At(...)) presses it.
    /// </summary>
    static readonly Vector2 fireButton = new Vector2(1187, 150);
    /// <summary>
    /// One clip shared by every shell that Shell&lt;T&gt; builds, so comparing Engine.played with
    /// it counts the explosion sounds.
    /// </summary>
    readonly AudioClip boom = new AudioClip();

    /// <summary>
    /// Builds the player's turret with TurretPosition and an AudioSource, plus a separate object
    /// named TurretParticlePos. The 'shell' and 'flash' prefabs set here come back in the scene as
    /// 'shell(Clone)' and 'flash(Clone)'.
    /// </summary>
    static TurretPosition Cannon()
    {
        GameObject turret = Obj("turret", "Untagged", 0, 1, 0);
        Obj("TurretParticlePos", "Untagged", 0, 1, 2);
        var cannon = Add<TurretPosition>(turret);
        Add<AudioSource>(turret);
        cannon.guiSkin = Skin();
        cannon.Shot = new AudioClip();
        cannon.bullet = Prefab("shell").transform;
        cannon.tankCannonParticle = Prefab("flash").transform;
        return cannon;
    }

    /// <summary>
    /// dynamic lets one body fill fields that the collision scripts share by name only; a T that
    /// lacks any of them fails at run time with a binder exception. The shell stands at (5, 0, 5),
    /// the position the ground-hit test expects the explosion to take.
    /// </summary>
    GameObject Shell<T>() where T : Component
    {
        GameObject shell = Obj("shell", "Untagged", 5, 0, 5);
        dynamic shot = Add<T>(shell);
        shot.smallExplosion = Prefab("explosion").transform;
        shot.smallExplosion1 = Prefab("wreck");
        shot.dieEffectsPrefab = Prefab("die effect").transform;
        shot.explosionSound = boom;
        return shell;
    }

    /// <summary>
    /// An Enemy-tagged tank 20 units out on z carrying destroyenemytank, with the explosion and
    /// die-effect prefabs whose clones the hit tests look for.
    /// </summary>
    static GameObject EnemyTank()
    {
        GameObject tank = Obj("enemy", "Enemy", 0, 0, 20);
        var hit = Add<destroyenemytank>(tank);
        hit.smallExplosion = Prefab("explosion").transform;
        hit.dieEffectsPrefab = Prefab("die effect").transform;
        return tank;
    }

    /// <summary>
    /// Places the player at (playerX, 30, 100) and a launcher with a child named Rocket, whose
    /// clones appear as 'Rocket(Clone)'. model is the launcher's own transform, so the attack clip
    /// plays on the launcher's Animation.
    /// </summary>
    static LauncherEnemy Launcher(float playerX)
    {
        Obj("Player Tank", "Player", playerX, 30, 100);
        GameObject launcher = Obj("Launcher_enemy");
        Obj("Rocket").transform.parent = launcher.transform;
        var enemy = Add<LauncherEnemy>(launcher);
        Add<Rigidbody>(launcher);
        Add<Animation>(launcher);
        enemy.model = launcher.transform;
        enemy.attackAnim = new AnimationClip { name = "attack" };
        enemy.rocketPostion = Obj("rocket position", "Untagged", 0, 2, 0);
        return enemy;
    }

    [Fact]
    public void FireButtonFiresOneShellPerFireRate()
    {
        TurretPosition cannon = Cannon();
        Hold(At(fireButton.x, fireButton.y));
        Engine.Step(2);
        Assert.Equal(9, GameControllerScript.cannonRocket);
        Assert.NotNull(GameObject.Find("shell(Clone)"));
        Assert.NotNull(GameObject.Find("flash(Clone)"));
        Assert.Equal(new[] { cannon.Shot }, Engine.played);
        // The button stays held. No second shell comes within 102 frames and the flash is gone,
        // but by frame 132 a shell has been used, so the fire interval falls between those two
        // counts.
        Engine.Step(100);
        Assert.Equal(9, GameControllerScript.cannonRocket);
        Assert.Null(GameObject.Find("flash(Clone)"));
        Engine.Step(30);
        Assert.Equal(8, GameControllerScript.cannonRocket);
    }

    [Fact]
    public void NoShellWithoutAmmoAndNoShotSoundWithSoundOff()
    {
        Cannon();
        // With zero shells and sound off, the counter must not go below zero, no shell is cloned
        // and Engine.played stays empty.
        GameControllerScript.cannonRocket = 0;
        pausebuttons.GameSound = false;
        Hold(At(fireButton.x, fireButton.y));
        Engine.Step(3);
        Assert.Equal(0, GameControllerScript.cannonRocket);
        Assert.Null(GameObject.Find("shell(Clone)"));
        Assert.Empty(Engine.played);
    }

    [Fact]
    public void EditorFiresWithLeftControlAndNotWithTouches()
    {
        // In the editor a touch on the fire button does nothing; only a held LeftControl fires.
        Application.platform = RuntimePlatform.WindowsEditor;
        Cannon();
        Hold(At(fireButton.x, fireButton.y));
        Engine.Step(3);
        Assert.Equal(10, GameControllerScript.cannonRocket);
        Engine.heldKeys.Add(KeyCode.LeftControl);
        Engine.Step();
        Assert.Equal(9, GameControllerScript.cannonRocket);
    }

    [Fact]
    public void FireButtonShowsPressedAndTheAmmoLabel()
    {
        Add<TurretPosition1>(Obj("hud")).guiSkin = Skin();
        Engine.Step();
        Assert.Equal("fire 1", Engine.gui[0].texture.name);
        // Sizes come from the 720 px screen height: 0.216 gives 155.52 px while idle, and pressing
        // grows the button to 0.236, or 169.92 px.
        Assert.Equal(720 * 0.216f, Engine.gui[0].rect.width, 2);
        Assert.Equal("10", Engine.gui[1].text);
        Hold(At(fireButton.x, fireButton.y));
        Engine.Step();
        Assert.Equal(720 * 0.236f, Engine.gui[0].rect.width, 2);
    }

    [Fact]
    public void AutoShootFiresEveryFireRateAndShellsLastHalfASecond()
    {
        Obj("TurretParticlePos");
        // Nothing is held here, so TurretPositionAutoShoot fires on its own. A shell exists after
        // 2 frames and is gone by frame 42, about half a second at 60 frames per second. A new
        // shell is out by frame 132.
        var auto = Add<TurretPositionAutoShoot>(Obj("auto turret"));
        Add<AudioSource>(auto.gameObject);
        auto.guiSkin = Skin();
        auto.bullet = Prefab("shell").transform;
        auto.tankCannonParticle = Prefab("flash").transform;
        Engine.Step(2);
        Assert.NotNull(GameObject.Find("shell(Clone)"));
        Assert.Equal(9, GameControllerScript.cannonRocket);
        Engine.Step(40);
        Assert.Null(GameObject.Find("shell(Clone)"));
        Engine.Step(90);
        Assert.NotNull(GameObject.Find("shell(Clone)"));
    }

    [Fact]
    public void ShellIsPushedAlongItsForwardEachPhysicsStep()
    {
        GameObject shell = Obj("shell");
        // Euler(0, 90, 0) turns forward to +x, so the whole push should land on velocity.x and
        // none on z. Thirty frames at bulletspeed 60 are expected to reach 30 on x and carry the
        // shell past x = 7.
        shell.transform.rotation = Quaternion.Euler(0, 90, 0);
        Add<Rigidbody>(shell);
        Add<CannonBullet>(shell).bulletspeed = 60;
        Engine.Step(30);
        Assert.Equal(30f, shell.rigidbody.velocity.x, 3);
        Assert.Equal(0f, shell.rigidbody.velocity.z, 3);
        Assert.True(shell.transform.position.x > 7);
    }

    [Fact]
    public void PickupsRefillFuelAmmoAndHealthAndAreRemoved()
    {
        GameObject tank = Obj("Player Tank", "Player");
        Add<PlayerPickUp>(tank);
        // Starting values are set low so each refill shows: fuel goes from 35 to 100, health from
        // 20 to 100, and the ammo pickup takes shells from 10 to 20.
        FirstPersonControl.maxFuel = 35;
        GameControllerScript.maxHealth = 20;
        string[] tags = { "OilDrum", "AmmoPickup", "PowerPickup" };
        foreach (string tag in tags)
        {
            GameObject pickup = Obj(tag, tag);
            Add<BoxCollider>(pickup);
            // OnTriggerEnter is sent straight to the tank's scripts, so no physics is involved.
            // Removal of the pickups is checked only after a Step because Destroy waits for the
            // end of the frame.
            tank.SendMessage("OnTriggerEnter", pickup.collider);
        }
        Engine.Step();
        Assert.Equal(100f, FirstPersonControl.maxFuel);
        Assert.Equal(20, GameControllerScript.cannonRocket);
        Assert.Equal(100, GameControllerScript.maxHealth);
        Assert.All(tags, t => Assert.Empty(GameObject.FindGameObjectsWithTag(t)));
    }

    [Fact]
    public void FenceTurnsSolidAndOtherThingsStayAsTheyAre()
    {
        GameObject tank = Obj("Player Tank", "Player");
        Add<PlayerPickUp>(tank);
        // The 'Fench' tag is what the fence must carry. The hit turns the fence's trigger off so
        // it blocks, and leaves the rock untouched. Neither object is removed and the shell count
        // stays at 10.
        GameObject fence = Obj("fence", "Fench"), rock = Obj("rock", "Rock");
        Add<BoxCollider>(fence).isTrigger = true;
        Add<BoxCollider>(rock);
        tank.SendMessage("OnTriggerEnter", fence.collider);
        tank.SendMessage("OnTriggerEnter", rock.collider);
        Engine.Step();
        Assert.False(fence.collider.isTrigger);
        Assert.False(rock.collider.isTrigger);
        Assert.True(rock && fence);
        Assert.Equal(10, GameControllerScript.cannonRocket);
    }

    [Fact]
    public void PlayerShellDestroysTheEnemyTank()
    {
        GameObject tank = EnemyTank(), shell = Obj("shell", "playertankbullet");
        // One frame after the hit the shell is gone and the kill is counted, and the explosion and
        // die effect have been cloned. The tank itself is removed later, within 12 more frames.
        Hit(tank, shell);
        Engine.Step();
        Assert.Equal(1, GameControllerScript.enemyhitbyplayer);
        Assert.False(shell);
        Assert.True(tank);
        Assert.NotNull(GameObject.Find("explosion(Clone)"));
        Assert.NotNull(GameObject.Find("die effect(Clone)"));
        Engine.Step(12);
        Assert.False(tank);
    }

    [Fact]
    public void CannonCountsAsATankKillAndOtherTagsAreIgnored()
    {
        GameObject tank = EnemyTank();
        // A Rock-tagged hit is ignored for 15 frames. A playercannon hit removes the tank and
        // counts toward enemyhitbytanks, leaving enemyhitbyplayer at 0.
        Hit(tank, Obj("rock", "Rock"));
        Engine.Step(15);
        Assert.True(tank);
        Hit(tank, Obj("cannon", "playercannon"));
        Engine.Step(15);
        Assert.False(tank);
        Assert.Equal(1, GameControllerScript.enemyhitbytanks);
        Assert.Equal(0, GameControllerScript.enemyhitbyplayer);
    }

    [Fact]
    public void WavesComeInTurnAsEachIsCleared()
    {
        var waves = new GameObject[12];
        var tanks = new GameObject[12];
        // Twelve waves each hold one tank with a MeshCollider. Only wave 0 starts active, and an
        // inactive wave also hides its tank from the active-only scene searches.
        for (int i = 0; i < 12; i++)
        {
            waves[i] = Obj("wave " + i);
            tanks[i] = Obj("tank " + i);
            tanks[i].transform.parent = waves[i].transform;
            Add<MeshCollider>(tanks[i]);
            waves[i].active = i == 0;
        }
        var sequence = Add<TankSequence>(Obj("sequence"));
        sequence.tankArray = waves;
        // With these three flags the expected order is wave 0, then 1 and 5 together, then 2, 3, 4
        // and 6, then all of 7 to 11.
        sequence.tankActive = new[] { false, true, true };
        // Destroy only lands at the end of a frame, so the two steps give the removal one frame
        // and the sequence the next to react.
        void Clear(params int[] cleared)
        {
            foreach (int i in cleared)
                Object.Destroy(tanks[i]);
            Engine.Step(2);
        }
        Engine.Step();
        Assert.False(waves[1].active);
        Clear(0);
        Assert.True(waves[1].active && waves[5].active);
        Assert.False(waves[2].active);
        Clear(1, 5);
        Assert.True(waves[2].active && waves[3].active && waves[4].active && waves[6].active);
        Assert.False(waves[7].active);
        Clear(2, 3, 4, 6);
        Assert.All(waves.Skip(7), w => Assert.True(w.active));
    }

    [Fact]
    public void EachShellCostsThePlayer20AndTheFifthDestroysIt()
    {
        GameObject player = Obj("Player Tank", "Player");
        // Each round builds a new shell and steps once before the hit, so the shell's script has
        // run before the collision arrives. Health falls 20 per hit: the third hit leaves 100 - 60
        // = 40, and the fifth reaches 0 and removes the player.
        for (int hits = 1; hits <= 5; hits++)
        {
            GameObject shell = Shell<EnemyBulletCollision>();
            Engine.Step();
            Hit(shell, player);
            Engine.Step();
            Assert.Equal(100 - 20 * hits, GameControllerScript.maxHealth);
            Assert.False(shell);
            Assert.Equal(hits == 5, player == null);
        }
        // With the player gone, one more frame of a new shell is expected to raise
        // isPlayerDestroyed.
        Shell<EnemyBulletCollision>();
        Engine.Step();
        Assert.True(EnemyBulletCollision.isPlayerDestroyed);
    }

    [Fact]
    public void AFriendlyTankGoesOnTheSecondHit()
    {
        GameObject friend = Obj("friend1", "friend1");
        // A friend1 tank survives the first shell, which still explodes. The second shell removes
        // it and sets isfriend1destroyed.
        Hit(Shell<EnemyBulletCollision>(), friend);
        Engine.Step();
        Assert.True(friend);
        Assert.NotNull(GameObject.Find("explosion(Clone)"));
        Hit(Shell<EnemyBulletCollision>(), friend);
        Engine.Step();
        Assert.False(friend);
        Assert.True(EnemyBulletCollision.isfriend1destroyed);
    }

    [Fact]
    public void TowerHitsCostNothingButEndAPlayerAtZeroAndGroundHitsExplodeAtTheShell()
    {
        GameObject player = Obj("Player Tank", "Player"), tower = Obj("tower", "Tower");
        GameObject shell = Shell<EnemyBulletCollision>();
        // A tower hit takes no health and plays nothing. Only once maxHealth is 0 does a tower hit
        // remove the player, and that is the single boom in Engine.played.
        Hit(shell, tower);
        Engine.Step();
        Assert.Equal(100, GameControllerScript.maxHealth);
        Assert.True(player);
        Assert.False(shell);
        GameControllerScript.maxHealth = 0;
        Hit(Shell<EnemyBulletCollision>(), tower);
        Engine.Step();
        Assert.False(player);
        Assert.Equal(new[] { boom }, Engine.played);
        Hit(Shell<EnemyBulletCollision>(), Obj("ground", "terrain"));
        Engine.Step();
        // Earlier hits left other explosion clones, so Last picks the newest. It must stand at the
        // shell's (5, 0, 5), not at the ground object.
        Assert.Equal(new Vector3(5, 0, 5), GameObject.FindGameObjectsWithTag("Untagged").Last(g => g.name == "explosion(Clone)").transform.position);
    }

    [Fact]
    public void Level2ShellsDoNothingWhilePausedAndTheFifthHitPlaysTheDeathSound()
    {
        GameObject player = Obj("Player Tank", "Player");
        // While paused, a hit costs no health and the shell stays. That same shell takes the first
        // unpaused hit, and each later hit uses a new one.
        GameControllerScript.isPause = true;
        GameObject shell = Shell<EnemyBulletCollisionlevel2>();
        Engine.Step();
        Hit(shell, player);
        Engine.Step();
        Assert.Equal(100, GameControllerScript.maxHealth);
        Assert.True(shell);
        GameControllerScript.isPause = false;
        for (int hits = 1; hits <= 5; hits++)
        {
            Hit(shell, player);
            Engine.Step();
            shell = Shell<EnemyBulletCollisionlevel2>();
        }
        Engine.Step();
        Assert.True(EnemyBulletCollision.isPlayerDestroyed);
        Assert.Equal(0, GameControllerScript.maxHealth);
        Assert.False(player);
        // After five hits health is 0, the player is gone and isPlayerDestroyed is set, with the
        // boom played only once across all the hits.
        Assert.Equal(new[] { boom }, Engine.played);
    }

    [Fact]
    public void LauncherInRangeTurnsByYawOnlyAndFiresARocketEvery4s()
    {
        LauncherEnemy launcher = Launcher(100);
        Engine.Step(20);
        // With the launcher at the origin, the player is 100 along both x and z, so the yaw
        // atan2(100, 100) is 45 degrees. The player's 30 units of height must not tilt it, hence
        // forward.y of 0.
        Assert.Equal(45, Heading(launcher.transform), 3);
        Assert.Equal(0f, launcher.transform.forward.y, 5);
        GameObject rocket = GameObject.Find("Rocket(Clone)");
        Assert.True(rocket.rigidbody.velocity.z > 0);
        Assert.Equal(2, launcher.model.animation["attack"].layer);
        Assert.True(launcher.model.animation.isPlaying);
        // The first rocket is gone 120 frames later, and a new one appears by frame 270 (20 + 120
        // + 130). At 60 frames per second that is about 4.5 s, just past the 4 s interval.
        Engine.Step(60 * 2);
        Assert.False(rocket);
        Engine.Step(60 * 2 + 10);
        Assert.NotNull(GameObject.Find("Rocket(Clone)"));
    }

    [Fact]
    public void LauncherOutOfRangeHoldsFireAndStopsWhenThePlayerLeavesRange()
    {
        // At x = 300 the player is about 317.6 units away, against 144.6 at x = 100, so one
        // position is out of range and the other in. Out of range the attack clip's layer stays at
        // -1, while 2 is expected when in range.
        LauncherEnemy launcher = Launcher(300);
        Engine.Step(60);
        Assert.Equal(-1, launcher.model.animation["attack"].layer);
        Assert.Null(GameObject.Find("Rocket(Clone)"));
        Transform player = GameObject.Find("Player Tank").transform;
        player.position = new Vector3(100, 30, 100);
        Engine.Step(20);
        Assert.NotNull(GameObject.Find("Rocket(Clone)"));
        player.position = new Vector3(300, 30, 100);
        // After 270 frames out of range the last rocket has expired and no new one was fired.
        // Coming back fires within 20 frames rather than after a full 4 s wait.
        Engine.Step(60 * 4 + 30);
        Assert.Null(GameObject.Find("Rocket(Clone)"));
        player.position = new Vector3(100, 30, 100);
        Engine.Step(20);
        Assert.NotNull(GameObject.Find("Rocket(Clone)"));
    }
}
