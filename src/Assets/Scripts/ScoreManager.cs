/*
 * Holds wood, metal and food counts in static fields shared by all instances, and each frame
 * writes one of them into the Text component on the same object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts {
    public class ScoreManager : MonoBehaviour {
        public static int WoodCount;
        public static int MetalCount;
        public static int FoodCount;
        private Text text;

        // Use this for initialization
        void Start() {
            // Every instance resets the shared counts when it starts.
            WoodCount = 10;
            MetalCount = 20;
            FoodCount = 25;
            text = GetComponent<Text>();
        }

        // Update is called once per frame
        void Update() {
            // The object's name picks which count is shown; any other name leaves the text
            // unchanged.
            switch (text.name) {
                case "woodCount":
                    text.text = WoodCount.ToString();
                    break;
                case "metalCount":
                    text.text = MetalCount.ToString();
                    break;
                case "foodCount":
                    text.text = FoodCount.ToString();
                    break;
            }
        }

        static Dictionary<string, int> resourceCounts;
    }
}
