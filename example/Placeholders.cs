// The host's placeholders for what Unity's scenes and prefabs held: objects carrying the project's own components,
// their inspector fields filled with blank widgets and objects named after the fields.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Placeholders
{
    // A child object under parent, placed locally.
    public static GameObject Child(GameObject parent, string name, Vector3 localPosition)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = localPosition;
        return go;
    }

    public static GameObject Child(GameObject parent, string name) { return Child(parent, name, Vector3.zero); }

    // A box collider on go, of the given size, optionally a trigger, with a tag and a layer.
    public static BoxCollider Box(GameObject go, Vector3 size, bool trigger, string tag, int layer)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        if (tag != null) go.tag = tag;
        go.layer = layer;
        return box;
    }

    // Fills each empty public field of c that holds an object or a widget with a child named after the field;
    // arrays get the sizes given (a child per element, named field + index), strings their field's name.
    public static void Fill(Component c, params object[] arraySizes)
    {
        Dictionary<string, int> sizes = new Dictionary<string, int>();
        for (int i = 0; i + 1 < arraySizes.Length; i += 2) sizes[(string)arraySizes[i]] = (int)arraySizes[i + 1];
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.DeclaringType.Assembly == typeof(GameObject).Assembly) continue;
            object value = f.GetValue(c);
            if (f.FieldType == typeof(string))
            {
                if (value == null) f.SetValue(c, f.Name);
            }
            else if (f.FieldType.IsArray && Holds(f.FieldType.GetElementType()))
            {
                Array a = value as Array;
                int n;
                if (a != null && a.Length > 0 && a.GetValue(0) != null || !sizes.TryGetValue(f.Name, out n)) continue;
                a = Array.CreateInstance(f.FieldType.GetElementType(), n);
                for (int i = 0; i < n; i++) a.SetValue(Make(c.gameObject, f.Name + i, f.FieldType.GetElementType()), i);
                f.SetValue(c, a);
            }
            else if (Holds(f.FieldType) && (value == null || value is UnityEngine.Object && !(UnityEngine.Object)value))
            {
                f.SetValue(c, Make(c.gameObject, f.Name, f.FieldType));
            }
        }
    }

    static bool Holds(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) && !t.IsAbstract; }

    static object Make(GameObject parent, string name, Type type)
    {
        GameObject go = Child(parent, name);
        if (type == typeof(GameObject)) return go;
        if (type == typeof(Transform)) return go.transform;
        return go.AddComponent(type);
    }
}
