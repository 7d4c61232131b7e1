/*
 * Component holding day and level counters, kept alive across scene loads once it starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    private int currentDay;
    public int maxDay;
    public int currentLevel = 1;

  
    void Start()
    {
        DontDestroyOnLoad(this);
    }

    
    void Update()
    {
        
    }
}
