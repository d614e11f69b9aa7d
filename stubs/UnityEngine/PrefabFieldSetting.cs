// Stand-in-only helper of the engine stand-in (Unity 4): one "field=value" of a prefab file line, applied once all objects exist.
namespace UnityEngine
{
    internal sealed class PrefabFieldSetting
    {
        internal GameObject target;
        internal string field;
        internal string value;
        internal int line;
    }
}
