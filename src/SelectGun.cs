using UnityEngine;

// The gun selection scene's script. The menu only unlocks its guns from the saved progress.
public class SelectGun : MonoBehaviour
{
    // Five guns; gun 1 is unlocked from the start.
    public static bool[] UnlockGuns = { true, false, false, false, false };
}
