// Stand-in for UnityEngine.Component: a part of a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObjectField;

        public GameObject gameObject { get { return gameObjectField; } }
        public Transform transform { get { return gameObjectField.transform; } }
        public override string name { get { return gameObjectField.name; } set { gameObjectField.name = value; } }
        /// <summary>
        /// Read-only in this stub, unlike Unity, where setting a component's tag retags its
        /// GameObject.
        /// </summary>
        public string tag { get { return gameObjectField.tag; } }

        public T GetComponent<T>() where T : class { return gameObjectField.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObjectField.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : class { return gameObjectField.GetComponentsInChildren<T>(); }

        public void SendMessage(string methodName, SendMessageOptions options) { gameObjectField.SendMessage(methodName, null, options); }
    }
}
