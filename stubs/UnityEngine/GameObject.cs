// Stand-in for UnityEngine.GameObject (Unity 4 engine), for running the game's scripts outside Unity.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>An object of the scene (or of a prefab): a name, a tag, a Transform and components.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        /// <summary>Part of a prefab template: outside the scene, no lifecycle.</summary>
        internal bool isPrefab;

        private bool isActive = true;
        private string objectTag = "Untagged";

        /// <summary>Creates an active root object of the scene.</summary>
        public GameObject() : this("New Game Object")
        {
        }

        /// <summary>Creates an active root object of the scene.</summary>
        public GameObject(string name) : this(name, false)
        {
            Engine.AddRoot(this);
        }

        /// <summary>Creates an object outside the scene (a prefab part, or a copy being built).</summary>
        internal GameObject(string name, bool isPrefab)
        {
            this.name = name;
            this.isPrefab = isPrefab;
            Transform t = new Transform();
            t.owner = this;
            transform = t;
            components.Add(t);
        }

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public string tag
        {
            get { return objectTag; }
            // Any string is kept as the tag here, while Unity throws an exception when a tag that
            // is not defined in its tag manager is set.
            set { objectTag = value; }
        }

        public bool activeSelf
        {
            get { return isActive; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!isActive)
                {
                    return false;
                }
                Transform parent = transform.parent;
                return ReferenceEquals(parent, null) || parent.gameObject.activeInHierarchy;
            }
        }

        /// <summary>Unity 4 shortcut for GetComponent&lt;Renderer&gt;().</summary>
        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public void SetActive(bool value)
        {
            isActive = value;
            if (value && !isPrefab)
            {
                Engine.WakeHierarchy(this);
            }
        }

        /// <summary>Sets activeSelf without lifecycle calls (copies and prefabs being built).</summary>
        internal void SetActiveQuietly(bool value)
        {
            isActive = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
            {
                return transform;
            }
            Component component = AttachNew(componentType);
            if (!isPrefab)
            {
                Engine.Register(component);
                if (activeInHierarchy)
                {
                    Engine.WakeComponent(component);
                }
            }
            return component;
        }

        /// <summary>Creates a component of that type on this object, without any lifecycle call.</summary>
        internal Component AttachNew(Type componentType)
        {
            if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                throw new ArgumentException("AddComponent: " + componentType + " is not a component type.");
            }
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.owner = this;
            components.Add(component);
            return component;
        }

        /// <summary>The first component that is a T (class, base class or interface), else null.</summary>
        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (!component.destroyed && component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (!component.destroyed && type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        /// <summary>Every component that is of that type (the host reads them).</summary>
        public Component[] GetComponents(Type type)
        {
            return components.FindAll(component => !component.destroyed && type.IsInstanceOfType(component)).ToArray();
        }

        /// <summary>An active object of the scene with that name; "a/b" is a path from a root object.</summary>
        public static GameObject Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = path.Substring(0, slash);
                string rest = path.Substring(slash + 1);
                foreach (GameObject root in Engine.Roots)
                {
                    if (root.name == rootName)
                    {
                        Transform found = root.transform.FindChild(rest);
                        if (found != null && found.gameObject.activeInHierarchy)
                        {
                            return found.gameObject;
                        }
                    }
                }
                return null;
            }
            foreach (GameObject root in Engine.Roots)
            {
                GameObject found = FindActiveByName(root, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static GameObject FindActiveByName(GameObject obj, string name)
        {
            if (!obj.activeSelf || obj.destroyed)
            {
                return null;
            }
            if (obj.name == name)
            {
                return obj;
            }
            foreach (Transform child in obj.transform.children)
            {
                GameObject found = FindActiveByName(child.gameObject, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, false, true);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, true, true);
        }

        /// <summary>
        /// Calls the method on every component that has it. Exceptions reach the caller.
        /// Returns whether some component received it.
        /// </summary>
        internal bool SendMessage(string methodName, object value, bool hasValue, bool requireReceiver)
        {
            if (destroyed || !activeInHierarchy)
            {
                return false;
            }
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                if (component.destroyed)
                {
                    continue;
                }
                MethodInfo method = LifecycleMethods.FindMessage(component.GetType(), methodName, hasValue);
                if (method == null)
                {
                    continue;
                }
                received = true;
                object[] args = null;
                if (method.GetParameters().Length == 1)
                {
                    Type parameterType = method.GetParameters()[0].ParameterType;
                    object arg = value;
                    if (arg == null && parameterType.IsValueType)
                    {
                        arg = Activator.CreateInstance(parameterType);
                    }
                    args = new object[] { arg };
                }
                try
                {
                    method.Invoke(component, args);
                }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
            if (!received && requireReceiver)
            {
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
            return received;
        }

        /// <summary>This object and every object below it, parents first.</summary>
        internal IEnumerable<GameObject> Hierarchy()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
            {
                foreach (GameObject below in child.gameObject.Hierarchy())
                {
                    yield return below;
                }
            }
        }
    }
}
