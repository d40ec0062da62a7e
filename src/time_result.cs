/*
 * Copies the game time label's text into the result label once, at start.
 */
using UnityEngine;

public class time_result : MonoBehaviour
{
    public UILabel game_time;    
    public UILabel result_time;

    void Start()
    {
        result_time.text = game_time.text;
    }

    void Update()
    {
        
    }
}
