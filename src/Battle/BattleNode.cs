/*
 * Runs a battle on a one-second timer from Timers. StartBattle sets the life bars and skill states
 * and starts Tick. CheckOver runs after every tick and every successful click; it stops the timer
 * and reports the result once through onBattleEnd. The ticks and the button handlers share the
 * bullet count, the skill charges and the over flag, and the life bars' values are the health
 * itself.
 */
using FairyGUI;
using GameLib.NotificationCenter;

namespace Battle
{
	/// <summary>
	/// A battle: each second, while not paused, the shooting cowboys hit the enemy and the enemy hits
	/// back; the shoot button fires a volley, the hero and weapon skills hit hard once charged. The
	/// battle ends when either side has no life left.
	/// </summary>
	public class BattleNode : GComponent
	{
		public GProgressBar enemyLife;
		public GProgressBar teamLife;
		public LeftSwingNode leftSwingNode;
		public EquipmentSkillButtonNode equipmentSkillButtonNode;
		public ShootAndSkillNode shootAndSkillNode;
		public BattleGuideMaskNode guideMaskNode;
		public const string URL = "ui://b4tt1e00node";

		/// <summary>
		/// Damage of one automatic shot per tick; the shoot button does VolleyDamage, the skills do
		/// their own amounts, and EnemyDamage is what the team loses each tick.
		/// </summary>
		const int ShootDamage = 5;
		const int VolleyDamage = 10;
		const int HeroSkillDamage = 40;
		const int WeaponSkillDamage = 30;
		const int EnemyDamage = 4;
		/// <summary>
		/// Ticks a skill needs after use before it turns Ready again; both charges count up on
		/// every unpaused tick.
		/// </summary>
		const int SkillChargeTime = 2;

		public System.Action<BattleResultStatus> onBattleEnd;
		bool _paused;
		/// <summary>
		/// Automatic fire each tick needs this. pauseGame clears it and only RecoverShootAnimation
		/// sets it back, so resumeGame alone leaves the cowboys not shooting.
		/// </summary>
		bool _shooting = true;
		bool _over;
		/// <summary>
		/// Shared by automatic shots and the shoot button; each shot uses one, and both stop at 0.
		/// </summary>
		int _bullets = 30;
		int _heroCharge;
		int _weaponCharge;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			enemyLife = (GProgressBar)GetChildAt(0);
			teamLife = (GProgressBar)GetChildAt(1);
			leftSwingNode = (LeftSwingNode)GetChildAt(2);
			equipmentSkillButtonNode = (EquipmentSkillButtonNode)GetChildAt(3);
			shootAndSkillNode = (ShootAndSkillNode)GetChildAt(4);
			guideMaskNode = (BattleGuideMaskNode)GetChildAt(5);

			shootAndSkillNode.shootButton.onClick.Add(OnClickShoot);
			shootAndSkillNode.heroSkillNode.heroSkillBtn.onClick.Add(OnClickHeroSkill);
			equipmentSkillButtonNode.weaponNode.onClick.Add(OnClickWeaponSkill);
		}

		public void StartBattle(int enemyLifeCount, bool hadWeaponSkill)
		{
			// With enemyLifeCount 60 and no clicks, 12 ticks of 5 damage empty the bar, if the
			// team bar outlasts the 48 damage it takes meanwhile.
			enemyLife.max = enemyLifeCount;
			enemyLife.value = enemyLifeCount;
			teamLife.value = teamLife.max;
			shootAndSkillNode.heroSkillNode.status = HeroSkillNodeStatus.Charging;
			equipmentSkillButtonNode.weaponNode.status = hadWeaponSkill ? EquipmentSkillNodeStatus.Charging : EquipmentSkillNodeStatus.NULL;
			equipmentSkillButtonNode.weaponNode.visible = hadWeaponSkill;
			ReloadView();
			// Interval 1 second; a repeat count of 0 makes Timers call Tick again and again until
			// Remove.
			Timers.inst.Add(1f, 0, Tick);
		}

		public void StopBattle()
		{
			// Removing Tick from the timer stops both the damage and the charging; the node's
			// fields keep their values.
			Timers.inst.Remove(Tick);
		}

		public void pauseGame()
		{
			_paused = true;
			_shooting = false;
		}

		public void resumeGame()
		{
			_paused = false;
		}

		/// <summary>
		/// The cowboys take up shooting again.
		/// </summary>
		public void RecoverShootAnimation()
		{
			_shooting = true;
		}

		void Tick(object param)
		{
			// A paused or finished battle skips the whole tick, the skill charging included.
			if (_paused || _over)
			{
				return;
			}
			if (_shooting && _bullets > 0)
			{
				_bullets--;
				Hit(ShootDamage);
			}
			// Team life stops at 0, so CheckOver sees 0 and not a negative value.
			teamLife.value = System.Math.Max(0, teamLife.value - EnemyDamage);
			_heroCharge++;
			_weaponCharge++;
			// A skill turns Ready only from Charging, so a weapon skill left NULL, when the team
			// has none, never becomes usable.
			if (shootAndSkillNode.heroSkillNode.status == HeroSkillNodeStatus.Charging && _heroCharge >= SkillChargeTime)
			{
				shootAndSkillNode.heroSkillNode.status = HeroSkillNodeStatus.Ready;
			}
			if (equipmentSkillButtonNode.weaponNode.status == EquipmentSkillNodeStatus.Charging && _weaponCharge >= SkillChargeTime)
			{
				equipmentSkillButtonNode.weaponNode.status = EquipmentSkillNodeStatus.Ready;
			}
			ReloadView();
			// Each second that a skill waits to be used, the guides may show it.
			if (shootAndSkillNode.heroSkillNode.status == HeroSkillNodeStatus.Ready || equipmentSkillButtonNode.weaponNode.status == EquipmentSkillNodeStatus.Ready)
			{
				NotificationCenter.Default.Post(GuideNotification.GuideCheckTriggerUseSkillNotification, this, null);
			}
			// Checked last, so damage to both sides in this tick counts; if both reach 0 in the
			// same tick, the enemy's empty bar makes it a Win.
			CheckOver();
		}

		void OnClickShoot()
		{
			// A volley is refused while paused, after the end or with no bullets, and it draws on
			// the same bullets as automatic fire.
			if (_paused || _over || _bullets <= 0)
			{
				return;
			}
			_bullets--;
			Hit(VolleyDamage);
			ReloadView();
			NotificationCenter.Default.Post(GuideNotification.GuideStepShootBattleEndNotification, this, null);
			CheckOver();
		}

		void OnClickHeroSkill()
		{
			var node = shootAndSkillNode.heroSkillNode;
			// Only Tick makes a skill Ready, so after use it waits SkillChargeTime unpaused ticks:
			// the charge is reset to 0, and the second tick after that makes it Ready.
			if (_over || node.status != HeroSkillNodeStatus.Ready)
			{
				return;
			}
			node.status = HeroSkillNodeStatus.Charging;
			_heroCharge = 0;
			Hit(HeroSkillDamage);
			ReloadView();
			NotificationCenter.Default.Post(GuideNotification.GuideStepHeroSkillBattleEndNotification, this, null);
			CheckOver();
		}

		void OnClickWeaponSkill()
		{
			var node = equipmentSkillButtonNode.weaponNode;
			if (_over || node.status != EquipmentSkillNodeStatus.Ready)
			{
				return;
			}
			node.status = EquipmentSkillNodeStatus.Charging;
			_weaponCharge = 0;
			Hit(WeaponSkillDamage);
			ReloadView();
			NotificationCenter.Default.Post(GuideNotification.GuideStepEquipmentSkillBattleEndNotification, this, null);
			CheckOver();
		}

		void Hit(int damage)
		{
			enemyLife.value = System.Math.Max(0, enemyLife.value - damage);
		}

		void ReloadView()
		{
			leftSwingNode.bulletListNode.text = _bullets.ToString();
			shootAndSkillNode.heroSkillNode.heroSkillBtn.grayed = shootAndSkillNode.heroSkillNode.status != HeroSkillNodeStatus.Ready;
			equipmentSkillButtonNode.weaponNode.grayed = equipmentSkillButtonNode.weaponNode.status != EquipmentSkillNodeStatus.Ready;
		}

		void CheckOver()
		{
			// If the battle is already over, or both sides still have life, nothing happens; _over
			// makes the end fire only once, even if a later click reaches here.
			if (_over || (enemyLife.value > 0 && teamLife.value > 0))
			{
				return;
			}
			_over = true;
			StopBattle();
			if (onBattleEnd != null)
			{
				// An empty enemy bar wins even when the team bar is empty too.
				onBattleEnd(enemyLife.value <= 0 ? BattleResultStatus.Win : BattleResultStatus.Lose);
			}
		}
	}
}
