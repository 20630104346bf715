using UnityEngine;

public class MainButton : MonoBehaviour
{
    // Whether the achievements panel is open.
    public static bool isPanelSee;
}
