/*
 * Holds the tutorial panel and shows it when asked.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
    public GameObject MenuTutorial;

    public void InvokeMenuTutorial() {
        MenuTutorial.SetActive(true);
    }
}
