using UnityEngine;

// The game scene's camera (not in this commit); the menu reads its flags.
public class camfollow : MonoBehaviour {
    public static bool AssigingTask, comingfrmgame;
}
