/*
 * Awards one-time achievements by checking game counters on each physics step. When a slot in
 * MainInfro.Chengjiu is still 0 and its condition holds, the code writes a message to the label,
 * adds 500 gold and calls Comple. Comple shows the panel, sets the slot to 1 and saves it to
 * PlayerPrefs, so each slot pays out once. If several slots are met in the same step, all of them
 * pay, but the label keeps only the last message.
 */
using UnityEngine;

public class ChengJiu : MonoBehaviour
{
    public GameObject panel;
    public UILabel label;

    /// <summary>
    /// A condition is caught within one fixed step of becoming true; the return value is ignored.
    /// </summary>
    void FixedUpdate()
    {
        IsNumber(label, panel);
    }

    /// <summary>
    /// The parameters shadow the fields of the same name; the method always returns 0.
    /// </summary>
    public int IsNumber(UILabel label, GameObject panel)
    {
        if (MainInfro.Chengjiu[0] == 0)
        {
            // A Miter of 1667 gives 5001, which meets the 5000 threshold.
            if (MainUi.Miter * 3 >= 5000)
            {
                label.text = "Achievement: Super Runners";
                MainInfro.GoldNumber += 500;
                Comple(panel, 0);
            }
        }
        if (MainInfro.Chengjiu[1] == 0)
        {
            if (GameStatic.R_Ty >= 60)
            {
                label.text = "Achievement: Bird Predators";
                MainInfro.GoldNumber += 500;
                Comple(panel, 1);
            }
        }
        if (MainInfro.Chengjiu[2] == 0)
        {
            if (GameStatic.D_YuanCheng >= 60)
            {
                label.text = "Achievement: Counter Focus";
                MainInfro.GoldNumber += 500;
                Comple(panel, 2);
            }
        }
        if (MainInfro.Chengjiu[3] == 0)
        {
            if (GameStatic.C_Ferve >= 1)
            {
                label.text = "Achievement: See Trick";
                MainInfro.GoldNumber += 500;
                Comple(panel, 3);
            }
        }
        if (MainInfro.Chengjiu[4] == 0)
        {
            // Sum of three kill counters; for example 40, 35 and 25 together reach 100.
            if (GameStatic.R_Ty + GameStatic.R_Yz + GameStatic.R_Lr >= 100)
            {
                label.text = "Achievement: Monster Hunter";
                MainInfro.GoldNumber += 500;
                Comple(panel, 4);
            }
        }
        if (MainInfro.Chengjiu[5] == 0)
        {
            if (GameStatic.R_Dragon >= 6)
            {
                label.text = "Achievement: Control Your Dragon";
                MainInfro.GoldNumber += 500;
                Comple(panel, 5);
            }
        }
        if (MainInfro.Chengjiu[6] == 0)
        {
            if (GameStatic.R_Hpup >= 6)
            {
                label.text = "Achievement: Kathrine Healing";
                MainInfro.GoldNumber += 500;
                Comple(panel, 6);
            }
        }
        if (MainInfro.Chengjiu[7] == 0)
        {
            if (GameStatic.R_power >= 100)
            {
                label.text = "Achievement: Energy Control"; 
                MainInfro.GoldNumber += 500;
                Comple(panel, 7);
            }
        }
        if (MainInfro.Chengjiu[8] == 0)
        {
            // Both parts must hold in the same step: distance times 3 is at most 1000 while boss
            // health is at or below half its maximum.
            if (MainUi.Miter * 3 <= 1000 && MainUi.BossHp <= MainUi.BossHpMax / 2)
            {
                label.text = "Achievement: Cuikulaxiu";
                MainInfro.GoldNumber += 500;
                Comple(panel, 8);
            }
        }
        if (MainInfro.Chengjiu[9] == 0)
        {
            if (GameStatic.R_Dart >= 100)
            {
                label.text = "Achievement: Cuikulaxiu";
                MainInfro.GoldNumber += 500;
                Comple(panel, 9);
            }
        }
        if (MainInfro.Chengjiu[10] == 0)
        {
            if (GameStatic.R_DesZh >= 20)
            {
                label.text = "Achievement: Mad Violence";
                MainInfro.GoldNumber += 500;
                Comple(panel, 10);
            }
        }
        if (MainInfro.Chengjiu[11] == 0)
        {
            // Adds the upgrade levels plus HP growth counted in steps of 2 above 10; an HPMAX of
            // 15 adds (int)2.5 = 2.
            if (MainInfro.Boom + MainInfro.MpAddLv + MainInfro.AtkLv + MainInfro.DefLv + MainInfro.SpeedLv + MainInfro.ItemLv + (int)((MainInfro.HPMAX - 10.0f) / 2.0f) >= 30)
            {
                label.text = "Achievement: Practicing Mad";
                MainInfro.GoldNumber += 500;                
                Comple(panel, 11);
            }
        }
        if (MainInfro.Chengjiu[12] == 0)
        {
            if (GameStatic.R_boss >= 1)
            {
                label.text = "Achievement: Boss Nemesis"; 
                MainInfro.GoldNumber += 500;
                Comple(panel, 12);
            }
        }
        return 0;
    }

    /// <summary>
    /// Slot wich is saved under the key chengjiu plus wich+1, so slot 0 is stored as chengjiu1.
    /// </summary>
    void Comple(GameObject panel, int wich)
    {
        if (!panel.activeSelf)
        {
            panel.SetActive(true);
        }
        MainInfro.Chengjiu[wich] = 1;
        PlayerPrefs.SetInt("chengjiu" + (wich + 1), 1);
    }
}
