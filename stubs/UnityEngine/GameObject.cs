// Stand-in of the Unity engine (not Unity itself): a flat scene object with a name, a tag, an
// active state and its components.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag;

        private bool active;
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            active = true;
            Engine.Objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public List<Component> Components
        {
            get { return components; }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            if (value)
            {
                Engine.Awaken(this);
            }
            else
            {
                Engine.StopCoroutines(this);
            }
        }

        public Component AddComponent(System.Type type)
        {
            Component component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Engine.Awaken(this);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Any tag string is accepted here; Unity throws when the tag is not defined in its tag
        /// manager.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject gameObject in Engine.Objects)
            {
                if (gameObject.active && gameObject.tag == tag)
                {
                    return gameObject;
                }
            }
            return null;
        }
    }
}
