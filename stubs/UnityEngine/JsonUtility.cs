// Stand-in for the Unity engine: JsonUtility.FromJsonOverwrite fills an object's serialized fields from JSON
// (nested classes, arrays, lists, enums by name or number); the host loads the game's data files with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				Fill(document.RootElement, objectToOverwrite);
			}
		}

		private static void Fill(JsonElement element, object target)
		{
			Dictionary<string, FieldInfo> fields = new Dictionary<string, FieldInfo>();
			foreach (FieldInfo f in Serialization.Fields(target.GetType()))
			{
				fields[f.Name] = f;
			}
			foreach (JsonProperty property in element.EnumerateObject())
			{
				FieldInfo field;
				if (fields.TryGetValue(property.Name, out field) && !typeof(Object).IsAssignableFrom(field.FieldType))
				{
					field.SetValue(target, Read(property.Value, field.FieldType, field.GetValue(target)));
				}
			}
			Serialization.FillDefaults(target);
		}

		private static object Read(JsonElement value, Type type, object current)
		{
			if (value.ValueKind == JsonValueKind.Null)
			{
				return null;
			}
			if (type == typeof(string))
			{
				return value.GetString();
			}
			if (type == typeof(bool))
			{
				return value.ValueKind == JsonValueKind.Number ? value.GetInt32() != 0 : value.GetBoolean();
			}
			if (type.IsEnum)
			{
				return value.ValueKind == JsonValueKind.String ? Enum.Parse(type, value.GetString()) : Enum.ToObject(type, value.GetInt64());
			}
			if (type.IsPrimitive)
			{
				return Convert.ChangeType(value.GetDouble(), type);
			}
			if (type.IsArray)
			{
				Type elementType = type.GetElementType();
				Array array = Array.CreateInstance(elementType, value.GetArrayLength());
				int i = 0;
				foreach (JsonElement item in value.EnumerateArray())
				{
					array.SetValue(Read(item, elementType, null), i++);
				}
				return array;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (JsonElement item in value.EnumerateArray())
				{
					list.Add(Read(item, type.GetGenericArguments()[0], null));
				}
				return list;
			}
			object result = current ?? Serialization.Create(type);
			Fill(value, result);
			return result;
		}
	}
}
