using UnityEngine;

/// <summary>
/// A floating label (the prefab UI/AnimoLabel): text beside a sprite that rises and goes after a
/// second.
/// </summary>
public class NewLabelAnimo : MonoBehaviour
{
    private float Speed;
    private float lookTime;

    public void Init(string text, string name, float scal, float speed, Vector3 postion)
    {
        GetComponentInChildren<UILabel>().text = text;
        GetComponentInChildren<UISprite>().spriteName = name;
        transform.localScale = new Vector3(scal, scal, scal);
        transform.localPosition = postion;
        Speed = speed;
    }

    void Update()
    {
        transform.localPosition = transform.localPosition + Vector3.up * (Speed * Time.deltaTime);
        lookTime += Time.deltaTime;
        if (lookTime >= 1)
        {
            Destroy(gameObject);
        }
    }
}
