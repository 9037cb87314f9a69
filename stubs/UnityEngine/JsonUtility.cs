// Stand-in for Unity's JsonUtility, handing on to System.Text.Json with Unity's rules: public
// fields are written and read (properties are not), and a class with no constructor free of
// arguments is made without calling one.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions
		{
			IncludeFields = true,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UnityRules } }
		};

		static void UnityRules(JsonTypeInfo info)
		{
			if (info.Kind != JsonTypeInfoKind.Object) return;
			for (int i = info.Properties.Count - 1; i >= 0; i--)
				if (!(info.Properties[i].AttributeProvider is FieldInfo)) info.Properties.RemoveAt(i);
			Type type = info.Type;
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) == null)
				info.CreateObject = () => RuntimeHelpers.GetUninitializedObject(type);
		}

		public static string ToJson(object obj)
		{
			return JsonSerializer.Serialize(obj, obj.GetType(), options);
		}

		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, options);
		}

		public static object FromJson(string json, Type type)
		{
			return JsonSerializer.Deserialize(json, type, options);
		}
	}
}
