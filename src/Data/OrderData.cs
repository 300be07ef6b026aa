using System.Collections.Generic;
using Google.Protobuf.Collections;

/// <summary>
/// One order: its config and the server's record of it (Data), which later reloads merge into.
/// </summary>
public class OrderData
{
	public Dictionary<string, object> Data { get; private set; } = new Dictionary<string, object>();

	public int Id { get; private set; }

	public int UnlockLevel { get; private set; }

	public OrderConfig Config
	{
		get { return DataHandler<OrderDataHandler>.Instance.GetCacheConfig(Id); }
	}

	public int OreId
	{
		get { return Config.OreId; }
	}

	/// <summary>
	/// What one order asks for.
	/// </summary>
	public RepeatedField<ObjectKeyCount> Request
	{
		get { return Config.Request; }
	}

	/// <summary>
	/// The batch size the player chose for this order.
	/// </summary>
	public long SelectCount
	{
		get
		{
			OrderDataHandler handler = DataHandler<OrderDataHandler>.Instance;
			return handler.GetSelectCount(handler.GetSelectIndex(Id));
		}
	}

	/// <summary>
	/// The request times SelectCount; for select all (AllSelectCount), times the most batches the
	/// player's objects cover, at least one.
	/// </summary>
	public List<ObjectKeyCount> MultiplyRequest
	{
		get
		{
			long selectCount = SelectCount;
			if (selectCount == OrderDataHandler.AllSelectCount)
			{
				selectCount = long.MaxValue;
				foreach (var request in Request)
				{
					if (request.Count > 0)
					{
						selectCount = System.Math.Min(selectCount, ConfigHandler<ObjectDataHandler>.Instance.GetCount(request.Key) / request.Count);
					}
				}
				selectCount = selectCount == long.MaxValue ? 1 : System.Math.Max(selectCount, 1);
			}
			List<ObjectKeyCount> list = new List<ObjectKeyCount>();
			foreach (var request in Request)
			{
				list.Add(new ObjectKeyCount(request.Key, request.Count * selectCount));
			}
			return list;
		}
	}

	public void ReloadData(Dictionary<string, object> data)
	{
		Data.addEntriesFromDictionary(data);
		Id = Data.intValue("id", Id);
	}

	public void ReloadUnlockData()
	{
		UnlockLevel = Config.UnlockLevel;
	}
}
