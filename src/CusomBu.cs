using UnityEngine;

/// <summary>
/// One level button of the level screen (the prefab CustomBut): its number, stars and lock.
/// </summary>
public class CusomBu : MonoBehaviour
{
    public UILabel Number;
    public UISprite[] Stars;
    public GameObject Lock;

    private int Them;
    private int Num;
    private bool isUnlock;
    private CustomUi ui;

    public void SetInfo(int them, int num, int star, bool unlock)
    {
        Them = them;
        Num = num;
        isUnlock = unlock;
        Number.text = "" + num;
        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].color = i < star ? Color.white : Color.black;
        }
        Lock.SetActive(!unlock);
    }

    public void SetUi(CustomUi customUi)
    {
        ui = customUi;
    }

    void OnClick()
    {
        if (isUnlock)
        {
            ui.ClickCum(Them, (Them - 1) * 10 + Num);
        }
    }
}
