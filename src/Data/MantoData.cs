using System.Collections.Generic;

public class MantoData
{
	public int id;
	public MantoStatus Status;

	public void ReloadData(Dictionary<string, object> data)
	{
		id = data.intValue("id", id);
		Status = (MantoStatus)data.intValue("status", (int)Status);
	}
}
