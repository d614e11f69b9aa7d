// Stand-in-only helper of the engine stand-in (Unity 4): finds message and lifecycle methods by name, as Unity does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Looks methods up by name, public or private, on the most-derived type first
    /// (a derived method hides the base one). Fields of that name are not methods. Cached per type.
    /// </summary>
    internal static class LifecycleMethods
    {
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<(Type, string), MethodInfo> parameterless = new Dictionary<(Type, string), MethodInfo>();
        private static readonly Dictionary<(Type, string, bool), MethodInfo> messages = new Dictionary<(Type, string, bool), MethodInfo>();

        /// <summary>A parameterless instance method of that name, or null.</summary>
        internal static MethodInfo Find(Type type, string name)
        {
            if (!parameterless.TryGetValue((type, name), out MethodInfo found))
            {
                found = Search(type, name, 0, 0);
                parameterless[(type, name)] = found;
            }
            return found;
        }

        /// <summary>
        /// A method of that name with 0 or 1 parameter, or null. With a value the 1-parameter
        /// form is preferred, without one the parameterless form.
        /// </summary>
        internal static MethodInfo FindMessage(Type type, string name, bool hasValue)
        {
            if (!messages.TryGetValue((type, name, hasValue), out MethodInfo found))
            {
                found = hasValue
                    ? Search(type, name, 1, 1) ?? Search(type, name, 0, 0)
                    : Search(type, name, 0, 0) ?? Search(type, name, 1, 1);
                messages[(type, name, hasValue)] = found;
            }
            return found;
        }

        private static MethodInfo Search(Type type, string name, int minParameters, int maxParameters)
        {
            for (Type current = type; current != null && current != typeof(object); current = current.BaseType)
            {
                foreach (MethodInfo method in current.GetMethods(Declared))
                {
                    if (method.Name != name || method.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    int count = method.GetParameters().Length;
                    if (count >= minParameters && count <= maxParameters)
                    {
                        return method;
                    }
                }
            }
            return null;
        }
    }
}
