using System;
using FairyGUI;

namespace AllianceUI
{
	/// <summary>
	/// One setting row of the alliance screen; setType says what it sets. Join steps through the
	/// join types and NeedLevel through the levels from 1 to the configured highest with the arrow
	/// buttons; NeedTrophies only shows the text given to setDesType.
	/// </summary>
	public class AllianceCreateTypeNode : FairyGUI.GComponent
	{
		AllianceSetType _setType;
		AllianceJoinType _joinType = AllianceJoinType.Join;

		public int level = 1;

		public AllianceSetType setType
		{
			get { return _setType; }
			set
			{
				_setType = value;
				arrow.selectedPage = value == AllianceSetType.NeedTrophies ? "hide" : "show";
				refresh();
			}
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			leftButton.onClick.Add(() => step(-1));
			rightButton.onClick.Add(() => step(1));
		}

		public void setDesType(string des)
		{
			valueLabel.text = des;
		}

		public void changeTypeCopy(AllianceJoinType type)
		{
			_joinType = type;
			refresh();
		}

		public void setLevel(int level)
		{
			this.level = level;
			refresh();
		}

		public AllianceJoinType getType()
		{
			return _joinType;
		}

		void step(int direction)
		{
			if (_setType == AllianceSetType.Join)
			{
				int count = Enum.GetValues(typeof(AllianceJoinType)).Length;
				_joinType = (AllianceJoinType)(((int)_joinType + direction + count) % count);
			}
			else if (_setType == AllianceSetType.NeedLevel)
			{
				int maxLevel = DataHandler<AllianceDataHandler>.Instance.AllianceConfigData.MaxNeedLevel;
				level = Math.Max(1, Math.Min(maxLevel, level + direction));
			}
			refresh();
		}

		void refresh()
		{
			if (_setType == AllianceSetType.Join)
			{
				valueLabel.text = Common.LocalizedStringForKey("AllianceJoinType" + _joinType, true);
			}
			else if (_setType == AllianceSetType.NeedLevel)
			{
				valueLabel.text = level.ToString();
			}
		}

		public static AllianceCreateTypeNode CreateInstance()
		{
			return (AllianceCreateTypeNode)UIPackage.CreateObject("AllianceUI", "AllianceCreateTypeNode");
		}

		public const string URL = "ui://r7qfpu7elw7h8";

		/// <summary>
		/// "show" or "hide" the arrows
		/// </summary>
		public FairyGUI.Controller arrow;

		public FairyGUI.GButton leftButton;

		public FairyGUI.GTextField valueLabel;

		public FairyGUI.GButton rightButton;

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			arrow = this.GetControllerAt(0);
			leftButton = (FairyGUI.GButton)this.GetChildAt(0);
			valueLabel = (FairyGUI.GTextField)this.GetChildAt(1);
			rightButton = (FairyGUI.GButton)this.GetChildAt(2);
		}
	}
}
