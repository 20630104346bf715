/*
 * Empty component: Start and Update have no behaviour.
 */
using UnityEngine;

public class CheckUpdate : MonoBehaviour
{

    void Start()
    {
    }

    void Update()
    {
    }
}
