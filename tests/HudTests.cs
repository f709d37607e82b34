using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
    [Fact]
    public void PauseResumeAndSoundButtons()
    {
        pauseDialog dialog = Dialog();
        activeGuiLayers layers = Layers(dialog);
        Engine.Step();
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
    public void DrivingLowersTheFuelBar()
    {
        FirstPersonControl drive = Tank();
        var bar = Add<FuelBarScript>(Obj("fuel bar"));
        bar.clockBG = bar.clockFG = new Texture2D(8, 8);
        Hold(At(300, 200));
        Engine.Step();
        float full = Engine.gui[0].rect.width;
        Hold(At(300, 290));
        Engine.Step(61);
        Assert.Equal(99.4f, FirstPersonControl.maxFuel, 3);
        Assert.Equal(full * 0.994f, Engine.gui[0].rect.width, 3);
    }
}
