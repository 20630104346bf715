using UnityEngine;

/// <summary>
/// The player's character in play, on the object Acttek.
/// </summary>
public class Act_Sc : MonoBehaviour
{
    // The character plays its use-item action.
    public void SetAction()
    {
        Player_Sc.Action = Player_Sc.AC_ITEM;
    }
}
