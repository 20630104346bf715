using UnityEngine;

public class Player_Sc : MonoBehaviour
{
    public const int AC_FLY = 1;
    public const int AC_ITEM = 2;

    // What the player's character is doing: 0 running, or one of the AC_ actions.
    public static int Action;
}
