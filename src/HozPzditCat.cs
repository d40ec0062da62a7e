using UnityEngine;

public class HozPzditCat : MonoBehaviour
{
    public GameObject cat;    
    private float distanceToCat;
    private bool scolded;

    void Start()
    {
        // Replaces any inspector value with the object tagged Player.
        cat = GameObject.FindGameObjectWithTag("Player");
    }

    void Update()
    {
        distanceToCat = Vector3.Distance(transform.position, cat.transform.position);
        // The angry owner who reaches the cat takes its points, once per shout.
        if (!Hozyain.Krick)
            scolded = false;
        else if (!scolded && distanceToCat < 1f)
        {
            scolded = true;
            Hozyain.instance.Pizdit();
        }
    }
}
