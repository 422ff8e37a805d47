// Stand-in for the Unity engine: the base Object, its cloning (Instantiate) and destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Hosting;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	public class Object
	{
		private string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public override string ToString()
		{
			return name;
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && ReferenceEquals(o, null))
			{
				return false;
			}
			return this == o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = ReferenceEquals(x, null) || x.destroyed;
			bool yNull = ReferenceEquals(y, null) || y.destroyed;
			if (xNull || yNull)
			{
				return xNull && yNull;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, position, rotation);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (!ReferenceEquals(obj, null))
			{
				Engine.ScheduleDestroy(obj, t);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			if (go != null)
			{
				go.transform.root.gameObject.keepOnLoad = true;
			}
		}
	}

	// What Unity's serializer does with a component's fields: which fields it keeps, the defaults it fills in,
	// and the deep copy Instantiate makes of them.
	internal static class Serialization
	{
		private static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		public static FieldInfo[] Fields(Type type)
		{
			FieldInfo[] result;
			if (fieldCache.TryGetValue(type, out result))
			{
				return result;
			}
			List<FieldInfo> fields = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false) || f.Name.Contains("k__BackingField"))
					{
						continue;
					}
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
					{
						continue;
					}
					if (!IsSerializable(f.FieldType))
					{
						continue;
					}
					fields.Add(f);
				}
			}
			result = fields.ToArray();
			fieldCache[type] = result;
			return result;
		}

		public static bool IsSerializable(Type type)
		{
			if (type.IsArray)
			{
				return type.GetArrayRank() == 1 && IsSerializable(type.GetElementType());
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				return IsSerializable(type.GetGenericArguments()[0]);
			}
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
			{
				return true;
			}
			if (type.Namespace == "UnityEngine" && type.IsValueType)
			{
				return true;
			}
			return IsSerializableClass(type);
		}

		public static bool IsSerializableClass(Type type)
		{
			return !type.IsPrimitive && !type.IsEnum && !type.IsArray && !type.IsGenericType && !typeof(Object).IsAssignableFrom(type)
				&& type != typeof(string) && type.GetCustomAttribute<SerializableAttribute>(false) != null;
		}

		public static object Create(Type type)
		{
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				return Activator.CreateInstance(type, true);
			}
			return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
		}

		// Null serialized fields get what Unity's serializer would leave there.
		public static void FillDefaults(object target, int depth = 0)
		{
			if (depth > 7)
			{
				return;
			}
			foreach (FieldInfo f in Fields(target.GetType()))
			{
				Type t = f.FieldType;
				object value = f.GetValue(target);
				if (value != null)
				{
					if (IsSerializableClass(t))
					{
						FillDefaults(value, depth + 1);
					}
					continue;
				}
				if (t.IsArray)
				{
					f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				}
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				{
					f.SetValue(target, Activator.CreateInstance(t));
				}
				else if (IsSerializableClass(t))
				{
					object created = Create(t);
					FillDefaults(created, depth + 1);
					f.SetValue(target, created);
				}
			}
		}

		public static void CopyFields(object source, object target, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(source.GetType()))
			{
				f.SetValue(target, CopyValue(f.GetValue(source), map));
			}
		}

		public static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null)
			{
				return null;
			}
			Object obj = value as Object;
			if (!ReferenceEquals(obj, null))
			{
				Object mapped;
				return map.TryGetValue(obj, out mapped) ? mapped : obj;
			}
			Type t = value.GetType();
			if (t.IsValueType || value is string)
			{
				return value;
			}
			if (t.IsArray)
			{
				Array source = (Array)value;
				Array copy = Array.CreateInstance(t.GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++)
				{
					copy.SetValue(CopyValue(source.GetValue(i), map), i);
				}
				return copy;
			}
			if (value is IList && t.IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value)
				{
					copy.Add(CopyValue(item, map));
				}
				return copy;
			}
			object result = Create(t);
			CopyFields(value, result, map);
			return result;
		}
	}

	internal static class Cloner
	{
		public static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject;
			if (source == null)
			{
				// Anything that is neither a GameObject nor a Component, such as a Material, fails
				// this cast with an InvalidCastException here, whereas Unity's Instantiate clones
				// such assets too.
				source = ((Component)original).gameObject;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject clone;
			using (Engine.Defer())
			{
				clone = CloneObject(source, null, map, pairs);
				foreach (KeyValuePair<Component, Component> pair in pairs)
				{
					Serialization.CopyFields(pair.Key, pair.Value, map);
				}
			}
			clone.name = source.name + "(Clone)";
			if (position.HasValue)
			{
				clone.transform.position = position.Value;
			}
			if (rotation.HasValue)
			{
				clone.transform.rotation = rotation.Value;
			}
			Engine.Awaken(clone);
			return map[original];
		}

		private static GameObject CloneObject(GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject copy = new GameObject(source.name);
			copy.activeSelfValue = source.activeSelf;
			copy.layer = source.layer;
			Transform from = source.transform;
			Transform to = copy.transform;
			if (parent != null)
			{
				to.SetParentRaw(parent);
			}
			to.localPosition = from.localPosition;
			to.localEulerAngles = from.localEulerAngles;
			to.localScale = from.localScale;
			map[source] = copy;
			map[from] = to;
			foreach (Component c in source.components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component created = copy.AddComponent(c.GetType());
				map[c] = created;
				pairs.Add(new KeyValuePair<Component, Component>(c, created));
			}
			for (int i = 0; i < from.childCount; i++)
			{
				CloneObject(from.GetChild(i).gameObject, to, map, pairs);
			}
			return copy;
		}
	}
}
