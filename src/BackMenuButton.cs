/*
 * Hides SelfPanle on click and clears MainButton.isPanelSee; does nothing if the panel is already
 * hidden.
 */
using UnityEngine;

public class BackMenuButton : MonoBehaviour
{
    public GameObject buttonMenu;
    public GameObject SelfPanle;

    void Start ()
	{
	}

    void Update()
    {
    }

    void OnClick()
    {
        if (SelfPanle.activeSelf)
        {
            SelfPanle.SetActive(false);
            MainButton.isPanelSee = false;
        }
    }
}
