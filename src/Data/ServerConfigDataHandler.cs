using System.Collections.Generic;

/// <summary>
/// The switches and values that the server gives at loading (getSystemConfig).
/// </summary>
public class ServerConfigDataHandler : ConfigHandler<ServerConfigDataHandler>
{
	public Dictionary<string, object> ServerConfig { get; private set; } = new Dictionary<string, object>();

	public void UpdateServerConfig(Dictionary<string, object> config)
	{
		ServerConfig = config ?? new Dictionary<string, object>();
	}
}
