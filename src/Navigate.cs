/*
 * Main menu drawn with immediate-mode GUI: four buttons of equal size, centered horizontally and
 * stacked vertically, styled by custom styles from NavSkin. They load the GoodLuck, About and
 * Credits scenes or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Navigate : MonoBehaviour
{
    public float xOffset;
    public float yOffset;

    public float buttonOffset;

    public float screenHeightRatio;
    public Texture btnTexture = new Texture();

    public float width = 100;
    public float height = 50;

    public GUISkin NavSkin;
    // Use this for initialization
    void Start()
    {
        
       
    }

    // Update is called once per frame
    void Update()
    {


    }

    /// <summary>
    /// Loads the scene named Game, which must be in the build settings.
    /// </summary>
    public void ButtonClick()
    {
        SceneManager.LoadScene("Game");
    }
    void OnGUI()
    {
        GUI.skin = NavSkin;

        int numBtns = 4;
        // Integer division gives numBtns / 2 = 2. On a 600-pixel screen with height 60, yOffset is
        // 300 - 120 = 180.
        yOffset = Screen.height / 2 - (numBtns / 2) * height;
        // Height is recomputed after yOffset, so yOffset uses the height from the previous call,
        // and the serialized 50 on the first call.
        height = Screen.height / screenHeightRatio;

        // start button
        if (GUI.Button(new Rect(Screen.width / 2 - width / 2, yOffset, width, height), string.Empty, GUI.skin.GetStyle("playBtn")))
        {
            // GUI.Button returns true only on the frame the click is released.
            SceneManager.LoadScene("GoodLuck");
        }
        // about button
        if (GUI.Button(new Rect(Screen.width / 2 - width / 2, yOffset + height + buttonOffset, width, height), string.Empty, GUI.skin.GetStyle("aboutBtn")))
        {
            // Each button's top sits at yOffset + k·(height + buttonOffset); with height 60 and
            // buttonOffset 10, this one sits 70 below the first.
            SceneManager.LoadScene("About");
        }
        // credits button
        if (GUI.Button(new Rect(Screen.width / 2 - width / 2, yOffset + buttonOffset*2 + height*2, width, height), string.Empty, GUI.skin.GetStyle("creditsBtn")))
        {
            SceneManager.LoadScene("Credits");
        }
        // quit button
        if (GUI.Button(new Rect(Screen.width / 2 - width / 2, yOffset + buttonOffset*3 + height*3, width, height), string.Empty, GUI.skin.GetStyle("quitBtn")))
        {
            Application.Quit();
        }

    }
    

}
