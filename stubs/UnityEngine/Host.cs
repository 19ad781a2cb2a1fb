// Stands in for the Unity engine: the host's side, which the scripts never call. It loads the scenes that the host
// builds, runs frames and sends Unity's messages (Awake, Start, Update); a plain stand-in, not Unity itself.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public static float frameTime = 0.02f;
        public static bool quit;
        internal static List<GameObject> toDestroy = new List<GameObject>();

        public static void Run(int frames)
        {
            for (int i = 0; i < frames && !quit; i++)
            {
                SceneManager.LoadPending();
                List<MonoBehaviour> scripts = new List<MonoBehaviour>();
                foreach (GameObject go in GameObject.all)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is MonoBehaviour m && m.isActiveAndEnabled) scripts.Add(m);
                    }
                }
                foreach (MonoBehaviour m in scripts)
                {
                    if (!m.awoken && m.isActiveAndEnabled) { m.awoken = true; m.Call("Awake"); }
                }
                foreach (MonoBehaviour m in scripts)
                {
                    if (!m.started && m.isActiveAndEnabled) { m.started = true; m.Call("Start"); }
                }
                foreach (MonoBehaviour m in scripts)
                {
                    if (m.isActiveAndEnabled) m.Call("Update");
                }
                foreach (GameObject go in GameObject.all)
                {
                    Rigidbody body = go.GetComponent<Rigidbody>();
                    if (body != null && go.activeInHierarchy) go.transform.position = go.transform.position + body.velocity * Time.deltaTime;
                }
                Time.time += Time.deltaTime;
                foreach (GameObject go in toDestroy) go.Remove();
                toDestroy.Clear();
                Input.keys.Clear();
            }
        }

        // A clean start: no objects, no input, normal time, and the PlayerPrefs read again from their file.
        public static void Reset()
        {
            GameObject.RemoveAll();
            SceneManager.LoadScene(null);
            SceneManager.activeScene = null;
            quit = false;
            frameTime = 0.02f;
            Time.timeScale = 1f;
            Time.time = 0f;
            Input.Clear();
            PlayerPrefs.Reload();
            RenderSettings.skybox = null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static string pending;

        // The host's builder: creates the named scene's objects.
        public static System.Action<string> sceneBuilder;
        public static string activeScene;

        // The scene is loaded at the end of the frame.
        public static void LoadScene(string sceneName) { pending = sceneName; }

        internal static void LoadPending()
        {
            if (pending == null) return;
            GameObject.RemoveAll();
            activeScene = pending;
            pending = null;
            sceneBuilder(activeScene);
        }
    }
}
