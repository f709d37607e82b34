using UnityEngine;
using Xunit;

public class SoundTests : SceneTest
{
    [Fact]
    public void MakeSoundPlaysTheButtonClip()
    {
        GameObject button = Obj("sound button");
        var sound = Add<soundeffectsjava>(button);
        sound.soundbtnc = new AudioClip();
        button.SendMessage("MakeSound");
        Assert.Equal(new[] { sound.soundbtnc }, Engine.played);
    }
}
