/*
 * Fills a quest panel with one card per quest each time the component is enabled. OnEnable runs a
 * one-time menu tutorial, empties AllMissions, destroys the old cards under ParentObject, then
 * calls UpdateTast. UpdateTast clones the Mission template for every entry of QuestManager's
 * TaskObj, KillObjects and EatObj lists, in that order, and fills in each card's texts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class QuestStats : MonoBehaviour {
    public GameObject Mission;
    public Transform ParentObject;
    public List<GameObject> AllMissions;

    // Use this for initialization
    private void Start() {}

    private void OnEnable() {
        // The flag is set and saved before the tutorial is invoked, so it runs only on the first
        // enable ever, not on every later opening of the panel.
        if (!UserPrefs.QuestTutorial) {
            UserPrefs.QuestTutorial = true;
            UserPrefs.Save();
            GameObject.FindWithTag("LevelManager")// call main scripts for this object
                .GetComponent<LevelManager>().
                InvokeMenuTutorial();
        }

        // AllMissions still holds the previous cards, which the loop below destroys; clearing
        // first keeps it from mixing old and new cards.
        AllMissions.Clear();
        if (ParentObject.transform.childCount > 0) {
            // Cards are found by their Image component; Destroy takes effect at frame end, and the
            // new cards are parented only after this search, so they are never caught by it.
            foreach (Image child in ParentObject.GetComponentsInChildren<Image>()) {
                Destroy(child.gameObject);
            }
        }

        UpdateTast();
    }

    public void UpdateTast() {
        // One counter spans all three loops, so numbering continues across quest kinds: with two
        // tasks and one kill quest, the kill card is numbered 3.
        int number = 0;
        if (QuestManager.Instance.TaskObj.Count > 0) {
            foreach (QuestManager.Task quest in QuestManager.Instance.TaskObj) {
                GameObject newMission = Instantiate(Mission);
                newMission.SetActive(true);
                // The number rises with each card shown, past the 40 recorded in AllMissions.
                newMission.transform.FindChild("MissionNumber").GetComponent<Text>().text =
                    (++number).ToString();
                newMission.transform.FindChild("Discription").GetComponent<Text>().text = quest.Detail;
                newMission.transform.FindChild("Data").FindChild("Prize").GetComponent<Text>().text =
                    quest.Prize + " XP";
                newMission.transform.FindChild("Data").FindChild("Number").GetComponent<Text>().text =
                    quest.Number.ToString();
                if (AllMissions.Count < 40) {
                    AllMissions.Add(newMission);
                }
                // Parenting keeps the clone's world scale by default, so the local scale is reset
                // to 1 afterwards to match the panel.
                newMission.transform.SetParent(ParentObject);
                newMission.transform.localScale = new Vector3(1, 1, 1);
            }
        }

        if (QuestManager.Instance.KillObjects.Count > 0) {
            foreach (
                QuestManager.KillSameTypeQuest quest in
                    QuestManager.Instance.KillObjects) {
                GameObject newMission = Instantiate(Mission);
                newMission.SetActive(true);
                newMission.transform.FindChild("MissionNumber").GetComponent<Text>().text =
                    (++number).ToString();
                newMission.transform.FindChild("Discription").GetComponent<Text>().text = quest.Detail;
                newMission.transform.FindChild("Data").FindChild("Prize").GetComponent<Text>().text =
                    quest.Prize + " XP";
                // Kill quest cards show the kill count where task cards show Number.
                newMission.transform.FindChild("Data").FindChild("Number").GetComponent<Text>().text =
                    quest.killNumberOfObject.ToString();
                if (AllMissions.Count < 40) {
                    AllMissions.Add(newMission);
                }
                newMission.transform.SetParent(ParentObject);
                newMission.transform.localScale = new Vector3(1, 1, 1);
            }
        }

        if (QuestManager.Instance.EatObj.Count > 0) {
            foreach (QuestManager.EatType quest in QuestManager.Instance.EatObj) {
                GameObject newMission = Instantiate(Mission);
                newMission.SetActive(true);
                newMission.transform.FindChild("MissionNumber").GetComponent<Text>().text =
                    (++number).ToString();
                newMission.transform.FindChild("Discription").GetComponent<Text>().text = quest.Detail;
                newMission.transform.FindChild("Data").FindChild("Prize").GetComponent<Text>().text =
                    quest.Prize + " XP";
                // Eat quest cards show EatNumber in the same slot.
                newMission.transform.FindChild("Data").FindChild("Number").GetComponent<Text>().text =
                    quest.EatNumber.ToString();
                if (AllMissions.Count < 40) {
                    AllMissions.Add(newMission);
                }
                newMission.transform.SetParent(ParentObject);
                newMission.transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }
}
