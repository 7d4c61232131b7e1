/*
 * Holds player health, move counters and action points. The first started instance is exposed
 * through the static Instance that ResourceManager reads action points from.
 */
using UnityEngine;
using UnityEngine.Assertions;


public class PlayerManager : MonoBehaviour
{    
    public float playerHealth = 100;

    private int currentMove = 1;

    public int maxMovesAllowed = 0;
    public int ActionPoints = 10;
    

    private static PlayerManager _instance;

    public static PlayerManager Instance;

    void Start()
    {
        _instance = this;
        // Only the first instance to start is published; later ones overwrite only _instance.
        if (Instance == null)
        {
            Instance = _instance;
        }
    }

    void Update()
    {
        
    }
}
