/*
 * A singleton holding the three quest lists that LoadScene fills from text. Each list has its own
 * entry class with detail text, a prize and a count.
 */
using System;
using System.Collections.Generic;

public class QuestManager : SingletonForScripts<QuestManager> {
    public List<Task> TaskObj = new List<Task>();
    public List<KillSameTypeQuest> KillObjects = new List<KillSameTypeQuest>();
    public List<EatType> EatObj = new List<EatType>();

    /// <summary>
    /// Serializable lets Unity serialize these nested entries in the lists.
    /// </summary>
    [Serializable]
    public class Task {
        public string Detail;
        public int Prize;
        public int Number;
    }

    [Serializable]
    public class KillSameTypeQuest {
        public string Detail;
        public int Prize;
        /// <summary>
        /// The count field is named differently in each entry class, so code that reads it must go
        /// case by case.
        /// </summary>
        public int killNumberOfObject;
    }

    [Serializable]
    public class EatType {
        public string Detail;
        public int Prize;
        public int EatNumber;
    }
}
