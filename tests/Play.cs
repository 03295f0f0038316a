using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// <summary>
    /// Saved preferences start empty, in a folder of this test's own.
    /// </summary>
    public static void NewMachine()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("soma").FullName;
    }

    public static T Get<T>(string name) where T : class
    {
        return Player.Find(name).GetComponent<T>();
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Player.Do(line);
        }
    }
}
