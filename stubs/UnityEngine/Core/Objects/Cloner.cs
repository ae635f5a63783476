// Stand-in engine internals: the deep copy behind Instantiate (serialized fields, references remapped into the copy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly s_Engine = typeof(Object).Assembly;
        static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();

        // copies a hierarchy into inert (asset-like) objects; the caller places and activates it
        internal static GameObject CopyHierarchy(GameObject src, Dictionary<Object, Object> map)
        {
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject go = CopyObject(src, null, map, pairs);
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map, 0);
            return go;
        }

        static GameObject CopyObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(src.name, true) { tag = src.tag, layer = src.layer };
            go.m_ActiveSelf = src.m_ActiveSelf;
            if (src.transform is RectTransform) go.AddComponentInternal(typeof(RectTransform));
            map[src] = go;
            if (parent != null)
            {
                go.transform.m_Parent = parent;
                parent.m_Children.Add(go.transform);
            }
            foreach (var c in src.m_Components)
            {
                if (!Object.IsAlive(c)) continue;
                Component n = c is Transform ? go.transform : go.AttachNew(c.GetType());
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (var ch in src.transform.m_Children)
                CopyObject(ch.gameObject, go.transform, map, pairs);
            return go;
        }

        internal static Object CopyAsset(Object original)
        {
            if (original is Material m) return new Material(m);
            if (original.GetType().Assembly == s_Engine) return original.ShallowCopy();
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, copy, new Dictionary<Object, Object>(), 0);
            return copy;
        }

        static List<FieldInfo> SerializedFields(Type type)
        {
            if (s_Fields.TryGetValue(type, out var list)) return list;
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
                    if (t.Assembly != s_Engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    list.Add(f);
                }
            return s_Fields[type] = list;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (var f in SerializedFields(src.GetType()))
                if (TryCopy(f.GetValue(src), f.FieldType, map, depth, out object v)) f.SetValue(dst, v);
        }

        static bool TryCopy(object v, Type type, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (v is Object o && map.TryGetValue(o, out var m)) result = m;
                return true;
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string)) return true;
            // Value types are passed through unchanged. An Object reference inside a serializable
            // struct therefore still points at the source after Instantiate in this stub, whereas
            // Unity remaps it into the copy like any other serialized reference.
            if (type.IsValueType) return type.Assembly == s_Engine || type.IsDefined(typeof(SerializableAttribute), false);
            if (depth > 7) return false;
            if (type.IsArray && type.GetArrayRank() == 1)
            {
                Type et = type.GetElementType();
                if (v == null) return true;
                var src = (Array)v;
                var a = Array.CreateInstance(et, src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    if (!TryCopy(src.GetValue(i), et, map, depth + 1, out object e)) return false;
                    a.SetValue(e, i);
                }
                result = a;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = type.GetGenericArguments()[0];
                if (v == null) return true;
                var l = (IList)Activator.CreateInstance(type);
                foreach (var x in (IList)v)
                {
                    if (!TryCopy(x, et, map, depth + 1, out object e)) return false;
                    l.Add(e);
                }
                result = l;
                return true;
            }
            // When a serializable class field holds an instance of a subclass, this stub skips the
            // field and it keeps the copy's initial value. Unity instead serializes the value as
            // the declared field type, so its copy gets a base-type object carrying the shared
            // fields.
            if (type.IsClass && !type.IsAbstract && type.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(type)
                && type.IsDefined(typeof(SerializableAttribute), false))
            {
                // a null one comes out as a new default object, as the engine's serializer gives it
                if (v != null && v.GetType() != type) return false;
                object n;
                try { n = Activator.CreateInstance(type, true); }
                catch (MissingMethodException) { n = FormatterServices.GetUninitializedObject(type); }
                if (v != null) CopyFields(v, n, map, depth + 1);
                result = n;
                return true;
            }
            return false;
        }
    }
}
