/// <summary>
/// The player's battle record (table "battle"): how many league battles were fought, and
/// whether the team's weapon has a skill.
/// </summary>
public class BattleDataHandler : DataHandler<BattleDataHandler>
{
	protected override void OnInit()
	{
		_tableName = "battle";
	}

	public int battleLeagueCount
	{
		get { return _userData.intValue("leagueCount", 0); }
	}

	/// <summary>
	/// Whether the team's weapon has a skill to use in battle.
	/// </summary>
	public bool hadWeaponSkill
	{
		get { return _userData.boolValue("weaponSkill", false); }
	}

	public void AddLeagueBattle()
	{
		SetUserData("leagueCount", battleLeagueCount + 1, true);
	}
}
