using UnityEngine;

/// <summary>
/// Shows the localized name of the cat currently shown by Cats3DMove.
/// </summary>
public class GetCatName : MonoBehaviour
{
    public UILabel name;

    // Use this for initialization
    void Start()
    {
        name = gameObject.GetComponent<UILabel>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt each frame so the label follows the carousel.
        string catName = Cats.Instance.cats[Cats3DMove.Instance.GetCurrent()].name;
        name.text = Localizator.GetString(catName);
    }
}
