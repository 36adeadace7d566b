using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program afresh: engine time running, the game's static flags as at launch, the level loaded.
/// </summary>
public abstract class LevelTest
{
    protected LevelTest()
    {
        Time.timeScale = 1;
        Events.isPause = true;
        Random.InitState(1);
        Level.Load();
    }

    protected static string Run(params string[] commands)
    {
        string status = null;
        foreach (string command in commands)
            status = Program.Run(command);
        return status;
    }

    protected static T Player<T>() => Level.Player.GetComponent<T>();

    protected static GameObject Find(string name) => Resources.FindObjectsOfTypeAll(typeof(Transform)).Select(t => ((Transform)t).gameObject).First(g => g.name == name);

    protected static int Count(string name) => Resources.FindObjectsOfTypeAll(typeof(Transform)).Count(t => ((Transform)t).gameObject.name == name);
}
