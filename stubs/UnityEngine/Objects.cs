// A plain stand-in for Unity's engine, written from what src/Program.cs calls; it does not rebuild Unity.
// The scene's objects and their components.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        public static implicit operator bool(Object o) => o != null && !o.destroyed;
        public static void Destroy(Object o)
        {
            // Unlike Unity, which destroys at the end of the frame, this only sets a flag, so the
            // object tests false at once. A destroyed component stays on its object and, while the
            // object lives, keeps getting Start, Update and OnGUI.
            o.destroyed = true;
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            // Unity keeps the source's active state, but this clone is always active, so an
            // inactive prefab gives a live copy.
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
            copy.components.Clear();
            foreach (var component in source.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            // The rotation argument is ignored here. The copy keeps the source Transform's
            // rotation.
            copy.transform.position = position;
            return original is GameObject ? copy : copy.GetComponent(original.GetType());
        }
    }
    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(System.Type type) => gameObject.GetComponent(type);
    }
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Player.scene.Add(this);
        }
        public Transform transform => GetComponent<Transform>();
        internal bool live => active && !destroyed;
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(System.Type type) => components.Find(type.IsInstanceOfType);
        public void SetActive(bool value)
        {
            active = value;
        }
        public static GameObject Find(string name) => Player.scene.Find(o => o.live && o.name == name);
    }
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }
        /// <summary>
        /// Only subtracts the position, ignoring rotation and scale, unlike Unity.
        /// </summary>
        public Vector3 InverseTransformPoint(float x, float y, float z) => new Vector3(x - position.x, y - position.y, z - position.z);
    }
    public class MonoBehaviour : Component
    {
        internal bool started;
        public void StartCoroutine_Auto(System.Collections.IEnumerator routine)
        {
            Player.Resume(this, routine);
        }
        public static void print(object message)
        {
            System.Console.WriteLine(message);
        }
    }
    // Orthographic, looking along +z: the screen's height spans twice orthographicSize.
    public class Camera : Component
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Unity picks the enabled camera tagged MainCamera. This stub takes the first live object
        /// with any Camera, whatever its tag.
        /// </summary>
        public static Camera main => Player.scene.Find(o => o.live && o.GetComponent<Camera>() != null)?.GetComponent<Camera>();
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float unit = 2 * orthographicSize / Screen.height;
            var eye = transform.position;
            return new Vector3(eye.x + (point.x - Screen.width / 2f) * unit, eye.y + (point.y - Screen.height / 2f) * unit, eye.z + point.z);
        }
        public Ray ScreenPointToRay(Vector3 point) => new Ray(ScreenToWorldPoint(new Vector3(point.x, point.y, 0)), new Vector3(0, 0, 1));
    }
    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }
    // The speaker's stand-in writes a line for each sound.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play()
        {
            PlayOneShot(clip);
        }
        public void PlayOneShot(AudioClip clip)
        {
            System.Console.WriteLine("sound " + clip.name);
        }
    }
    public class AudioClip : Object
    {
        public float length;
    }
    // A blank placeholder: only its name.
    public class Texture : Object
    {
    }
    public class GUISkin : Object
    {
    }
    public class GUIStyle
    {
    }
}
