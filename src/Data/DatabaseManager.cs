using System.IO;
using UnityEngine;

/// <summary>
/// The local copy of the player's tables, a JSON file a table in the data folder.
/// </summary>
public class DatabaseManager : SingletonData<DatabaseManager>
{
	string _folder;

	public void OpenDB()
	{
		_folder = Path.Combine(Application.persistentDataPath, "db");
		Directory.CreateDirectory(_folder);
	}

	public void Save(string table, object data)
	{
		if (_folder != null)
		{
			File.WriteAllText(Path.Combine(_folder, table + ".json"), JsonParse.SerializeObject(data));
		}
	}

	public void DropDB()
	{
		var folder = Path.Combine(Application.persistentDataPath, "db");
		if (Directory.Exists(folder))
		{
			Directory.Delete(folder, true);
		}
	}
}
