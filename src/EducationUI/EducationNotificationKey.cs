/*
 * Holds string constants that name main-screen notifications. Each value equals its constant's
 * name, so code that posts and code that registers with the same constant use the same
 * notification key.
 */
namespace EducationUI
{
	/// <summary>
	/// Names of the notifications of the main screen.
	/// </summary>
	public class EducationNotificationKey
	{
		public const string BackHomeGuideCheckNotification = "BackHomeGuideCheckNotification";
		public const string EducationTabChangeNotification = "EducationTabChangeNotification";
		public const string GuideUnlockSystemNotification = "GuideUnlockSystemNotification";
		public const string GuideStepInRemindToSetForemanNotification = "GuideStepInRemindToSetForemanNotification";
		public const string GuideStepInRemindToUpgradeForemanNotification = "GuideStepInRemindToUpgradeForemanNotification";
		public const string GuideStepSecondPieceRewardShowNotification = "GuideStepSecondPieceRewardShowNotification";
		public const string GuideStepUnlockTradeTabNotification = "GuideStepUnlockTradeTabNotification";
	}
}
