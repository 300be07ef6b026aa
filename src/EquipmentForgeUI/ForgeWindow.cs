/*
 * Lets the player pick other equipment to feed into one piece, then forge it. The constructor
 * loads and binds the forge package, hooks the close, list and power-up clicks, then fills the
 * list through Reload. Clicks toggle pieces in and out of _consumes. Power-up hands the chosen
 * pieces to the equipment handler and blocks clicks for ForgeTime seconds. It then refills the
 * list and posts the guide's finish notification.
 */
using System.Collections.Generic;
using EquipmentForgeUI;
using FairyGUI;
using GameLib.NotificationCenter;

/// <summary>
/// Forges one equipment: the player chooses others of its kind to consume, then powers it up.
/// </summary>
public class ForgeWindow : Window, IPopupWindow
{
	public ForgeNode mainNode;
	readonly EquipmentData _equipment;
	/// <summary>
	/// Chosen pieces, in click order; cleared on every Reload because the cells are rebuilt.
	/// </summary>
	readonly List<EquipmentData> _consumes = new List<EquipmentData>();
	/// <summary>
	/// True from a power-up until its timer fires; cell and power-up clicks are ignored meanwhile.
	/// </summary>
	bool _forging;

	const float ForgeTime = 1f;

	public string ResourceName
	{
		get { return "ForgeNode"; }
	}

	public GComponent MainNode
	{
		get { return contentPane; }
	}

	public ForgeWindow(EquipmentData equipment)
	{
		// Without adding and binding first, CreateInstance's cast to ForgeNode would fail.
		UIPackage.AddPackage("UI/EquipmentForgeUI");
		EquipmentForgeUIBinder.BindAll();
		modal = true;
		_equipment = equipment;
		mainNode = ForgeNode.CreateInstance();
		contentPane = mainNode;
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
		mainNode.tipsNode.upgradeNode.upgradeList.onClickItem.Add(context => OnClickConsume((GButton)context.data));
		mainNode.powerUpBtn.onClick.Add(OnClickPowerUp);
		Reload();
	}

	void Reload()
	{
		_consumes.Clear();
		mainNode.titleLabel.text = Describe(_equipment);
		var list = mainNode.tipsNode.upgradeNode.upgradeList;
		list.RemoveChildrenToPool();
		foreach (var data in DataHandler<EquipmentDataHandler>.Instance.GetConsumeEquipments(_equipment))
		{
			var cell = list.AddItemFromPool().asButton;
			cell.name = "equipment" + data.id;
			cell.data = data;
			// Pooled cells can keep an old selection, so it is reset here.
			cell.selected = false;
			cell.title = Describe(data);
		}
	}

	static string Describe(EquipmentData data)
	{
		return Common.LocalizedStringForKey("equipment_" + data.type.ToString().ToLower()) + " " + data.id + "  Lv " + data.level;
	}

	/// <summary>
	/// A tap chooses the equipment to consume, or leaves it again.
	/// </summary>
	void OnClickConsume(GButton cell)
	{
		if (_forging)
		{
			return;
		}
		var data = (EquipmentData)cell.data;
		// Remove returns true when the piece was already chosen, so that tap deselects it.
		// Otherwise the cell is selected and the piece added. On a first tap Remove is false, so
		// the cell becomes selected; on a second tap Remove is true, so it becomes deselected.
		cell.selected = !_consumes.Remove(data);
		if (cell.selected)
		{
			_consumes.Add(data);
		}
		if (_consumes.Count > 0)
		{
			NotificationCenter.Default.Post(GuideNotification.GuideEquipmentCanUpgradeStarNotification, this, null);
		}
	}

	void OnClickPowerUp()
	{
		// Nothing is forged without at least one chosen piece, or while a forge is running.
		if (_forging || _consumes.Count == 0)
		{
			return;
		}
		_forging = true;
		DataHandler<EquipmentDataHandler>.Instance.Forge(_equipment, _consumes);
		NotificationCenter.Default.Post(GuideNotification.GuideForgeEquipmentNotification, this, null);
		// Fires once after ForgeTime seconds; Reload then drops the choice and lists what is left.
		Timers.inst.Add(ForgeTime, 1, param =>
		{
			_forging = false;
			Reload();
			NotificationCenter.Default.Post(GuideNotification.GuideForgeEquipmentOverNotification, this, null);
		});
	}
}
