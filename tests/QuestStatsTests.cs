/*
 * Checks the quest screen built by Program.LoadScene: the order and numbering of cards, rebuilding
 * on reopening, the tutorial shown only once, and singleton lookup. The scene list, the quest
 * singleton and the prefs are static and outlive each test, so each test either reloads or clears
 * the scene first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestStatsTests {
    private static string[] Cards(QuestStats stats) {
        return stats.ParentObject.children.Select(Program.Card).ToArray();
    }

    [Fact]
    public void CardsAreNumberedTaskKillEatAndRebuiltOnReopening() {
        UserPrefs.QuestTutorial = true;
        // The input order is eat, kill, task, yet the cards come out task, kill, eat, so the order
        // follows the kind.
        QuestStats stats = Program.LoadScene(new[] { "eat|Eat apples|30|3", "kill|Kill wolves|20|5", "task|Find the key|10|1" });
        stats.gameObject.SetActive(true);
        Assert.Equal(new[] { "1 | Find the key | 10 XP | 1", "2 | Kill wolves | 20 XP | 5", "3 | Eat apples | 30 XP | 3" },
            Cards(stats));

        // With the tasks cleared, reopening must renumber the cards from 1.
        QuestManager.Instance.TaskObj.Clear();
        stats.gameObject.SetActive(false);
        stats.gameObject.SetActive(true);
        Assert.Equal(new[] { "1 | Kill wolves | 20 XP | 5", "2 | Eat apples | 30 XP | 3" }, Cards(stats));

        // This adds the same EatType 41 times. Together with the remaining kill and eat quests
        // that makes 43 cards numbered 1 to 43, while AllMissions is expected to hold 40.
        QuestManager.Instance.EatObj.AddRange(Enumerable.Repeat(new QuestManager.EatType(), 41));
        stats.gameObject.SetActive(false);
        stats.gameObject.SetActive(true);
        Assert.Equal(Enumerable.Range(1, 43).Select(n => n.ToString()), Cards(stats).Select(c => c.Split(' ')[0]));
        Assert.Equal(40, stats.AllMissions.Count);
    }

    [Fact]
    public void TutorialIsShownOnlyOnTheFirstOpening() {
        // Setting the flag to false first makes this opening the first one, which should show the
        // tutorial and set the flag.
        UserPrefs.QuestTutorial = false;
        QuestStats stats = Program.LoadScene(new string[0]);
        GameObject tutorial = GameObject.FindWithTag("LevelManager").GetComponent<LevelManager>().MenuTutorial;
        stats.gameObject.SetActive(true);
        Assert.True(tutorial.activeSelf);
        Assert.True(UserPrefs.QuestTutorial);

        // The tutorial is hidden by hand, so the reopening below shows it again only if the flag
        // were ignored.
        tutorial.SetActive(false);
        stats.gameObject.SetActive(false);
        stats.gameObject.SetActive(true);
        Assert.False(tutorial.activeSelf);
    }

    [Fact]
    public void SingletonFindsOrMakesOneAndKeepsTheFirst() {
        // Clearing the scene leaves no Text, so the singleton has to make one, on an object with
        // HideAndDontSave set.
        GameObject.scene.Clear();
        Assert.Equal(HideFlags.HideAndDontSave, SingletonForScripts<Text>.Instance.gameObject.hideFlags);
        Image image = new GameObject().AddComponent<Image>();
        Assert.Same(image, SingletonForScripts<Image>.Instance);

        QuestManager first = QuestManager.Instance;
        // A second QuestManager must not replace the one found first.
        new GameObject().AddComponent<QuestManager>();
        Assert.Same(first, QuestManager.Instance);
    }
}
