/// <summary>
/// The player's adventure stages (table "pve").
/// </summary>
public class PveDataHandler : DataHandler<PveDataHandler>
{
	protected override void OnInit()
	{
		_tableName = "pve";
	}

	public bool checkStageIdIsPass(int stageId)
	{
		foreach (var passId in _userData.listValueForKey("passStageIds"))
		{
			if (ObjectConvert.toInt(passId, 0) == stageId)
			{
				return true;
			}
		}
		return false;
	}
}
