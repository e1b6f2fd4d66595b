/*
 * Drives the menu scenes (main menu 0, level select 6, cube demo 9) through button and key
 * commands and checks the printed state. Saved prefs, the ad counter and the quit flag are reset
 * only by the Play constructor, so they carry over between Run calls within one test.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void PlayOpensLevelSelect()
    {
        Assert.Contains("scene 6 LevelSelect", Run(0, "click onClickButton PlayButton"));
    }

    [Fact]
    public void SoundButtonTogglesAllSound()
    {
        // The off setting saved by the first run is still shown when the second run starts.
        Assert.Contains("SoundButton image soundONImage", Run(0, "show"));
        var off = Game.Do("click onClickButton SoundButton") + Game.Do("show");
        Assert.Contains("SoundButton image soundOFFImage", off);
        Assert.Contains("allSound=false", off);
        var on = Run(0, "show");
        Assert.Contains("SoundButton image soundOFFImage", on);
        on = Game.Do("click onClickButton SoundButton") + Game.Do("show");
        Assert.Contains("SoundButton image soundONImage", on);
        Assert.Contains("allSound=true", on);
    }

    [Fact]
    public void StoreButtonsOpenTheirPageAndShowAnAd()
    {
        // Each store button shows an ad and plays the button sound. The second run reports 2 ads
        // because the counter persists from the first run.
        var more = Run(0, "click onClickButton MoreAppsButton", "show");
        Assert.Contains("ads 1 url https://play.google.com/store/search?q=Zenvivio", more);
        Assert.Contains("last btnSound", more);
        Assert.Contains("ads 2 url https://play.google.com/store/apps/details?id=com.zenvivio.hill.climb.mountain.speed.car.racing",
            Run(0, "click onClickButton RateUsButton", "show"));
    }

    [Fact]
    public void AboutShowsAnAdAndGoesBack()
    {
        Assert.Contains("scene 8 About", Run(0, "click onClickButton AboutButton"));
        Assert.Equal(1, AdManager.shown);
        Assert.Contains("scene 0 MainMenu", Game.Do("click onClickBack"));
    }

    [Fact]
    public void EscapeAsksBeforeQuitting()
    {
        // Escape opens a confirmation. No closes it, and Yes prints quit and sets Engine.quit.
        Assert.Contains("YesButton", Run(0, "key Escape", "show"));
        Assert.DoesNotContain("YesButton", Run(0, "key Escape", "click exitGame NoButton", "show"));
        Assert.Contains("quit", Run(0, "key Escape", "click exitGame YesButton"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LevelSelectShowsCoinsAndLocks()
    {
        // TCoins is read when level select opens.
        PlayerPrefs.SetInt("TCoins", 70);
        var start = Run(6, "show");
        Assert.Contains("coinText \"70\"", start);
        Assert.Contains("levelImage image image1 animation default", start);
        // Without LevelCleared1, level 2 is shown half transparent with a lock message.
        var locked = Run(6, "click onClickNext", "show");
        Assert.Contains("levelImage image image2 alpha 0.5", locked);
        Assert.Contains("lockedText \"LOCKED !\"", locked);
        Assert.Contains("levelDisc \"Complete level 1 to unlock\"", locked);
        var back = Run(6, "click onClickNext", "click onClickPrevious", "show");
        Assert.Contains("levelImage image image1 animation", back);
        Assert.Contains("lockedText \"\"", back);
    }

    [Fact]
    public void SelectLoadsOnlyAnUnlockedLevel()
    {
        // Selecting a locked level stays on level select. Once level 1 is cleared, selecting level
        // 2 loads it and saves 2 as LevelSelected.
        Assert.Contains("scene 6 LevelSelect", Run(6, "click onClickNext", "click onClickSelect", "show"));
        PlayerPrefs.SetString("LevelCleared1", "cleared");
        Assert.Contains("scene 2 Level2", Run(6, "click onClickNext", "click onClickSelect"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelSelected"));
    }

    [Fact]
    public void BackGoesToCarSelection()
    {
        Assert.Contains("scene 7 CarSelection", Run(6, "click onBacPress"));
    }

    [Fact]
    public void CubeBreaksIntoRemainsAndTheButtonComesBack()
    {
        // The button spawns a cube at (0, 3) on the next frame. Pressing Space swaps it for
        // remains at the same spot and brings the button back.
        Assert.Contains("gui [New Object]", Run(9, "show"));
        var cube = Run(9, "gui New Object", "frames 1", "show");
        Assert.Contains("Cube(Clone) at (0, 3)", cube);
        Assert.Contains("gui box Press Space!", cube);
        var remains = Run(9, "gui New Object", "key Space", "frames 1", "show");
        Assert.DoesNotContain("Cube(Clone)", remains);
        Assert.Contains("Remains(Clone) at (0, 3)", remains);
        Assert.Contains("gui [New Object]", remains);
    }
}
