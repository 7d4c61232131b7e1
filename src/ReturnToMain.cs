/*
 * Draws one button, centered horizontally with its top three quarters of the way down the screen
 * and styled by returnBtn; clicking it loads MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReturnToMain : MonoBehaviour
{
    public GUISkin DefaultGUISkin;

    public int yOffset;
    public int btnHeight = 100;
    public int btnWidth = 300;
    public int buttonCount = 1;

    void Start()
    {
        yOffset = Screen.height / 2;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    void OnGUI()
    {
        GUI.skin = DefaultGUISkin;
        
        // On a 1280×720 screen the button's left edge is (1280 - 300) / 2 = 490 and its top is 720
        // - 180 = 540.
        if (GUI.Button(new Rect((Screen.width - btnWidth) / 2, Screen.height - Screen.height / 4, btnWidth, btnHeight), string.Empty, GUI.skin.GetStyle("returnBtn")))
        {
            SceneManager.LoadScene("MainMenu");
        }



    }
}
