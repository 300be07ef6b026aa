/*
 * The constructor wires the tabs, list clicks and promote button, then calls Reload. List clicks
 * only record a choice: the food index in useEggNode, or the cowboy to eat in _eaten. PromoteEvent
 * acts on whichever tab is selected, and Reload afterwards rebuilds both lists and clears both
 * choices. Guide notifications are posted on showing, on tab and item clicks, and after promotion.
 */
using FairyGUI;
using GameLib.NotificationCenter;
using CowboyPackUI;

/// <summary>
/// Develops a cowboy: on the food tab the chosen food (useEggNode) raises its level, on the cowboy
/// tab the chosen idle cowboy is eaten for a star.
/// </summary>
public class CowboyPromoteWindow : Window, IPopupWindow
{
	public CowboyPromoteNode mainNode;
	/// <summary>
	/// The idle cowboy chosen to be eaten; null until a hired-list click, and reset by Reload.
	/// </summary>
	ForemanData _eaten;

	public string ResourceName
	{
		get { return "CowboyPromoteWindow"; }
	}

	public GComponent MainNode
	{
		get { return mainNode; }
	}

	public CowboyPromoteWindow(ForemanData foreman)
	{
		UIPackage.AddPackage("UI/CowboyPackUI");
		CowboyPackUIBinder.BindAll();
		modal = true;
		mainNode = CowboyPromoteNode.CreateInstance();
		mainNode.foremanData = foreman;
		contentPane = mainNode;
		var levelNode = mainNode.upgradeLevelNode;
		mainNode.closeButton.onClick.Add(() => PopupManager.Instance.HideWindow(this));
		mainNode.titleNode.foodTab.onClick.Add(() => levelNode.tab.selectedPage = "food");
		mainNode.titleNode.cowboyTab.onClick.Add(() =>
		{
			levelNode.tab.selectedPage = "cowboy";
			NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchConsumptionCowboyTabNotification, this, null);
		});
		levelNode.foodList.onClickItem.Add(context =>
		{
			// Passes 1 and the clicked food's list index to useEggNode; PromoteEvent reads count
			// and foodIndex back from it.
			levelNode.useEggNode.setCount(1, levelNode.foodList.GetChildIndex((GObject)context.data));
			NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchConsumptionFoodNotification, this, null);
		});
		levelNode.hiredList.onClickItem.Add(context =>
		{
			_eaten = ((HiredNode)context.data).ForemanData;
			mainNode.infoLabel.text = Info() + "\n" + Common.LocalizedStringForKey("cowboy_eat") + " " + _eaten.Id;
			NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchConsumptionAddFoodNotification, this, null);
		});
		mainNode.promoteBtn.onClick.Add(PromoteEvent);
		Reload();
	}

	protected override void OnShown()
	{
		NotificationCenter.Default.Post(GuideNotification.GuideCowboyUpgradeTierWindowNotification, this, null);
	}

	string Info()
	{
		var foreman = mainNode.foremanData;
		return Common.LocalizedStringForKey("manto_foreman") + " " + foreman.Id + "  Lv " + foreman.Level + "  ★" + foreman.Grade;
	}

	void Reload()
	{
		var foreman = mainNode.foremanData;
		mainNode.infoLabel.text = Info();
		mainNode.status.selectedPage = foreman.IsMaxLevel ? "promote" : "level";
		var levelNode = mainNode.upgradeLevelNode;
		levelNode.foodList.RemoveChildrenToPool();
		// Only foods with a positive count are listed, so a list index cannot be taken as a food
		// id.
		foreach (var food in DataHandler<FoodDataHandler>.Instance.GetFoodDatas(x => x.Count > 0))
		{
			var cell = (HiredNode)levelNode.foodList.AddItemFromPool();
			cell.name = "food" + food.Id;
			cell.foodNode.foodData = food;
			cell.title = Common.LocalizedStringForKey("food_" + food.Id) + " x" + food.Count;
		}
		levelNode.hiredList.RemoveChildrenToPool();
		foreach (var idle in DataHandler<ForemanDataHandler>.Instance.getNotInTeamForemans())
		{
			// The foreman being developed is left out, so it cannot be chosen to eat itself.
			if (idle.Id == foreman.Id)
			{
				continue;
			}
			var cell = (HiredNode)levelNode.hiredList.AddItemFromPool();
			cell.name = "cowboy" + idle.Id;
			cell.ForemanData = idle;
			cell.title = Common.LocalizedStringForKey("manto_foreman") + " " + idle.Id + "  Lv " + idle.Level;
		}
		// Clears the food choice and _eaten, so the next promote needs a fresh selection.
		levelNode.useEggNode.setCount(0, 0);
		_eaten = null;
	}

	void PromoteEvent()
	{
		var foremanHandler = DataHandler<ForemanDataHandler>.Instance;
		var foreman = mainNode.foremanData;
		var levelNode = mainNode.upgradeLevelNode;
		// On the cowboy tab nothing happens until a cowboy is chosen; the star-guide notice is
		// sent only if the developed foreman is at max level.
		if (levelNode.tab.selectedPage == "cowboy")
		{
			if (_eaten == null)
			{
				return;
			}
			foremanHandler.EatForeman(foreman.Id, _eaten.Id);
			if (foreman.IsMaxLevel)
			{
				NotificationCenter.Default.Post(GuideNotification.GuideCowboyUpgradeStarNotification, this, foreman.Id);
			}
		}
		else
		{
			var useEgg = levelNode.useEggNode;
			// With no food chosen, count is 0 and cell is null, so the click is ignored.
			var cell = useEgg.count > 0 ? levelNode.foodList.GetChildAt(useEgg.foodIndex) as HiredNode : null;
			if (cell == null)
			{
				return;
			}
			var food = cell.foodNode.foodData;
			// Rejected when stock is short or the total experience falls below the level-up
			// requirement. For example, one food worth 40 exp against a 100 exp requirement fails,
			// since 40 < 100.
			if (food.Count < useEgg.count || food.Exp * useEgg.count < DataHandler<FoodDataHandler>.Instance.GetLevelUpExp(foreman.Level))
			{
				PopupManager.ProcessErrorCodeForLackCount(ServerErrorCode.OBJECT_NOT_ENOUGH, useEgg.count, null);
				return;
			}
			DataHandler<FoodDataHandler>.Instance.ConsumeFood(food.Id, useEgg.count);
			foremanHandler.ImproveForeman(foreman.Id);
		}
		// Reload rebuilds the lists with the new counts before the update notification carries the
		// foreman id.
		Reload();
		NotificationCenter.Default.Post(GuideNotification.GuideStepInTouchConsumptionCowboyUpdateNotification, this, foreman.Id);
	}
}
