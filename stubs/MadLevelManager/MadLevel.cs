// Stand-in for the MadLevelManager package: the current level is the active scene, and the level
// profile keeps its values in memory for the run.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public static string currentLevelName => SceneManager.GetActiveScene().name;
    }

    public static class MadLevelProfile
    {
        static readonly Dictionary<(string, string), bool> booleans = new Dictionary<(string, string), bool>();
        static readonly HashSet<string> completed = new HashSet<string>();

        public static void SetLevelBoolean(string levelName, string property, bool value) => booleans[(levelName, property)] = value;
        public static bool GetLevelBoolean(string levelName, string property) => booleans.TryGetValue((levelName, property), out var value) && value;

        public static void SetCompleted(string levelName, bool completed)
        {
            if (completed)
                MadLevelProfile.completed.Add(levelName);
            else
                MadLevelProfile.completed.Remove(levelName);
        }

        public static bool IsCompleted(string levelName) => completed.Contains(levelName);
    }
}
