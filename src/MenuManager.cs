using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

/// <summary>
/// Empty component; both Unity message methods are left with no body.
/// </summary>
public class MenuManager : MonoBehaviour {
    // Use this for initialization
    private void Start() {}

    // Update is called once per frame
    private void Update() {}
}
