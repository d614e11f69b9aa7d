// Stand-in-only helper of the engine stand-in (Unity 4): reads a Resources/*.prefab text file into a prefab GameObject.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    /// <summary>
    /// Reads the prefab text format: one line per object, root ('.') first:
    /// "path Component... field=value... tag=T active=false". Then wires each child to a parent's
    /// field of the child's name ("name" or "name[i]"), as Unity's serialized references.
    /// </summary>
    internal static class PrefabReader
    {
        private static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();
        private static bool loadedBesideAssemblies;
        private static readonly Regex ElementName = new Regex(@"^(.+)\[(\d+)\]$");

        internal static GameObject Read(string file)
        {
            GameObject root = new GameObject(Path.GetFileNameWithoutExtension(file), true);
            Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
            List<GameObject> order = new List<GameObject>();
            List<PrefabFieldSetting> settings = new List<PrefabFieldSetting>();
            string[] lines = File.ReadAllLines(file);

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] tokens = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                string path = tokens[0];
                GameObject obj;
                if (path == ".")
                {
                    obj = root;
                }
                else
                {
                    int slash = path.LastIndexOf('/');
                    GameObject parent = root;
                    if (slash >= 0 && !objects.TryGetValue(path.Substring(0, slash), out parent))
                    {
                        throw Error(file, i + 1, "parent of '" + path + "' is not declared before it");
                    }
                    obj = new GameObject(path.Substring(slash + 1), true);
                    obj.transform.SetParentKeepLocal(parent.transform);
                    order.Add(obj);
                }
                objects[path] = obj;

                for (int t = 1; t < tokens.Length; t++)
                {
                    string token = tokens[t];
                    int equals = token.IndexOf('=');
                    if (equals < 0)
                    {
                        Type type = FindComponentType(token);
                        if (type == null)
                        {
                            throw Error(file, i + 1, "unknown component type '" + token + "'");
                        }
                        if (type != typeof(Transform))
                        {
                            obj.AttachNew(type);
                        }
                        continue;
                    }
                    string key = token.Substring(0, equals);
                    string value = token.Substring(equals + 1);
                    if (key == "tag")
                    {
                        obj.tag = value;
                    }
                    else if (key == "active")
                    {
                        obj.SetActiveQuietly(bool.Parse(value));
                    }
                    else
                    {
                        settings.Add(new PrefabFieldSetting { target = obj, field = key, value = value, line = i + 1 });
                    }
                }
            }

            foreach (PrefabFieldSetting setting in settings)
            {
                Apply(setting, root, file);
            }
            foreach (GameObject child in order)
            {
                Wire(child);
            }
            return root;
        }

        /// <summary>Sets a public field or settable property on the first component that has it (Transform first).</summary>
        private static void Apply(PrefabFieldSetting setting, GameObject root, string file)
        {
            foreach (Component component in setting.target.components)
            {
                Type type = component.GetType();
                FieldInfo field = type.GetField(setting.field, BindingFlags.Instance | BindingFlags.Public);
                if (field != null)
                {
                    field.SetValue(component, Convert(setting.value, field.FieldType, root, file, setting.line));
                    return;
                }
                PropertyInfo property = type.GetProperty(setting.field, BindingFlags.Instance | BindingFlags.Public);
                if (property != null && property.CanWrite && property.GetSetMethod() != null)
                {
                    property.SetValue(component, Convert(setting.value, property.PropertyType, root, file, setting.line));
                    return;
                }
            }
            throw Error(file, setting.line, "no component of '" + setting.target.name + "' has a public field '" + setting.field + "'");
        }

        private static object Convert(string text, Type type, GameObject root, string file, int line)
        {
            try
            {
                if (type == typeof(string))
                {
                    return text.Replace("\\s", " ");
                }
                if (type == typeof(int))
                {
                    return int.Parse(text, CultureInfo.InvariantCulture);
                }
                if (type == typeof(float))
                {
                    return float.Parse(text, CultureInfo.InvariantCulture);
                }
                if (type == typeof(double))
                {
                    return double.Parse(text, CultureInfo.InvariantCulture);
                }
                if (type == typeof(bool))
                {
                    return bool.Parse(text);
                }
                if (type.IsEnum)
                {
                    return Enum.Parse(type, text);
                }
                if (type == typeof(Vector2))
                {
                    float[] v = Floats(text, 2);
                    return new Vector2(v[0], v[1]);
                }
                if (type == typeof(Vector3))
                {
                    float[] v = Floats(text, 3);
                    return new Vector3(v[0], v[1], v[2]);
                }
                if (typeof(Object).IsAssignableFrom(type))
                {
                    return Resolve(text, type, root);
                }
                if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
                {
                    string[] paths = text.Split(',');
                    Array array = Array.CreateInstance(type.GetElementType(), paths.Length);
                    for (int i = 0; i < paths.Length; i++)
                    {
                        array.SetValue(Resolve(paths[i], type.GetElementType(), root), i);
                    }
                    return array;
                }
            }
            catch (FormatException e)
            {
                throw Error(file, line, "bad value '" + text + "' for " + type.Name + ": " + e.Message);
            }
            catch (ArgumentException e)
            {
                throw Error(file, line, "bad value '" + text + "' for " + type.Name + ": " + e.Message);
            }
            throw Error(file, line, "cannot set a field of type " + type.Name);
        }

        private static float[] Floats(string text, int count)
        {
            float[] result = text.Split(',').Select(part => float.Parse(part, CultureInfo.InvariantCulture)).ToArray();
            if (result.Length != count)
            {
                throw new FormatException("expected " + count + " numbers");
            }
            return result;
        }

        /// <summary>The object at a path inside the prefab ('.' the root), or its component of the type.</summary>
        private static Object Resolve(string path, Type type, GameObject root)
        {
            Transform found = path == "." ? root.transform : root.transform.FindChild(path);
            if (found == null)
            {
                throw new ArgumentException("no object '" + path + "' in the prefab");
            }
            return ObjectOrComponent(found.gameObject, type);
        }

        private static Object ObjectOrComponent(GameObject obj, Type type)
        {
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                return obj;
            }
            return obj.GetComponent(type);
        }

        /// <summary>Assigns the child to its parent's components' field of the child's name (or array element).</summary>
        private static void Wire(GameObject child)
        {
            GameObject parent = child.transform.parent.gameObject;
            Match element = ElementName.Match(child.name);
            foreach (Component component in parent.components)
            {
                Type type = component.GetType();
                FieldInfo field = type.GetField(child.name, BindingFlags.Instance | BindingFlags.Public);
                if (field != null && typeof(Object).IsAssignableFrom(field.FieldType))
                {
                    field.SetValue(component, ObjectOrComponent(child, field.FieldType));
                    continue;
                }
                if (!element.Success)
                {
                    continue;
                }
                FieldInfo arrayField = type.GetField(element.Groups[1].Value, BindingFlags.Instance | BindingFlags.Public);
                if (arrayField == null || !arrayField.FieldType.IsArray)
                {
                    continue;
                }
                Type elementType = arrayField.FieldType.GetElementType();
                if (!typeof(Object).IsAssignableFrom(elementType))
                {
                    continue;
                }
                int index = int.Parse(element.Groups[2].Value, CultureInfo.InvariantCulture);
                Array array = (Array)arrayField.GetValue(component);
                if (array == null || array.Length <= index)
                {
                    Array grown = Array.CreateInstance(elementType, index + 1);
                    if (array != null)
                    {
                        Array.Copy(array, grown, array.Length);
                    }
                    array = grown;
                    arrayField.SetValue(component, array);
                }
                array.SetValue(ObjectOrComponent(child, elementType), index);
            }
        }

        /// <summary>A component type by simple name, from every loaded assembly (and those beside the program).</summary>
        private static Type FindComponentType(string name)
        {
            if (componentTypes.TryGetValue(name, out Type cached))
            {
                return cached;
            }
            Type found = SearchLoaded(name);
            if (found == null && !loadedBesideAssemblies)
            {
                LoadAssembliesBeside();
                found = SearchLoaded(name);
            }
            if (found != null)
            {
                componentTypes[name] = found;
            }
            return found;
        }

        private static Type SearchLoaded(string name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (Type type in types)
                {
                    if (type != null && (type.Name == name || type.FullName == name)
                        && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
                    {
                        return type;
                    }
                }
            }
            return null;
        }

        /// <summary>Loads every dll beside the program that is not loaded yet (the game's scripts may not be yet).</summary>
        private static void LoadAssembliesBeside()
        {
            loadedBesideAssemblies = true;
            HashSet<string> loaded = new HashSet<string>(
                AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name), StringComparer.OrdinalIgnoreCase);
            foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                if (loaded.Contains(Path.GetFileNameWithoutExtension(dll)))
                {
                    continue;
                }
                try
                {
                    Assembly.Load(AssemblyName.GetAssemblyName(dll));
                }
                catch (Exception)
                {
                    // Not a loadable assembly: skip it.
                }
            }
        }

        private static Exception Error(string file, int line, string message)
        {
            return new FormatException(file + ":" + line + ": " + message);
        }
    }
}
