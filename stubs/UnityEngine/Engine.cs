// Stand-in for the Unity engine: time, input, screen, camera, raycasts, resources, the console, GUI
// buttons, scenes and quitting, doing what the game's scripts can observe and no more.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return 0.02f; } }
    }

    public static class Screen
    {
        public static int width { get { return 800; } }
        /// <summary>
        /// Unity refuses it while a script is constructed, its field initializers included.
        /// </summary>
        public static int height { get { return constructing ? throw new InvalidOperationException("get_height is not allowed to be called from a MonoBehaviour constructor (or instance field initializer), call it in Awake or Start instead.") : 600; } }
        internal static bool constructing;
    }

    public static class Input
    {
        /// <summary>
        /// In screen pixels from the bottom left; set by whoever plays the engine's part.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// True for the one frame in which the left button goes down; set by whoever plays the
        /// engine's part.
        /// </summary>
        public static bool leftButtonDown { get; set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && leftButtonDown;
        }
    }

    /// <summary>
    /// Orthographic, looking along +z from its object's position, 10 world units from the screen's
    /// bottom to its top.
    /// </summary>
    public class Camera : Behaviour
    {
        const float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                GameObject camera = GameObject.FindWithTag("MainCamera");
                return camera == null ? null : camera.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (position.x - Screen.width / 2f) * unit, eye.y + (position.y - Screen.height / 2f) * unit, eye.z + position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), Vector3.forward);
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the nearest box collider on the ray within maxDistance; boxes are centred on their
        /// objects, unturned and unscaled.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                Vector3 centre = box.transform.position;
                float enter = 0, exit = maxDistance;
                Slab(ray.origin.x, ray.direction.x, centre.x, box.size.x, ref enter, ref exit);
                Slab(ray.origin.y, ray.direction.y, centre.y, box.size.y, ref enter, ref exit);
                Slab(ray.origin.z, ray.direction.z, centre.z, box.size.z, ref enter, ref exit);
                if (enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.collider = box;
                    hitInfo.point = ray.origin + ray.direction * enter;
                }
            }
            return hitInfo.collider != null;
        }

        // Narrows the ray's span [enter, exit] to where it lies between the box's faces on one axis.
        static void Slab(float origin, float direction, float centre, float size, ref float enter, ref float exit)
        {
            float low = centre - size / 2, high = centre + size / 2;
            if (direction == 0)
            {
                if (origin < low || origin > high)
                {
                    exit = -1;
                }
                return;
            }
            float first = (low - origin) / direction, second = (high - origin) / direction;
            enter = Math.Max(enter, Math.Min(first, second));
            exit = Math.Min(exit, Math.Max(first, second));
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads path.txt from the Resources folder beside the program as a TextAsset; null when
        /// there is none.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class GUI
    {
        public static GUISkin skin { get; set; }

        /// <summary>
        /// True in the frame the left button goes down inside position, in GUI coordinates from the
        /// top left.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Vector3 mouse = Input.mousePosition;
            return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(mouse.x, Screen.height - mouse.y));
        }
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Raises quitting; the process goes on.
        /// </summary>
        public static void Quit()
        {
            if (quitting != null)
            {
                quitting();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene activeScene;

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        /// <summary>
        /// The running scene's objects go, but those kept by DontDestroyOnLoad; sceneName becomes
        /// the running scene, whose objects whoever plays the engine's part creates.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            GameObject.scene.RemoveAll(o => !o.kept);
            activeScene = new Scene { name = sceneName };
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }
}

namespace UnityEngine.Assertions
{
    /// <summary>
    /// Named by the game's scripts; none of its checks is called.
    /// </summary>
    public static class Assert { }
}
