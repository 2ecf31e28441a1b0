// Stands in for the Unity engine: Instantiate, the deep copy of an object. A GameObject is copied with
// its whole hierarchy (names, active flags, layers, local position/rotation/scale) and its components;
// a component's serialized fields are copied as the engine's serializer does: public fields and
// [SerializeField] fields (not static, readonly or [NonSerialized]) of serializable types (numbers,
// strings, enums, engine structs, engine objects, [Serializable] classes, arrays and List<T> of
// those). References to objects inside the copied hierarchy point at their copies; other fields keep
// the value the new component's constructor gave them. The copy then wakes up (Awake, OnEnable).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		const int MaxDepth = 7;

		internal static Object Clone(Object original)
		{
			if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (go == null && comp == null)
			{
				// Anything else is copied with MemberwiseClone, which copies every field,
				// serialized or not, and leaves reference fields sharing their objects. Unity
				// instead builds such a copy from the object's serialized data.
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.m_destroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			if (go == null) go = comp.gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CopyNode(go, map, pairs);
			root.name = go.name + "(Clone)";
			Transform rt = root.transform, ot = go.transform;
			rt.localPosition = ot.position;
			rt.localRotation = ot.rotation;
			foreach (var pair in pairs) CopyFields(pair.Key, pair.Value, map);
			SetLive(root);
			if (root.m_activeSelf) root.Activate();
			return comp == null ? (Object)root : map[comp];
		}

		static GameObject CopyNode(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.name, true);
			dst.m_activeSelf = src.m_activeSelf;
			dst.layer = src.layer;
			dst.tag = src.tag;
			dst.m_placeholder = src.m_placeholder;
			dst.m_fillDepth = src.m_fillDepth;
			map[src] = dst;
			map[src.transform] = dst.transform;
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.localRotation = src.transform.localRotation;
			dst.transform.localScale = src.transform.localScale;
			foreach (Component c in src.m_components)
			{
				if (c is Transform || c.m_destroyed) continue;
				Component copy = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
				copy.m_gameObject = dst;
				dst.m_components.Add(copy);
				Construct(copy);
				if (c is Behaviour) ((Behaviour)copy).m_enabled = ((Behaviour)c).m_enabled;
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in src.transform.m_children)
			{
				GameObject cc = CopyNode(child.m_gameObject, map, pairs);
				cc.transform.m_parent = dst.transform;
				dst.transform.m_children.Add(cc.transform);
			}
			return dst;
		}

		static void SetLive(GameObject go)
		{
			go.m_isAsset = false;
			foreach (Transform child in go.transform.m_children) SetLive(child.m_gameObject);
		}

		static void Construct(object obj)
		{
			ConstructorInfo ctor = obj.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (ctor == null) return;
			try { ctor.Invoke(obj, null); }
			catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
		}

		/// <summary>The serialized fields of the type and its bases below the engine's script classes.</summary>
		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					if (!Serializable(f.FieldType)) continue;
					yield return f;
				}
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Element(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Element(t.GetGenericArguments()[0]);
			if (t.IsValueType) return t.Namespace == "UnityEngine" || t.IsSerializable;
			return PlainSerializable(t);
		}

		static bool Element(Type t)
		{
			return !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) && Serializable(t);
		}

		static bool PlainSerializable(Type t)
		{
			return t.IsClass && t.IsSerializable && !t.IsAbstract && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly;
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			CopyFields(src, dst, map, 0);
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo f in SerializedFields(src.GetType()))
				f.SetValue(dst, Copy(f.GetValue(src), map, depth));
		}

		static object Copy(object value, Dictionary<Object, Object> map, int depth)
		{
			// A null stays null here. Unity's serializer turns a null array, List or serializable
			// class field into an empty array, an empty list or a new instance.
			if (value == null) return null;
			Object uo = value as Object;
			if ((object)uo != null)
			{
				Object mapped;
				return map.TryGetValue(uo, out mapped) ? mapped : uo;
			}
			// The value's own runtime type picks how it is copied, so a subclass instance held in
			// a base-typed field is copied as the subclass. Unity serializes such a field by its
			// declared type.
			Type t = value.GetType();
			if (t.IsValueType || value is string) return value;
			if (depth >= MaxDepth) return null;
			Array arr = value as Array;
			if (arr != null)
			{
				Array copy = Array.CreateInstance(t.GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) copy.SetValue(Copy(arr.GetValue(i), map, depth + 1), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null)
			{
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object item in list) copy.Add(Copy(item, map, depth + 1));
				return copy;
			}
			if (!PlainSerializable(t)) return value;
			object obj = RuntimeHelpers.GetUninitializedObject(t);
			Construct(obj);
			CopyFields(value, obj, map, depth + 1);
			return obj;
		}
	}
}
