/*
 * Stores the quest-tutorial flag as a PlayerPrefs int, 1 or 0. An unset key reads as false.
 */
using UnityEngine;

public static class UserPrefs {
    public static bool QuestTutorial {
        get { return PlayerPrefs.GetInt("QuestTutorial") == 1; }
        set { PlayerPrefs.SetInt("QuestTutorial", value ? 1 : 0); }
    }

    public static void Save() {
        PlayerPrefs.Save();
    }
}
