// Stand-in for UnityEngine.JsonUtility: an object's public fields written as JSON and read back (numbers, strings,
// bools, enums as numbers, arrays, lists and nested classes). A read object is made without calling a constructor.
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
	public static class JsonUtility
	{
		public static string ToJson (object obj) { return obj == null ? "" : Write (obj).ToJsonString (); }

		public static T FromJson<T> (string json) { return (T)FromJson (json, typeof(T)); }

		public static object FromJson (string json, Type type) { return Read (JsonNode.Parse (json), type); }

		static JsonNode Write (object value)
		{
			if (value == null)
				return null;
			Type type = value.GetType ();
			if (type.IsPrimitive || type.IsEnum || value is string)
				return JsonSerializer.SerializeToNode (type.IsEnum ? Convert.ToInt32 (value) : value);
			if (value is IList) {
				JsonArray array = new JsonArray ();
				foreach (object item in (IList)value)
					array.Add (Write (item));
				return array;
			}
			JsonObject o = new JsonObject ();
			foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public))
				o [f.Name] = Write (f.GetValue (value));
			return o;
		}

		static object Read (JsonNode node, Type type)
		{
			if (node == null)
				return null;
			if (type.IsEnum)
				return Enum.ToObject (type, node.GetValue<int> ());
			if (type.IsPrimitive || type == typeof(string))
				return node.Deserialize (type);
			if (type.IsArray) {
				JsonArray items = node.AsArray ();
				Array array = Array.CreateInstance (type.GetElementType (), items.Count);
				for (int i = 0; i < items.Count; i++)
					array.SetValue (Read (items [i], type.GetElementType ()), i);
				return array;
			}
			if (typeof(IList).IsAssignableFrom (type)) {
				if (!type.IsGenericType)
					return null;
				IList list = (IList)Activator.CreateInstance (type);
				foreach (JsonNode item in node.AsArray ())
					list.Add (Read (item, type.GetGenericArguments () [0]));
				return list;
			}
			object value = type.GetConstructor (Type.EmptyTypes) != null ? Activator.CreateInstance (type) : RuntimeHelpers.GetUninitializedObject (type);
			JsonObject fields = node.AsObject ();
			foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public))
				if (fields.ContainsKey (f.Name))
					f.SetValue (value, Read (fields [f.Name], f.FieldType));
			return value;
		}
	}
}
