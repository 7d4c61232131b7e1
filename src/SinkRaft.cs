/*
 * Drives its object forward and downward in local space each frame. Once more than timerMax
 * seconds have gone by, 5 by default, it loads the GameOver scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SinkRaft : MonoBehaviour
{
    public float moveSpeed;
    public float sinkSpeed;
    public float timer;
    public float timerMax = 5;

    
    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * moveSpeed);
        transform.Translate(Vector3.down * Time.deltaTime * sinkSpeed);
        timer += Time.deltaTime;
        if(timer > timerMax)
        {
            SceneManager.LoadScene("GameOver");
        }
        
    }
}
