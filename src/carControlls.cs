using UnityEngine;

// The police car of the game scene (not in this commit); the menu clears its flag.
public class carControlls : MonoBehaviour {
    public static bool TheifDied;
}
