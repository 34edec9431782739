// Stand-in for the framework's save-data accessor: each save type is one JSON file in the folder the setting "saveDataFolder" names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

/// <summary>Base of every save type.</summary>
public class SaveDataBase
{
}

/// <summary>The framework's list of downloaded text files.</summary>
public class FILE_LIST
{
}

public class SaveDataAccessor
{
	static Dictionary<Type, object> s_Data = new Dictionary<Type, object>();

	// Public fields only (as Unity's serializer), without [NonSerialized] ones.
	static JsonSerializerOptions s_Options = new JsonSerializerOptions
	{
		IncludeFields = true,
		TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnly } },
	};

	static void FieldsOnly(JsonTypeInfo info)
	{
		if (info.Kind != JsonTypeInfoKind.Object) return;
		for (int i = info.Properties.Count - 1; i >= 0; i--)
		{
			FieldInfo field = info.Properties[i].AttributeProvider as FieldInfo;
			if (field == null || (field.Attributes & FieldAttributes.NotSerialized) != 0) info.Properties.RemoveAt(i);
		}
	}

	static string PathOf(Type type)
	{
		return Path.Combine(AppContext.BaseDirectory, Settings.Get("saveDataFolder"), type.Name + ".json");
	}

	/// <summary>The data of that type: read from its file the first time, null when none was saved.</summary>
	protected static object Get(Type type)
	{
		object data;
		if (!s_Data.TryGetValue(type, out data))
		{
			string path = PathOf(type);
			data = File.Exists(path) ? JsonSerializer.Deserialize(File.ReadAllText(path), type, s_Options) : null;
			s_Data[type] = data;
		}
		return data;
	}

	protected static void Set(Type type, object data)
	{
		s_Data[type] = data;
	}

	/// <summary>Writes the data of that type to its file.</summary>
	public static void Save(Type type)
	{
		string path = PathOf(type);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, JsonSerializer.Serialize(Get(type), type, s_Options));
	}

	/// <summary>Deletes every saved file and forgets the data read from them.</summary>
	public static void DeleteAll()
	{
		s_Data.Clear();
		string folder = Path.GetDirectoryName(PathOf(typeof(SaveDataBase)));
		if (Directory.Exists(folder))
		{
			foreach (string path in Directory.GetFiles(folder, "*.json")) File.Delete(path);
		}
	}
}

public class SaveDataAccessor<T> : SaveDataAccessor where T : SaveDataBase
{
	public static T Data
	{
		get { return (T)Get(typeof(T)); }
		set { Set(typeof(T), value); }
	}
}
