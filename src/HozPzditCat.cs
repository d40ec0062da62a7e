using UnityEngine;

public class HozPzditCat : MonoBehaviour
{
    public GameObject cat;    
    private float distanceToCat;

    void Start()
    {
        // Replaces any inspector value with the object tagged Player.
        cat = GameObject.FindGameObjectWithTag("Player");
    }

    void Update()
    {
        distanceToCat = Vector3.Distance(transform.position, cat.transform.position);
    }
}
