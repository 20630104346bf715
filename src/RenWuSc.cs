using UnityEngine;

public class RenWuSc : MonoBehaviour
{
    // 1 or more once the level's mission is completed.
    public static int isComplet;
}
