using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The foreman of a working mine, with his quick upgrade once the guide has shown it.
	/// </summary>
	public class ForemanNode : GComponent
	{
		public ForemanEduUpNode eduUpNode;
		public const string URL = "ui://i5c3g3lsc3lw26";

		int _mantoId;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			eduUpNode = (ForemanEduUpNode)GetChildAt(0);
			eduUpNode.upgradeBtn.onClick.Add(context =>
			{
				context.StopPropagation();
				TouchUpgrade();
			});
			NotificationCenter.Default.Register(GuideNotification.GuideCowboyShowQuickUpgradeNotification, this, msg => ShowQuickUpgrade());
		}

		public override void Dispose()
		{
			NotificationCenter.Default.RemoveRegister(this);
			base.Dispose();
		}

		public void Reload(int mantoId)
		{
			_mantoId = mantoId;
			var foreman = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(mantoId);
			visible = foreman != null;
			var button = (ButtonUI.SmallUpgradeButton)eduUpNode.upgradeBtn;
			bool canUpgrade = foreman != null && DataHandler<ForemanDataHandler>.Instance.getCanUpgradeLevelEatFoodDict(foreman.Id) != null;
			button.status.selectedPage = canUpgrade ? "normal" : "disable";
		}

		void ShowQuickUpgrade()
		{
			eduUpNode.visible = true;
			Reload(_mantoId);
		}

		/// <summary>
		/// The foreman eats the food for his next level.
		/// </summary>
		void TouchUpgrade()
		{
			var handler = DataHandler<ForemanDataHandler>.Instance;
			var foreman = handler.GetForemanByMantoId(_mantoId);
			var foods = foreman == null ? null : handler.getCanUpgradeLevelEatFoodDict(foreman.Id);
			if (foods == null)
			{
				return;
			}
			foreach (var food in foods)
			{
				DataHandler<FoodDataHandler>.Instance.ConsumeFood(ObjectConvert.toInt(food.Key), food.Value);
			}
			handler.ImproveForeman(foreman.Id);
			EducationNode.educationNode.mantoNode.ReloadTestUI();
			NotificationCenter.Default.Post(GuideNotification.GuideTouchMantoUpgradeBtnNotification, this, foreman.Id);
		}
	}
}
