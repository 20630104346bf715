using UnityEngine;

/// <summary>
/// The hero panel, on InfoPanel: the chosen hero's levels and skill.
/// </summary>
public class NewLvUpSc : MonoBehaviour
{
    private UILabel Info_Name;
    private UILabel Info_Lv;
    private UISprite Info_Skill;

    void Awake()
    {
        // Found once, in Awake. GameObject.Find reaches only active objects, so all three must be
        // active then.
        Info_Name = GameObject.Find("Info_Name").GetComponent<UILabel>();
        Info_Lv = GameObject.Find("Info_Lv").GetComponent<UILabel>();
        Info_Skill = GameObject.Find("Info_Skill").GetComponent<UISprite>();
    }

    public void FlashPlayInfo()
    {
        Info_Name.text = MainInfro.whatPlayer;
        Info_Lv.text = "Atk Lv" + MainInfro.AtkLv + "  Def Lv" + MainInfro.DefLv + "  Speed Lv" + MainInfro.SpeedLv;
    }

    public void FlashSkill()
    {
        // For the default hero this gives skill_warrior.
        Info_Skill.spriteName = "skill_" + MainInfro.whatPlayer;
    }
}
