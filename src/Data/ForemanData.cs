using System.Collections.Generic;

public class ForemanData
{
	public int id;
	public int mantoId;

	public void ReloadData(Dictionary<string, object> data)
	{
		id = data.intValue("id", 0);
		mantoId = data.intValue("mantoId", 0);
	}
}
