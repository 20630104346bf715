/*
 * Hides its own object after 5 seconds active, then resets the timer for the next showing.
 */
using UnityEngine;

public class CJpanel : MonoBehaviour
{
    float looktime;

    void Update()
    {
        if (looktime >= 5)
        {
            looktime = 0;
            gameObject.SetActive(false);
        }
        else
        {
            looktime += Time.deltaTime;
        }
    }
}
