/*
 * Checks the HUD scripts by stepping frames and reading Engine.gui, the rects, textures and texts
 * drawn that frame. The tests also follow what the buttons change: dialogs, Time.timeScale,
 * AudioListener.volume and PlayerPrefs. Rect sizes scale with the 1280 x 720 screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
    [Fact]
    public void PauseResumeAndSoundButtons()
    {
        pauseDialog dialog = Dialog();
        activeGuiLayers layers = Layers();
        Engine.Step();
        // Button 1 pauses and shows the ad panel with time frozen, button 11 resumes, and button 0
        // mutes all audio.
        Press(1);
        Assert.True(layers.pausedialog.active);
        Assert.True(dialog.AdPanel.active);
        Assert.Equal(0f, Time.timeScale);
        Press(11);
        Assert.False(layers.pausedialog.active);
        Assert.False(dialog.AdPanel.active);
        Assert.Equal(1f, Time.timeScale);
        Press(0);
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void DrivingMovesTheTankAndLowersTheFuelBar()
    {
        FirstPersonControl drive = Tank();
        var bar = Add<FuelBarScript>(Obj("fuel bar"));
        bar.clockBG = bar.clockFG = Tex();
        Hold(At(300, 200));
        Engine.Step();
        // The full-tank width is taken after one frame. After 61 frames the tank has moved 2.5 on
        // z, fuel is 99.4, and the bar has shrunk to 0.994 of its full width.
        float full = Engine.gui[0].rect.width;
        Hold(At(300, 290));
        Engine.Step(61);
        Assert.Equal(2.5f, drive.transform.position.z, 3);
        Assert.Equal(99.4f, FirstPersonControl.maxFuel, 3);
        Assert.Equal(full * 0.994f, Engine.gui[0].rect.width, 3);
    }

    [Fact]
    public void HealthBarsFollowMaxHealthAndHideWhenPausedOrInDroneView()
    {
        var small = Add<HealthBarScript1>(Obj("health bar 1"));
        small.clockBG = Tex();
        small.clockFG = Tex();
        var big = Add<HealthBarScript>(Obj("health bar"));
        big.clockBG = big.clockFG = big.HealthFillTexture = Tex();
        big.cash = Add<GUIText>(Obj("cash"));
        GameControllerScript.maxHealth = 60;
        GameControllerScript.isHealthFall = true;
        Engine.Step();
        Assert.Same(small.clockBG, Engine.gui[0].texture);
        // With maxHealth 60, the small bar's fill is 0.6 * 426 / 1.23 = 207.8 px. The big bar's
        // marker sits at 1280 * 0.189 + 0.6 * 720 / 2.2 = 438.3 px.
        Assert.Equal(0.6f * 426 / 1.23f, Engine.gui[1].rect.width, 2);
        Assert.Equal(1280 * 0.189f + 0.6f * 720 / 2.2f, Engine.gui[4].rect.x, 2);
        Assert.Equal(720 * 0.43f, big.cash.pixelOffset.y, 2);
        // Drone view and pause each leave nothing drawn.
        GunScript.isDroneActive = true;
        Engine.Step();
        Assert.Empty(Engine.gui);
        GunScript.isDroneActive = false;
        GameControllerScript.isPause = true;
        Engine.Step();
        Assert.Empty(Engine.gui);
    }

    [Fact]
    public void DialogShowsHealthAndKillsAndTheFailDialogAtZeroHealth()
    {
        pauseDialog dialog = Dialog();
        EnemyBulletCollision.isPlayerDestroyed = true;
        // The dialog clears isPlayerDestroyed on its first frame.
        Engine.Step();
        Assert.False(EnemyBulletCollision.isPlayerDestroyed);
        GameControllerScript.maxHealth = 50;
        GameControllerScript.enemyhitbyplayer = 3;
        Engine.Step();
        // The health bar gets 1280 * 0.00218 px per point, so 50 health gives 139.52 px; kills
        // show as '3/ 40'.
        Assert.Equal(1280 * 0.00218f * 50, Engine.gui[1].rect.width, 2);
        Assert.Equal("3/ 40", Engine.gui[2].text);
        Assert.False(dialog.failDialog.active);
        GameControllerScript.maxHealth = 0;
        // At zero health the fail dialog opens, the control buttons hide, time stops and no HUD is
        // drawn.
        Engine.Step();
        Assert.True(dialog.failDialog.active);
        Assert.False(dialog.pauseButton.active || dialog.joyStickObject.active || dialog.fireButtonN.active);
        Assert.Equal(0f, Time.timeScale);
        Assert.Empty(Engine.gui);
    }

    [Fact]
    public void EscapeOpensTheQuitBoxAndFreezesTimeAndCode2ClosesIt()
    {
        activeGuiLayers layers = Layers();
        Engine.Step();
        // The zoom preference reads 'true' normally and 'false' while the quit box is open. Button
        // 2 closes the box and sets the preference back.
        Assert.Equal("true", PlayerPrefs.GetString("zoom"));
        Engine.pressedKeys.Add(KeyCode.Escape);
        Engine.Step();
        Assert.True(layers.quitbox.active);
        Assert.False(layers.pausebutton.active);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("false", PlayerPrefs.GetString("zoom"));
        Press(2);
        Assert.False(layers.quitbox.active);
        Assert.True(layers.pausebutton.active);
        Assert.Equal("true", PlayerPrefs.GetString("zoom"));
    }

    [Fact]
    public void HudBitsPlaceTheirTexturesAndGunScriptClearsDroneState()
    {
        GameObject score = Obj("score");
        Add<GUIText>(score);
        Add<ScoreDisplay>(score);
        GameObject texture = Obj("texture", "Untagged", 0.5f, 0.5f, 3);
        Add<GUITexture>(texture);
        Add<newguitexture>(texture);
        Add<tankinside>(Obj("tank inside"));
        GunScript.isDroneActive = GunScript.isDroneView = true;
        Add<GunScript>(Obj("gun"));
        Engine.Step();
        // The score offsets are fixed pixels. The texture keeps its x and y but is moved to z =
        // 100, and tankinside draws only the coins texture at 128 x 216 px.
        Assert.Equal(-635f, score.guiText.pixelOffset.x);
        Assert.Equal(225f, score.guiText.pixelOffset.y, 3);
        Assert.Equal(new Vector3(0.5f, 0.5f, 100), texture.transform.position);
        Engine.Drawn coins = Engine.gui.Single();
        Assert.Equal("coins", coins.texture.name);
        Assert.Equal(128f, coins.rect.width, 3);
        Assert.Equal(216f, coins.rect.height, 3);
        // GunScript resets both drone flags on its first frame.
        Assert.False(GunScript.isDroneActive || GunScript.isDroneView);
    }
}
