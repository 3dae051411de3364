// Stand-in for the "SaveData" PlayerPrefs/JSON helper script the game used (not its code): an object
// is kept as JSON (its public fields, arrays included) in PlayerPrefs under its key and read back.
using System.Text.Json;
using UnityEngine;

public static class SaveData
{
	static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

	public static T GetClass<T>(string key, T defaultValue) where T : class, new()
	{
		string json = PlayerPrefs.GetString(key, null);
		if (json == null)
			return defaultValue;
		return JsonSerializer.Deserialize<T>(json, options);
	}

	public static void SetClass<T>(string key, T obj) where T : class, new()
	{
		PlayerPrefs.SetString(key, JsonSerializer.Serialize(obj, options));
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}
}
