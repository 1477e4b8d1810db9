// Stands in for the Unity engine, which does not run here: only what src/ and the example call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public enum HideFlags { None, HideAndDontSave }

    public static class Random {}

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Object {
        public string name;
        public HideFlags hideFlags;

        /// <summary>
        /// Handles only GameObjects and copies components shallowly without sending Awake or
        /// OnEnable, unlike Unity, which accepts any Object and wakes active clones.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            foreach (Component component in source.components.Skip(1)) {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in source.transform.children) {
                Instantiate(child.gameObject).transform.SetParent(copy.transform);
            }
            return copy as T;
        }

        /// <summary>
        /// Removes the object at once and leaves its children in the scene, unlike Unity, which
        /// destroys the whole hierarchy after the current frame.
        /// </summary>
        public static void Destroy(GameObject obj) {
            obj.transform.SetParent(null);
            GameObject.scene.Remove(obj);
        }

        public static Object FindObjectOfType(Type type) {
            return GameObject.scene.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        public Transform transform {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>() {
            List<T> found = gameObject.components.OfType<T>().ToList();
            foreach (Transform child in transform.children) {
                found.AddRange(child.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }
    }

    public class MonoBehaviour : Component {}

    public class Transform : Component {
        public List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        private Transform parent;

        public int childCount {
            get { return children.Count; }
        }

        public void SetParent(Transform newParent) {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }

        public Transform FindChild(string childName) {
            return children.Find(c => c.gameObject.name == childName);
        }
    }

    public class GameObject : Object {
        public static List<GameObject> scene = new List<GameObject>();
        public List<Component> components = new List<Component>();
        public string tag;
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name = null) {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        /// <summary>
        /// An unknown tag gives null here, unlike Unity, which throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) {
            return scene.Find(g => g.activeSelf && g.tag == tag);
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type) {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeSelf) {
                Send(component, "Awake");
                Send(component, "OnEnable");
            }
            return component;
        }

        /// <summary>
        /// Deactivating sends no OnDisable, unlike Unity.
        /// </summary>
        public void SetActive(bool value) {
            bool enabling = value && !activeSelf;
            activeSelf = value;
            if (enabling) {
                components.ForEach(c => Send(c, "OnEnable"));
            }
        }

        private static void Send(Component component, string message) {
            component.GetType()
                .GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, null);
        }
    }

    public static class PlayerPrefs {
        private const string File = "PlayerPrefs.txt";
        private static Dictionary<string, int> prefs = System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) {
            return prefs.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value) {
            prefs[key] = value;
        }

        /// <summary>
        /// Writes key=value lines to a text file in the working directory, not the platform store
        /// that Unity uses.
        /// </summary>
        public static void Save() {
            System.IO.File.WriteAllLines(File, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace UnityEngine.UI {
    public class Image : MonoBehaviour {}

    public class Text : MonoBehaviour {
        public string text;
    }
}
