/*
 * Each cell maps its BattleModeType to a system name, which drives its unlock check, its name, its
 * title and its stored flag key. The shown page depends on the system being unlocked and on that
 * flag being stored. playLeagueUnlockAnimation stores the flag, waits one second, switches the
 * page and calls back. A tap on an unlocked cell opens its mode's window.
 */
using DG.Tweening;
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// One battle of the battle list: its background opens the battle once its system is unlocked.
	/// A newly unlocked battle looks locked until its unlock animation has played.
	/// </summary>
	public class BattleRankCellNode : GComponent
	{
		public Controller lockStatus;
		public GButton bg;
		public GTextField title;
		public const string URL = "ui://i5c3g3lsqbwfadihx";

		public BattleModeType mode;
		public bool guidePlayUnlockAni;

		/// <summary>
		/// Seconds before the cell switches to "unlocked" and runs the callback.
		/// </summary>
		const float UnlockAniTime = 1f;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			lockStatus = GetControllerAt(0);
			bg = (GButton)GetChildAt(0);
			title = (GTextField)GetChildAt(1);

			bg.onClick.Add(OnClickBg);
		}

		/// <summary>
		/// The system that opens each battle.
		/// </summary>
		public static string SystemName(BattleModeType mode)
		{
			switch (mode)
			{
				case BattleModeType.PVE:
					return "pveBattle";
				case BattleModeType.League:
					return "league";
				case BattleModeType.CupRank:
					return "cupRank";
				case BattleModeType.Raid:
					return "raidEntry";
				// Every mode not listed, Trial among them, maps to "caveOfTrials".
				default:
					return "caveOfTrials";
			}
		}

		bool IsUnlocked
		{
			get { return DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked(SystemName(mode)); }
		}

		string UnlockAniKey
		{
			get { return "battleUnlockAni_" + SystemName(mode); }
		}

		public void SetMode(BattleModeType battleMode)
		{
			mode = battleMode;
			// The system name doubles as the cell's name, so it can be found by name.
			name = SystemName(mode);
			title.text = SystemName(mode);
			// For example, league unlocked but with "battleUnlockAni_league" not yet stored gives
			// "locked".
			lockStatus.selectedPage = IsUnlocked && Common.BoolFromUserDefaults(UnlockAniKey) ? "unlocked" : "locked";
		}

		/// <summary>
		/// Shows the cell opening; the callback runs when the animation ends.
		/// </summary>
		public void playLeagueUnlockAnimation(TweenCallback callback)
		{
			// The flag is stored before the wait, so a SetMode during that second, with the system
			// unlocked, already shows "unlocked".
			Common.SetBoolToUserDefaults(true, UnlockAniKey);
			FairyGUIAction.CreateSequence(this).AppendInterval(UnlockAniTime).AppendCallback(() =>
			{
				lockStatus.selectedPage = "unlocked";
				if (callback != null)
				{
					callback();
				}
			});
		}

		void OnClickBg()
		{
			// Taps are ignored while the system is locked, whatever page is shown.
			if (!IsUnlocked)
			{
				return;
			}
			// A mode with no case here opens nothing.
			switch (mode)
			{
				case BattleModeType.League:
					PopupManager.Instance.ShowWindow(new LeagueMainWindow());
					break;
				case BattleModeType.CupRank:
					PopupManager.Instance.ShowWindow(new ChampionMainWindow());
					// CupRank is the only mode that posts a guide step after its window opens.
					NotificationCenter.Default.Post(GuideNotification.GuideStepChampionMainNotification, this, null);
					break;
				case BattleModeType.PVE:
					PopupManager.Instance.ShowWindow(new PVEAdventureWindow(false));
					break;
				case BattleModeType.Trial:
					PopupManager.Instance.ShowWindow(new TrialWindow());
					break;
				case BattleModeType.Raid:
					PopupManager.Instance.ShowWindow(new RaidWindow());
					break;
			}
		}
	}
}
