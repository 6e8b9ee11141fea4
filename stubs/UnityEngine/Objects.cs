// Stand-in for the Unity engine: objects, game objects in the one scene, their components and the prefabs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int ostatnieId;
        readonly int id = ++ostatnieId;
        internal bool zniszczony;
        public virtual string name { get; set; }
        public int GetInstanceID() => id;
        public static implicit operator bool(Object obiekt) => obiekt is not null && !obiekt.zniszczony;

        public static Object Instantiate(Object original)
        {
            // In this stub, only a prefab from Resources.Load can be instantiated. Any other
            // object fails the cast, unlike Unity, which copies any object.
            GameObject kopia = ((Prefab)original).zbuduj();
            kopia.name = original.name + "(Clone)";
            return kopia;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Engine.doZniszczenia.Add((GameObject)obj);
        /// <summary>
        /// In this stub, only game objects are searched. A component type gives an empty array,
        /// unlike Unity, which returns the components of that type.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type) => Engine.scena.Where(g => g.activeInHierarchy && type.IsInstanceOfType(g)).ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> komponenty = new();
        bool aktywny = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scena.Add(this);
        }

        public Transform transform => (Transform)komponenty[0];
        public bool activeInHierarchy => aktywny && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => aktywny = value;
        public T GetComponent<T>() => komponenty.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T komponent = new T { gameObject = this };
            komponenty.Add(komponent);
            return komponent;
        }

        public static GameObject Find(string name) => Engine.scena.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool wystartowal;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> dzieci = new();
        Transform rodzic;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Host: keeps the local position and rotation.
        public Transform parent
        {
            get => rodzic;
            // A null value throws in this stub, unlike Unity, where null detaches the object. The
            // old parent also keeps the child in its list.
            set
            {
                rodzic = value;
                value.dzieci.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : parent.rotation.Inverse * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : parent.rotation.Inverse * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;
        public Transform Find(string n) => dzieci.FirstOrDefault(d => d.name == n);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        // Turns forward to the point, keeping up on the world's up side.
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            float poziomo = MathF.Sqrt(d.x * d.x + d.z * d.z);
            rotation = Quaternion.Euler(-MathF.Atan2(d.y, poziomo) * 180 / MathF.PI, MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        readonly HashSet<string> slowa = new() { "_EMISSION" };
        public Color color;
        public void DisableKeyword(string keyword) => slowa.Remove(keyword);
        public bool IsKeywordEnabled(string keyword) => slowa.Contains(keyword);
    }

    class Prefab : Object
    {
        internal Func<GameObject> zbuduj;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Func<GameObject>> prefaby = new();

        // Host: registers the prefab that Load hands out under this name; Instantiate builds a copy with build.
        public static void Add(string name, Func<GameObject> build) => prefaby[name] = build;
        public static Object Load(string path) => new Prefab { name = path, zbuduj = prefaby[path] };
    }
}
