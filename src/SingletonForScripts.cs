/*
 * Gives each subclass type T one shared instance: Awake records itself if none is set, and
 * Instance otherwise finds one in the scene or creates one.
 */
using UnityEngine;

public class SingletonForScripts<T> : MonoBehaviour where T : Component {
    private static T _instance;

    public static T Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof (T)) as T;
                if (_instance == null) {
                    // The fallback object is hidden and not saved with the scene.
                    _instance = new GameObject {
                        hideFlags = HideFlags.HideAndDontSave
                    }.AddComponent(typeof (T)) as
                        T;
                }
            }
            return _instance;
        }
    }

    public virtual void Awake() {
        if (_instance == null) {
            _instance = this as T;
        }
    }
}
