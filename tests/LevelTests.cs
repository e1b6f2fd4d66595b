/*
 * Drives level scenes through text commands and checks the printed scene state: HUD text, car and
 * wheel readouts, needles, camera, coins, fuel, failure and pause dialogs, and terrain chunks.
 * Each test starts from the reset done by the Play constructor. Run then starts a scene, and later
 * Game.Do calls keep acting on that same running game, so their output reflects every earlier
 * command. PlayerPrefs set between runs are read when the next scene starts. Assertions match
 * substrings of the printed output.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void LevelStartsWithItsHud()
    {
        // This first run happens before any prefs are set, so level 1 uses its own background. The
        // prefs set after it take effect only in the next Run.
        Assert.Contains("levelBg image bgImage1", Run(1, "show"));
        PlayerPrefs.SetInt("LevelSelected", 2);
        PlayerPrefs.SetInt("TCoins", 40);
        PlayerPrefs.SetInt("Coins", 9);
        // Level 2 shows the saved total coins (40) but resets the per-run Coins to 0, even though
        // 9 was saved.
        var start = Run(2, "show");
        foreach (var part in new[] { "levelNo \"LEVEL-2\"", "mDistance \"0m\"", "totalDistance \"/2250m\"", "levelBg image bgImage2", "tCoins \"40\"", "Coins=0 ", "car1 at" })
            Assert.Contains(part, start);
    }

    [Fact]
    public void PedalsDriveTheWheelsNeedlesSoundAndCamera()
    {
        PlayerPrefs.SetString("allSound", "true");
        // allSound is set before the scene starts so the engine sound plays. With no pedal held,
        // the needle rests at 359 and the pitch stays at 0.19.
        var idle = Run(1, "frames 120", "show");
        Assert.Contains("rpmNeedle at (0, 0) turned 359", idle);
        Assert.Contains("Main Camera at (6, 1.75) turned 0 size 8", idle);
        Assert.Contains("EngineSound at (0, 0) turned 0 sound playing pitch 0.19", idle);
        // The camera tracks the car at an x offset of 6: the car at 0 gives a camera at 6, and the
        // car at 10.33 gives 16.33. While racing, the camera size grows from 8 to 8.31.
        var race = Game.Do("click onClickRace") + Game.Do("speed car1 20 0") + Game.Do("frames 30") + Game.Do("show");
        Assert.Contains("car1 at (10.33, 0) turned 0 velocity (20, 0) motor -5000 torque 100", race);
        Assert.Contains("animation NitroNeedle", race);
        Assert.Contains("rpmNeedle at (0, 0) turned 329", race);
        Assert.Contains("Main Camera at (16.33, 1.75) turned 0 size 8.31", race);
        Assert.Contains("pitch 1.19", race);
        // Releasing the pedal sets both wheels to motor 320 and torque 0.5. The needle and pitch
        // fall back, and the camera size returns to 8.
        var coast = Game.Do("click onLeaveRace") + Game.Do("speed car1 5 0") + Game.Do("frames 20") + Game.Do("show");
        Assert.Contains("motor 320 torque 0.5 motor 320 torque 0.5", coast);
        Assert.Contains("animation NitroReverse", coast);
        Assert.Contains("rpmNeedle at (0, 0) turned 358", coast);
        Assert.Contains("Main Camera at (18.42, 1.75) turned 0 size 8", coast);
        Assert.Contains("pitch 0.97", coast);
        // Braking changes only the second wheel entry, to motor 5000 and torque 100.
        Assert.Contains("motor 320 torque 0.5 motor 5000 torque 100", Game.Do("click onClickBrake") + Game.Do("show"));
    }

    [Fact]
    public void ReachingTheGoalWinsAndUnlocksTheNextLevel()
    {
        // The coin is collected before the car moves, so the clear adds exactly 25 to TCoins. One
        // ad is shown.
        var won = Run(1, "touch car1 coin25", "move car1 3000 0", "frames 1600", "show");
        Assert.Contains("LevelCleared1=cleared", won);
        Assert.Contains("TCoins=25", won);
        Assert.Contains("ads 1", won);
        Assert.Contains("distance \"1600m\"", won);
        Assert.Contains("coin \"25\"", won);
        // After the win, 6000 more frames passes the 7500 frames that empty the tank in
        // FuelRunsLowThenOut, yet no failure dialog appears. Pausing is also refused.
        Assert.DoesNotContain("dialogFailed", Game.Do("frames 6000") + Game.Do("show"));
        Assert.DoesNotContain("pauseDialog", Game.Do("click onClickPause") + Game.Do("show"));
        Assert.Contains("scene 2 Level2", Game.Do("click onClickNext"));
        Assert.Contains("scene 0 MainMenu", Game.Do("click onClickMenu"));
        // The prefs saved by the earlier run are still present, so level 2 is no longer shown as
        // locked.
        Assert.DoesNotContain("LOCKED", Run(6, "click onClickPrevious", "click onClickNext", "show"));
    }

    [Fact]
    public void CoinsCountOnceAndFlyOff()
    {
        PlayerPrefs.SetString("allSound", "true");
        // coin5 is touched by both car1 and frontTire but counts once. 5 + 500 = 505.
        var touched = Run(1, "touch car1 coin5", "touch frontTire coin5", "touch backtire coin500", "show");
        Assert.Contains("Coins=505", touched);
        Assert.Contains("coin5 at (20, 1.6) turned 0 sound playing pitch 1 last coinPickUp", touched);
        // After 30 frames the coin object is gone and the HUD shows 505.
        var later = Game.Do("frames 30") + Game.Do("show");
        Assert.DoesNotContain("coin5 at", later);
        Assert.Contains("mCoins \"505\"", later);
    }

    [Fact]
    public void FuelRunsLowThenOut()
    {
        // 6700 idle frames bring the fuel to 10 % with the low warning. 800 more (7500 in total)
        // empty it, which fails the level and stops time.
        var low = Run(1, "frames 6700", "show");
        Assert.Contains("fuelPerTxt \"10 %\"", low);
        Assert.Contains("fuelLow", low);
        var empty = Game.Do("frames 800") + Game.Do("show");
        Assert.Contains("dialogFailed", empty);
        Assert.Contains("ads 1", empty);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void FuelTankRefills()
    {
        // Picking up the tank refills the fuel to 100% and removes the tank.
        var full = Run(1, "frames 100", "touch car1 FuelTank", "show");
        Assert.Contains("fuelPerTxt \"100%\"", full);
        Assert.Contains("petrolSlider value 1000", full);
        Assert.DoesNotContain("FuelTank", full);
    }

    [Fact]
    public void RoofHitFailsAfterTwoSeconds()
    {
        // After a roof hit, the car is paused but the dialog does not appear by frame 100. It
        // appears by frame 130.
        var hit = Run(1, "hit CarTop car1", "frames 100", "show");
        Assert.Contains("CarTop at (0, 0) turned 0 sound playing", hit);
        Assert.Contains("Exhaust(Clone) at (-1, 0)", hit);
        Assert.Contains("paused True", hit);
        Assert.DoesNotContain("dialogFailed", hit);
        var failed = Game.Do("frames 30") + Game.Do("show");
        Assert.Contains("dialogFailed", failed);
        Assert.Contains("ads 1", failed);
        Assert.Contains("damaged True timeScale 0", failed);
        // Retrying clears the damaged flag and restores timeScale to 1.
        Assert.Contains("damaged False timeScale 1", Game.Do("click onRetry") + Game.Do("show"));
        Assert.Contains("scene 0 MainMenu", Run(1, "hit CarTop car1", "frames 130", "click gotoMainMenu"));
    }

    [Fact]
    public void PauseResumeReplayAndSound()
    {
        // Escape does not pause while the race pedal is held.
        var refused = Run(1, "click onClickRace", "key Escape", "show");
        Assert.DoesNotContain("pauseDialog", refused);
        // Toggling sound while paused leaves no allSound entry in the output. A second toggle
        // after resuming stores true.
        var paused = Run(1, "key Escape", "click onClickSound", "show");
        Assert.Contains("pauseDialog", paused);
        Assert.Contains("ads 1", paused);
        Assert.DoesNotContain("allSound", paused);
        Assert.Equal(0, Time.timeScale);
        var resumed = Game.Do("click onClickResume") + Game.Do("click onClickSound") + Game.Do("show");
        Assert.DoesNotContain("pauseDialog", resumed);
        Assert.Contains("soundButton image soundONsprite", resumed);
        Assert.Contains("allSound=true", resumed);
        Assert.Contains("scene 1 Level1", Run(1, "click onClickPause", "click onClickReplay"));
        Assert.Contains("scene 1 Level1", Game.Do("click onClickPlayAgain"));
        Assert.Contains("scene 0 MainMenu", Run(1, "click onClickPause", "click onClickMainMenu"));
    }

    [Fact]
    public void FlipEarnsHundredCoins()
    {
        // Rotating the car through these angles counts as a flip worth 100 coins.
        Assert.Contains("Coins=100", Run(1, "turn car1 310", "turn car1 40", "show"));
    }

    [Fact]
    public void RollingBackBringsTheHandle()
    {
        // Rolling backwards after 70 frames spawns the handle behind the car. Stopping and moving
        // forward 40 units removes it again.
        Assert.Contains("hadle(Clone) at (-24.01, 1.75)", Run(1, "frames 70", "speed car1 -0.5 0", "show"));
        Assert.DoesNotContain("hadle", Run(1, "frames 70", "speed car1 -0.5 0", "speed car1 0 0", "move car1 40 0", "show"));
    }

    [Fact]
    public void TerrainChunksComeAndGo()
    {
        // A chunk stays while the next one is cloned, and it is removed about 100 frames later.
        // Level 5 needs LevelSelected set before Run.
        var first = Run(1, "move car1 3000 0", "frames 360", "show");
        Assert.Contains("Level1_t1", first);
        Assert.Contains("Level1_t2(Clone)", first);
        Assert.DoesNotContain("Level1_t1", Game.Do("frames 100") + Game.Do("show"));
        PlayerPrefs.SetInt("LevelSelected", 5);
        var fifth = Run(5, "move car1 5000 0", "frames 1840", "show");
        Assert.Contains("Level5_t1", fifth);
        Assert.Contains("Level5_t2(Clone)", fifth);
        Assert.DoesNotContain("Level5_t1", Game.Do("frames 80") + Game.Do("show"));
        Assert.Contains("Level5_t3(Clone)", Game.Do("frames 1800") + Game.Do("show"));
        Assert.DoesNotContain("Level5_t2(Clone)", Game.Do("frames 100") + Game.Do("show"));
    }
}
