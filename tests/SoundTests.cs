/*
 * Checks the looping tank sounds, the sound preference toggles and the button click sound by
 * stepping frames and reading Engine.played, AudioSource volumes and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest
{
    [Fact]
    public void MenuTankSoundRepeatsEvery15sWhileSoundIsOn()
    {
        GameObject tank = Obj("menu tank");
        Add<AudioSource>(tank);
        Add<playertanksoundmenu>(tank).playertanksound = new AudioClip();
        // Two plays fit into 15.5 seconds with a 15 second repeat; the 30 extra frames carry the
        // run past the second play.
        Engine.Step(60 * 15 + 30);
        Assert.Equal(2, Engine.played.Count);
        Assert.Equal(1f, tank.audio.volume);
        pausebuttons.GameSound = false;
        // With GameSound off, another full period must add no play and must leave the volume at 0.
        Engine.Step(60 * 15);
        Assert.Equal(2, Engine.played.Count);
        Assert.Equal(0f, tank.audio.volume);
    }

    [Fact]
    public void PlayerTankSoundRepeatsEvery10sButNotWhilePaused()
    {
        GameObject tank = Obj("Player Tank");
        Add<AudioSource>(tank);
        Add<playertanksound>(tank).TankClip = new AudioClip();
        Engine.Step(60 * 10 + 30);
        Assert.Equal(2, Engine.played.Count);
        // The in-game tank plays at 0.1 volume, and pausing then holds back the next 10 second
        // repeat.
        Assert.Equal(0.1f, tank.audio.volume);
        GameControllerScript.isPause = true;
        Engine.Step(60 * 10);
        Assert.Equal(2, Engine.played.Count);
    }

    [Fact]
    public void SoundTogglesStoreTheirPrefAndTheMusicIconFollowsIt()
    {
        Add<stogle>(Obj("sound off"));
        Engine.Step();
        Assert.Equal("soff", PlayerPrefs.GetString("s"));
        Add<stogleon>(Obj("sound on"));
        var music = Add<BackgroundSound>(Obj("music"));
        music.musicOff = Obj("music off icon");
        Engine.Step();
        Assert.Equal("son", PlayerPrefs.GetString("s"));
        // While "Music On" is not stored, the music-off icon shows; storing "True" hides it on the
        // next frame.
        Assert.True(music.musicOff.active);
        PlayerPrefs.SetString("Music On", "True");
        Engine.Step();
        Assert.False(music.musicOff.active);
    }

    [Fact]
    public void MakeSoundPlaysTheButtonClip()
    {
        GameObject button = Obj("sound button");
        var sound = Add<soundeffectsjava>(button);
        sound.soundbtnc = new AudioClip();
        // SendMessage runs MakeSound at once, so the clip is recorded without stepping a frame.
        button.SendMessage("MakeSound");
        Assert.Equal(new[] { sound.soundbtnc }, Engine.played);
    }
}
