/*
 * Lets ModuleManager drop, load and update each listed handler's table by its TableName.
 */
using System.Collections.Generic;

public interface IConfigHandler
{
	bool configLoaded { get; }
	string TableName { get; }
	void LoadConfig();
	void DropDB();
	void CleanCacheData();
	void LoadUserData(Dictionary<string, object> userData);
	void SetCacheData(object userData);
}
