/*
 * Sets the static isFirstRun flag to true in Start and copies the active scene's name into scene
 * on every frame; the other methods have empty bodies.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class disableButtons : MonoBehaviour
{
    static public bool isFirstRun = false;
    public GameObject top;
    public GameObject bottom;
    public bool go = false;
    public string scene;

    public disableButtons() { }

    void Awake()
    {
    }
    void Start()
    {
        disableButtons.isFirstRun = true;
    }

    void Update()
    {
        scene = SceneManager.GetActiveScene().name;
    }
    public void Otklychit()
    {
    }
    public void Vkluchit()
    {
    }
}
