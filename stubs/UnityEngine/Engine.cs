// Stand-in for the Unity engine: the frame that the host steps, the clock, the input that the host sets
// and the cursor.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scena = new();
        internal static readonly List<GameObject> doZniszczenia = new();

        // Host: one frame, in Unity's order: Start on the scripts new to it, physics, Update, then the removals.
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour skrypt in Skrypty().Where(s => !s.wystartowal))
            {
                skrypt.wystartowal = true;
                Wywolaj(skrypt, "Start");
            }
            foreach (GameObject obiekt in scena.Where(g => g.activeInHierarchy).ToList())
            {
                obiekt.GetComponent<Rigidbody>()?.Krok(deltaTime);
            }
            foreach (MonoBehaviour skrypt in Skrypty().Where(s => s.wystartowal))
            {
                Wywolaj(skrypt, "Update");
            }
            doZniszczenia.ForEach(g => Usun(g.transform));
            doZniszczenia.Clear();
            Input.wcisniete.Clear();
        }

        // Host: an empty scene, released input, the cursor free and the clock at 0.
        public static void Reset()
        {
            scena.Clear();
            doZniszczenia.Clear();
            Input.klawisze.Clear();
            Input.przyciski.Clear();
            Input.wcisniete.Clear();
            Input.osie.Clear();
            Cursor.lockState = CursorLockMode.None;
            Time.time = 0;
        }

        static List<MonoBehaviour> Skrypty() => scena.Where(g => g.activeInHierarchy).SelectMany(g => g.komponenty.OfType<MonoBehaviour>()).ToList();

        static void Usun(Transform transform)
        {
            transform.dzieci.ForEach(Usun);
            scena.Remove(transform.gameObject);
            transform.gameObject.zniszczony = true;
        }

        // Calls the script's own method, private as the scripts write them, as Unity does.
        internal static void Wywolaj(MonoBehaviour skrypt, string metoda, params object[] argumenty) =>
            skrypt.GetType().GetMethod(metoda, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(skrypt, argumenty);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> klawisze = new();
        internal static readonly HashSet<int> przyciski = new(), wcisniete = new();
        internal static readonly Dictionary<string, float> osie = new();

        public static bool GetKey(KeyCode key) => klawisze.Contains(key);
        public static bool GetMouseButton(int button) => przyciski.Contains(button);
        public static bool GetMouseButtonDown(int button) => wcisniete.Contains(button);
        public static float GetAxis(string axisName) => osie.GetValueOrDefault(axisName);

        // Host: held keys, buttons and axes; a button that goes down counts as down for the next frame only.
        public static void SetKey(KeyCode key, bool held) => _ = held ? klawisze.Add(key) : klawisze.Remove(key);

        public static void SetMouseButton(int button, bool held)
        {
            if (!held)
            {
                przyciski.Remove(button);
            }
            else if (przyciski.Add(button))
            {
                wcisniete.Add(button);
            }
        }

        public static void SetAxis(string axisName, float value) => osie[axisName] = value;
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public enum CursorLockMode { None, Locked }

    public enum KeyCode { Space }
}
