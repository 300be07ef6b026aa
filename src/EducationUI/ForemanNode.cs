/*
 * Shows the foreman of the mine given to Reload, with a skill button and a quick-upgrade button. A
 * repeating one-second timer writes the remaining cooldown into the skill title and posts an end
 * notification when a tracked cooldown reaches zero. A tap uses the ready skill, or refreshes a
 * resting one if that is unlocked, or feeds the upgrade foods. Dispose removes the timer and the
 * registration.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace EducationUI
{
	/// <summary>
	/// The foreman of a working mine, with his quick upgrade once the guide has shown it, and his
	/// skill: ready, a tap uses it; resting, a tap ends the rest for diamonds once that is unlocked.
	/// </summary>
	public class ForemanNode : GComponent
	{
		public ForemanEduUpNode eduUpNode;
		public GButton skillButton;
		public GGraph guideTouchNode;
		public const string URL = "ui://i5c3g3lsc3lw26";

		int _mantoId;
		/// <summary>
		/// True while this node knows a cooldown is running. It lets UpdateSkill post the end
		/// notification on the one tick where the cooldown reaches zero.
		/// </summary>
		bool _cooling;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			eduUpNode = (ForemanEduUpNode)GetChildAt(0);
			skillButton = (GButton)GetChildAt(1);
			guideTouchNode = (GGraph)GetChildAt(2);
			skillButton.onClick.Add(context =>
			{
				// Stops the tap from reaching the enclosing mine node, whose own tap collects ore.
				context.StopPropagation();
				TouchSkill();
			});
			// A repeat count of 0 makes the FairyGUI timer run every second for as long as the
			// node lives, so Dispose must remove it.
			Timers.inst.Add(1, 0, UpdateSkill);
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
			Timers.inst.Remove(UpdateSkill);
			base.Dispose();
		}

		public void Reload(int mantoId)
		{
			_mantoId = mantoId;
			var foreman = DataHandler<ForemanDataHandler>.Instance.GetForemanByMantoId(mantoId);
			visible = foreman != null;
			var button = (ButtonUI.SmallUpgradeButton)eduUpNode.upgradeBtn;
			// The button is enabled only when the handler returns a food dictionary for the next
			// level; null means no upgrade.
			bool canUpgrade = foreman != null && DataHandler<ForemanDataHandler>.Instance.getCanUpgradeLevelEatFoodDict(foreman.Id) != null;
			button.status.selectedPage = canUpgrade ? "normal" : "disable";
			// If a rest is already running at reload, it is still tracked, so its end still gets
			// posted.
			_cooling = foreman != null && DataHandler<ForemanDataHandler>.Instance.GetSkillCooldown(foreman) > 0;
			UpdateSkill(null);
		}

		void UpdateSkill(object param)
		{
			var handler = DataHandler<ForemanDataHandler>.Instance;
			var foreman = handler.GetForemanByMantoId(_mantoId);
			int cooldown = foreman == null ? 0 : handler.GetSkillCooldown(foreman);
			// For example, a cooldown of 12 shows "12s", and a cooldown of 0 shows the localized
			// skill name. With no foreman, the cooldown counts as 0.
			skillButton.title = cooldown > 0 ? cooldown + "s" : Common.LocalizedStringForKey("foreman_skill");
			// Clearing _cooling right away makes later ticks at zero post nothing.
			if (_cooling && cooldown == 0)
			{
				_cooling = false;
				NotificationCenter.Default.Post(GuideNotification.GuideTriggerForemanCooldownEndNotification, this, _mantoId);
			}
		}

		void TouchSkill()
		{
			var handler = DataHandler<ForemanDataHandler>.Instance;
			var foreman = handler.GetForemanByMantoId(_mantoId);
			if (foreman == null)
			{
				return;
			}
			if (handler.GetSkillCooldown(foreman) == 0)
			{
				if (handler.UseSkill(foreman.Id))
				{
					_cooling = true;
					UpdateSkill(null);
					NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchForemanSkillButtonNotification, this, _mantoId);
					NotificationCenter.Default.Post(GuideNotification.GuideTriggerForemanCooldownNotification, this, _mantoId);
				}
				// Returns whether or not UseSkill succeeded, so a ready skill never reaches the
				// refresh branch.
				return;
			}
			// Short-circuiting means RefreshSkill is never called while foremanSkillRefresh is
			// locked.
			if (DataHandler<UnlockSystemDataHandler>.Instance.isSystemUnlocked("foremanSkillRefresh")
				&& handler.RefreshSkill(foreman.Id) == ServerErrorCode.NO_ERROR)
			{
				// The rest was ended by the refresh, so no cooldown-end notification should
				// follow.
				_cooling = false;
				UpdateSkill(null);
				NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchSpeedupButtonNotification, this, _mantoId);
			}
		}

		void ShowQuickUpgrade()
		{
			eduUpNode.visible = true;
			// Reloading after showing the upgrade node updates its button state for the current
			// mine.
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
			// Each entry pairs a food key, converted to an int id, with the count to consume.
			foreach (var food in foods)
			{
				DataHandler<FoodDataHandler>.Instance.ConsumeFood(ObjectConvert.toInt(food.Key), food.Value);
			}
			// ImproveForeman runs only after every food has been consumed. The mine UI is then
			// refreshed and the guide is told the foreman id.
			handler.ImproveForeman(foreman.Id);
			EducationNode.educationNode.mantoNode.ReloadTestUI();
			NotificationCenter.Default.Post(GuideNotification.GuideTouchMantoUpgradeBtnNotification, this, foreman.Id);
		}
	}
}
