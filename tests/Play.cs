using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test as a fresh run of the host would: the scripts keep static state.</summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.saved.Clear();
        AdManager.shown = 0;
        Time.timeScale = 1;
        Engine.openedURL = null;
        Engine.quit = false;
        LevelController.isGamePaused = LevelController.levelComplete = false;
        CarMovement.gotFuel = CarTopCollider.isCarDamaged = false;
    }

    /// <summary>Starts the scene, types the commands, and returns what the last of them printed.</summary>
    protected static string Run(int scene, params string[] commands)
    {
        var said = Game.Start(scene);
        foreach (var command in commands) said = Game.Do(command);
        return said;
    }
}
