/*
 * Adds each frame's elapsed seconds to timer and loads the GameOver scene once it exceeds
 * timerMax.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WinScenario : MonoBehaviour {
    public float timer = 0.0f;
    public float timerMax = 5.0f;
	
	// Update is called once per frame
	void Update () {
        timer = timer + Time.deltaTime;
        if (timer > timerMax)
        {
            SceneManager.LoadScene("GameOver");
        }
	}
}
