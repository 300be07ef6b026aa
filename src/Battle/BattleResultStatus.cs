/*
 * The outcome a battle reports through onBattleEnd: Lose or Win.
 */
namespace Battle
{
	public enum BattleResultStatus
	{
		Lose,
		Win
	}
}
