/*
 * Marks each earned achievement icon at start; Complet needs at least as many entries as Chengjiu.
 */
using UnityEngine;

public class ChengJiuMenu : MonoBehaviour
{
    public UISprite[] Complet;
    void Start()
    {
        for (int i = 0; i < MainInfro.Chengjiu.Length; i++)
        {
            if (MainInfro.Chengjiu[i] != 0)
            {
                Complet[i].spriteName = "icon_achievement_04";
            }
        }
    }
}
