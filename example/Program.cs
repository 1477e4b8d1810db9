// Does the engine's part and no more: loads the menu scene, then opens the quest screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
    /// <summary>
    /// Parses each quest string as kind|detail|prize|number, so "kill|Kill wolves|20|5" becomes a
    /// KillSameTypeQuest with Prize 20 and killNumberOfObject 5. Both numbers are parsed before the
    /// kind is checked, so an unknown kind still needs two valid ints and is then dropped. Fewer
    /// than four parts throws IndexOutOfRangeException, and text that is not a number throws
    /// FormatException.
    /// </summary>
    public static QuestStats LoadScene(string[] quests) {
        // FindWithTag returns the first match in creation order, so objects left from an earlier
        // load would shadow this load's LevelManager.
        GameObject.scene.Clear();
        QuestManager manager = QuestManager.Instance;
        // The singleton outlives each call, so its lists must be emptied or the quests would pile
        // up.
        manager.TaskObj.Clear();
        manager.KillObjects.Clear();
        manager.EatObj.Clear();
        foreach (string quest in quests) {
            string[] part = quest.Split('|');
            int prize = int.Parse(part[2]), number = int.Parse(part[3]);
            if (part[0] == "task") {
                manager.TaskObj.Add(new QuestManager.Task { Detail = part[1], Prize = prize, Number = number });
            } else if (part[0] == "kill") {
                manager.KillObjects.Add(new QuestManager.KillSameTypeQuest {
                    Detail = part[1], Prize = prize, killNumberOfObject = number
                });
            } else if (part[0] == "eat") {
                manager.EatObj.Add(new QuestManager.EatType { Detail = part[1], Prize = prize, EatNumber = number });
            }
        }

        // The tag is what Main and the tests use to find this object again.
        LevelManager levelManager = new GameObject("LevelManager") { tag = "LevelManager" }.AddComponent<LevelManager>();
        levelManager.MenuTutorial = new GameObject("MenuTutorial");
        levelManager.MenuTutorial.SetActive(false);

        // The child order of this template fixes the order in which Card prints a card: number,
        // description, prize, then number.
        GameObject mission = new GameObject("Mission");
        mission.SetActive(false);
        mission.AddComponent<Image>();
        AddChild(mission, "MissionNumber").AddComponent<Text>();
        AddChild(mission, "Discription").AddComponent<Text>();
        GameObject data = AddChild(mission, "Data");
        AddChild(data, "Prize").AddComponent<Text>();
        AddChild(data, "Number").AddComponent<Text>();

        GameObject screen = new GameObject("QuestScreen");
        // The screen stays inactive while QuestStats is added, so Awake and OnEnable run only when
        // it is activated, after its fields are set.
        screen.SetActive(false);
        QuestStats stats = screen.AddComponent<QuestStats>();
        stats.Mission = mission;
        // Each card shown ends up as a child of this Content object, and Card reads them from
        // there.
        stats.ParentObject = new GameObject("Content").transform;
        stats.AllMissions = new List<GameObject>();
        return stats;
    }

    private static GameObject AddChild(GameObject parent, string name) {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    public static void Main(string[] args) {
        QuestStats stats = LoadScene(args);
        stats.gameObject.SetActive(true);
        GameObject tutorial = GameObject.FindWithTag("LevelManager").GetComponent<LevelManager>().MenuTutorial;
        Console.WriteLine("Tutorial shown: " + tutorial.activeSelf);
        foreach (Transform card in stats.ParentObject.children) {
            Console.WriteLine(Card(card));
        }
    }

    /// <summary>
    /// Collects the card's own Text components first, then each child's depth-first, and joins them
    /// with " | ".
    /// </summary>
    public static string Card(Transform card) {
        return string.Join(" | ", card.GetComponentsInChildren<Text>().Select(t => t.text));
    }
}
