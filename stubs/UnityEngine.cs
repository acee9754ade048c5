// Stand-in for the Unity engine.
namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Ignores rotation and shallow-copies each component, whereas Unity also applies the
        /// rotation and clones the whole object with its children.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => new() { position = position, components = original.components.ConvertAll(component => (Object)component.MemberwiseClone()) };
    }

    public class MonoBehaviour : Object { }

    public class GameObject : Object
    {
        public List<Object> components = [];
        public Vector3 position;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public struct Vector2(float x, float y);

    public struct Vector3
    {
        public float x, y, z;
    }

    public struct Quaternion { }

    public struct Rect(float x, float y, float width, float height);

    public class Texture2D(int width, int height)
    {
        public int width, height;

        // Reads the PNG header's size only.
        public bool LoadImage(byte[] data)
        {
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }

    public class Sprite
    {
        public Texture2D texture;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new() { texture = texture };
    }
}

namespace UnityEngine.Networking
{
    public static class NetworkServer
    {
        public static bool active;
        public static List<GameObject> spawned = [];

        public static void Spawn(GameObject obj) => spawned.Add(obj);
    }
}
