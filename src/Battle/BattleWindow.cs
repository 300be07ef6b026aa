using FairyGUI;
using BattleOverUI;

namespace Battle
{
	/// <summary>
	/// A battle of the given mode as a popup. An adventure battle ends with its result window (a won
	/// stage is passed); a league battle is counted and closes.
	/// </summary>
	public class BattleWindow : Window, IPopupWindow
	{
		public BattleNode mainNode;
		readonly BattleModeType _mode;
		readonly int _stageId;

		const int BaseEnemyLife = 60;
		const int StageEnemyLife = 20;

		public string ResourceName
		{
			get { return "BattleNode"; }
		}

		public GComponent MainNode
		{
			get { return contentPane; }
		}

		public BattleWindow(BattleModeType mode, int stageId)
		{
			UIPackage.AddPackage("UI/BattleUI");
			BattleUIBinder.BindAll();
			modal = true;
			_mode = mode;
			_stageId = stageId;
			mainNode = (BattleNode)UIPackage.CreateObject("BattleUI", "BattleNode");
			contentPane = mainNode;
			mainNode.onBattleEnd = OnBattleEnd;
		}

		protected override void OnShown()
		{
			mainNode.StartBattle(BaseEnemyLife + StageEnemyLife * _stageId, DataHandler<BattleDataHandler>.Instance.hadWeaponSkill);
		}

		protected override void OnHide()
		{
			mainNode.StopBattle();
		}

		void OnBattleEnd(BattleResultStatus result)
		{
			if (_mode == BattleModeType.PVE)
			{
				if (result == BattleResultStatus.Win)
				{
					DataHandler<PveDataHandler>.Instance.PassStage(_stageId);
				}
				PopupManager.Instance.ShowWindow(new BattlePVEResultWindow(result, _stageId));
				return;
			}
			if (_mode == BattleModeType.League)
			{
				DataHandler<BattleDataHandler>.Instance.AddLeagueBattle();
			}
			PopupManager.Instance.HideWindow(this);
		}
	}
}
