// Stand-in-only helper of the engine stand-in (Unity 4): the deep copy behind Object.Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Copies a GameObject's whole hierarchy and its components as Unity's serializer does:
    /// public instance fields are copied; references into the copied hierarchy point at the copies.
    /// </summary>
    internal static class ObjectCloner
    {
        /// <summary>
        /// Copies a GameObject (or a component's GameObject, returning the copy's matching component).
        /// The copy is placed (position, rotation, parent, name), then comes alive in the scene.
        /// </summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent, string newName = null)
        {
            Component originalComponent = original as Component;
            GameObject source = originalComponent != null ? originalComponent.gameObject : (GameObject)original;

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyObject(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }

            copy.name = newName ?? source.name + "(Clone)";
            if (position.HasValue)
            {
                copy.transform.localPosition = position.Value;
            }
            if (rotation.HasValue)
            {
                copy.transform.localRotation = rotation.Value;
            }
            copy.transform.SetParentKeepLocal(parent);

            foreach (GameObject obj in copy.Hierarchy())
            {
                foreach (Component component in obj.components)
                {
                    Engine.Register(component);
                }
            }
            if (copy.activeInHierarchy)
            {
                Engine.WakeHierarchy(copy);
            }

            if (originalComponent != null)
            {
                return map[originalComponent];
            }
            return copy;
        }

        /// <summary>Builds the copy of the object and its children (components blank), outside the scene.</summary>
        private static GameObject CopyObject(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.tag = source.tag;
            copy.SetActiveQuietly(source.activeSelf);
            map[source] = copy;

            Transform from = source.transform;
            Transform to = copy.transform;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            to.localEulerAngles = from.localEulerAngles;
            map[from] = to;

            foreach (Component component in source.components)
            {
                if (component is Transform || component.destroyed)
                {
                    continue;
                }
                Component made = copy.AttachNew(component.GetType());
                if (component is Behaviour behaviour)
                {
                    ((Behaviour)made).enabled = behaviour.enabled;
                }
                map[component] = made;
            }

            foreach (Transform child in source.transform.children)
            {
                if (child.destroyed)
                {
                    continue;
                }
                GameObject childCopy = CopyObject(child.gameObject, map);
                childCopy.transform.SetParentKeepLocal(to);
            }
            return copy;
        }

        /// <summary>Copies the public instance fields, as Unity serializes them.</summary>
        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.IsInitOnly || field.IsLiteral || field.IsDefined(typeof(NonSerializedAttribute), false))
                {
                    continue;
                }
                if (typeof(Delegate).IsAssignableFrom(field.FieldType))
                {
                    continue;
                }
                field.SetValue(to, Remap(field.GetValue(from), map));
            }
        }

        /// <summary>A value for the copy: references into the copied hierarchy go to the copies.</summary>
        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value == null)
            {
                return null;
            }
            if (value is Object obj)
            {
                return map.TryGetValue(obj, out Object copy) ? copy : obj;
            }
            if (value is Array array)
            {
                Array result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    result.SetValue(Remap(array.GetValue(i), map), i);
                }
                return result;
            }
            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    list.Add(Remap(item, map));
                }
                return list;
            }
            return value;
        }
    }
}
