using FairyGUI;

using UnityEngine;

namespace EducationUI
{
    /// <summary>
    /// Holds no state and has only the static BindAll, so it never needs constructing.
    /// </summary>
    public class EducationUIBinder
    {
        /// <summary>
        /// Calling it again maps each key to the same type a second time, which leaves the mappings
        /// as they were. Worked case: EduTabButton.CreateInstance asks UIPackage.CreateObject for
        /// its item. With its URL registered below, the factory builds an EduTabButton and the cast
        /// in CreateInstance succeeds. Without the mapping a plain GButton comes back and that cast
        /// throws InvalidCastException.
        /// </summary>
        public static void BindAll()
        {
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3ls12h8dib0", typeof(TrashCanButton));
			// The literal ids run in ascending order of their text, so a new entry can be slotted
			// in by its id and a repeated id shows up next to its twin.
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3ls8plyadili", typeof(AllianceBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3ls8y28iab", typeof(IncomeCountNode));
			// URL is a const, so the compiler copies its value into this call. If the constant and
			// the package item's id drift apart, this line registers an id that no item has, and
			// the item falls back to its default FairyGUI class.
			UIObjectFactory.SetPackageItemExtension(OrderCompleteCountSelectedNode.URL, typeof(OrderCompleteCountSelectedNode));
			UIObjectFactory.SetPackageItemExtension(OrderCompleteCountSelectedBtn.URL, typeof(OrderCompleteCountSelectedBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3ls9useadiif", typeof(NormalToolsADButton));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsa9boiab", typeof(BottomTabNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsab89adige", typeof(UnlockGuide));
			UIObjectFactory.SetPackageItemExtension(DailyRewardBtn.URL, typeof(DailyRewardBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsavi03c", typeof(MantoGroundNode));
			// These two ids differ only in their last character. Swapping them raises no error
			// here; instead each item is built as the other's class. A child cast in that class's
			// ConstructFromXML, like the casts in EduTabButton, would then fail when the item is
			// created.
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsb4sxtadiqh", typeof(BattlePrepareHeroNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsb4sxtadiqi", typeof(BattlePrepareCowboyCellNode));
			// A class with a URL constant gives its key from that constant, so its id is kept in
			// one place. Every other line holds its id as a literal, which
			// must be edited here when that item's id changes.
			UIObjectFactory.SetPackageItemExtension(EmailButton.URL, typeof(EmailButton));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsc19058", typeof(MinerNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsc3lw1t", typeof(UnLockingToolsButton));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsc3lw1v", typeof(GemUnlockButton));
			// Five entries in a row take their keys from URL constants, so their ids do not appear
			// here. Their place in the id order follows the constants' values.
			UIObjectFactory.SetPackageItemExtension(MantoActivateNode.URL, typeof(MantoActivateNode));
			UIObjectFactory.SetPackageItemExtension(ForemanNode.URL, typeof(ForemanNode));
			UIObjectFactory.SetPackageItemExtension(MantoUnlockedNode.URL, typeof(MantoUnlockedNode));
			UIObjectFactory.SetPackageItemExtension(ForemanHireButton.URL, typeof(ForemanHireButton));
			UIObjectFactory.SetPackageItemExtension(ForemanActivateButton.URL, typeof(ForemanActivateButton));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsc4e6adimx", typeof(InviteBtn));
			// These three ids share one stem and differ only in the final letter. Copying an id
			// between neighbouring lines is the slip to watch for, because nothing in this method
			// compares a key with the type it is paired with.
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lscryjadijs", typeof(GoldBoostBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lscryjadijv", typeof(FriendshipPointCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lscryjadijw", typeof(FriendshipPointBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsdcx58g", typeof(NoFriends));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsdgef1q", typeof(MantoBottomNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsdtkriaj", typeof(BackgroundNode));
			UIObjectFactory.SetPackageItemExtension(QuestsBtn.URL, typeof(QuestsBtn));
			// From here to BattlePrepareTopBar, literal and constant entries alternate within one
			// run of ids. Each class still gets only the key on its own line, whatever its
			// neighbours use.
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lse7qs5t", typeof(BattlePrepareWeaponButton));
			UIObjectFactory.SetPackageItemExtension(BattlePrepareSelectButton.URL, typeof(BattlePrepareSelectButton));
			UIObjectFactory.SetPackageItemExtension(BattlePrepareGroundNode.URL, typeof(BattlePrepareGroundNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lse7qs5z", typeof(BattlePrepareTeamButton));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lse7qs62", typeof(BattlePrepareListExtraNode));
			UIObjectFactory.SetPackageItemExtension(BattlePrepareHeroCellNode.URL, typeof(BattlePrepareHeroCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lse7qs64", typeof(BattlePrepareHeroCellHeroIconNode));
			UIObjectFactory.SetPackageItemExtension(BattlePrepareNode.URL, typeof(BattlePrepareNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lse7qs6g", typeof(BattlePrepareTopBar));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsecwvtadiry", typeof(SpeedupAniNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsefdoadid9", typeof(SubBarTitleNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lseljkadigp", typeof(BuildingIconNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lserdw2l", typeof(SkillCountDownNode));
			UIObjectFactory.SetPackageItemExtension(MantoUnlockCostNode.URL, typeof(MantoUnlockCostNode));
			UIObjectFactory.SetPackageItemExtension(FastSpeedUpPropsBtn.URL, typeof(FastSpeedUpPropsBtn));
			UIObjectFactory.SetPackageItemExtension(BattleUpgradeNode.URL, typeof(BattleUpgradeNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsfysrtadirb", typeof(UpgradeBtn));
			// Another adjacent pair whose ids end in different single letters. Each call registers
			// its own key, so the order of these two lines has no effect on which type either item
			// gets.
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsg1jjadinf", typeof(ForemanGradeNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsg1jjading", typeof(ForemanStarNode));
			UIObjectFactory.SetPackageItemExtension(ForemanEduUpNode.URL, typeof(ForemanEduUpNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsg88oadinl", typeof(WesternEquipDecNode));
			UIObjectFactory.SetPackageItemExtension(SpeedUpPropsBtn.URL, typeof(SpeedUpPropsBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsguqstaditq", typeof(PropsChangeCellNode));
			UIObjectFactory.SetPackageItemExtension(EducationNode.URL, typeof(EducationNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsgwnt1", typeof(StatusBarNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsgwnt3", typeof(UserAvatarNode));
			// Registers the key that EduTabButton.CreateInstance depends on. EduTabButton's
			// ConstructFromXML reads child 0 as a GGraph and child 1 as a GImage, so the item's
			// children must stay in that order in the package layout.
			UIObjectFactory.SetPackageItemExtension(EduTabButton.URL, typeof(EduTabButton));
			UIObjectFactory.SetPackageItemExtension(MantoNode.URL, typeof(MantoNode));
			UIObjectFactory.SetPackageItemExtension(GroundNode.URL, typeof(GroundNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsgx2j54", typeof(MatesGroundNode));
			UIObjectFactory.SetPackageItemExtension(SpeedupFusePopupNode.URL, typeof(SpeedupFusePopupNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lshij7tadisr", typeof(EventPackBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lshmatadilb", typeof(FreeRewardBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lshmatadilc", typeof(BoostBtn));
			// A cluster of constant-keyed entries. For these classes the id lives beside the
			// class's CreateInstance, and this line only reads it.
			UIObjectFactory.SetPackageItemExtension(BattlePrepareEquipNode.URL, typeof(BattlePrepareEquipNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lshmks6p", typeof(BattlePrepareEquipHeroNode));
			UIObjectFactory.SetPackageItemExtension(BattlePrepareEquipmentCellNode.URL, typeof(BattlePrepareEquipmentCellNode));
			UIObjectFactory.SetPackageItemExtension(BattlePrepareEquipTabNode.URL, typeof(BattlePrepareEquipTabNode));
			UIObjectFactory.SetPackageItemExtension(BattleTeamNode.URL, typeof(BattleTeamNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lshyyhtadion", typeof(BattleTeamCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsi0ob8s", typeof(PropSelectButton));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsi58nadigc", typeof(BoostButton));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsi6g9adilz", typeof(AllianceShopCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsia1utadisk", typeof(FaqBtn));
			UIObjectFactory.SetPackageItemExtension(MatesListExtraNode.URL, typeof(MatesListExtraNode));
			// The ten entries from here through ConfirmDeleteNode share one id stem and differ
			// only in the trailing characters. Check the whole id when changing any of them.
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsidc97t", typeof(MatesTab));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsidc97x", typeof(SearchResults));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsidc97y", typeof(IdealRaiders));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsidc97z", typeof(PlayerCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsidc988", typeof(HaveFriends));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsidc989", typeof(ToBeAccepted));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsidc98a", typeof(InvitationSent));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsidc98c", typeof(NoInvitation));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsidc98d", typeof(NoRequest));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsidc98f", typeof(ConfirmDeleteNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsidowtadisd", typeof(FbShareRewardBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsio8aadihf", typeof(NeedUnlockNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsj1c9tadisb", typeof(TradeDeleteFillNode));
			// Three of these five Fuse entries use constants and two use literals. Switching a
			// literal to a constant leaves the registration unchanged only if the constant holds
			// the same string.
			UIObjectFactory.SetPackageItemExtension(FuseSlotBtn.URL, typeof(FuseSlotBtn));
			UIObjectFactory.SetPackageItemExtension(FuseSlotListNode.URL, typeof(FuseSlotListNode));
			UIObjectFactory.SetPackageItemExtension(FuseCellNode.URL, typeof(FuseCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsjjhdadiin", typeof(FuseNeedCellNode));
			UIObjectFactory.SetPackageItemExtension(FuseBtn.URL, typeof(FuseBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsjjhdadiip", typeof(ComplexItemNode));
			// The ids on these two lines differ in their final character alone, and they map two
			// separate types.
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsjnenadid9", typeof(BattlePrepareHeroCellArmorIconNodeLight));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsjnenadida", typeof(BattlePrepareHeroCellWeaponIconNodeLight));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsjsjgtadisr", typeof(FriendRequestNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsjxnitadio5", typeof(SpeedupFuseTicketPackNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsjxnitadio7", typeof(SpeedIconBtn));
			UIObjectFactory.SetPackageItemExtension(WesternShopRefreshNode.URL, typeof(WesternShopRefreshNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lskbf9adinu", typeof(ExchangeTradeRefreshTimeNode));
			// Three near-identical ids end in 2, 3 and 5. Each registration is independent, so
			// removing one leaves the others working.
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsl8x1adin2", typeof(BattlePrepareHeroSkillNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsl8x1adin3", typeof(BattlePrepareEquipHeroSkillNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsl8x1adin5", typeof(BattlePrepareEquipmentSkillNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lslc6oadifb", typeof(LockedBtn));
			// If the same key were registered twice, the later call would decide the type, because
			// each call sets the mapping for its URL. Nothing in this method rejects a repeated
			// id.
			UIObjectFactory.SetPackageItemExtension(MatesNode.URL, typeof(MatesNode));
			UIObjectFactory.SetPackageItemExtension(TradeNode.URL, typeof(TradeNode));
			UIObjectFactory.SetPackageItemExtension(TradeCellNode.URL, typeof(TradeCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lslp6u3l", typeof(TradeRewardNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lslp6u3n", typeof(TradeRequestItem));
			UIObjectFactory.SetPackageItemExtension(TradeGroundNode.URL, typeof(TradeGroundNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lslp6u3t", typeof(BuyWeaponButton));
			UIObjectFactory.SetPackageItemExtension(DecorationShopCellNode.URL, typeof(DecorationShopCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lslp6u3y", typeof(WeaponGroundNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lslsasadimy", typeof(ShopTipsNode));
			UIObjectFactory.SetPackageItemExtension(WesternShopCellNode.URL, typeof(WesternShopCellNode));
			// A literal-keyed entry like this one can be moved to a URL constant on its class, as
			// the comment above EmailButton's entry describes. The key string itself must stay the
			// same.
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsm1watadipg", typeof(UnlockedSlotPopupWindow));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsm3s7tadiu6", typeof(FastSpeedUpPropListNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsm74padin1", typeof(NextExchangeTradeNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsm74padin3", typeof(NextExchangeTradeItemNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsm9mdadigb", typeof(MantoAdsLoadingNode));
			UIObjectFactory.SetPackageItemExtension(EntryComboBox.URL, typeof(EntryComboBox));
			UIObjectFactory.SetPackageItemExtension(EntryContentNode.URL, typeof(EntryContentNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmavatadiod", typeof(ChallengeBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmf8ktaditx", typeof(TimeRewardNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmilqtadiso", typeof(WestShopAdBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmlliadil3", typeof(WordsNode));
			// Two neighbouring ids ending in 0 and 1 map to two distinct label types.
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmm12tadir0", typeof(MantoVipTimeLabel));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmm12tadir1", typeof(MantoTimeLabel));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmqx5adigd", typeof(UnlockTabNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmrfzadil6", typeof(HeroHeadNode));
			// Three entries share one stem and end in 6, 7 and 8. A type swap between them would
			// only surface when one of those items is created.
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmrfzadil7", typeof(HeroAttributeNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmrfzadil8", typeof(HeroEquipmentNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmsq8adihi", typeof(GetOreTipsNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmsq8adihk", typeof(GetOreTipsCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmwesadiiy", typeof(LevelRewardNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsmzb4taditp", typeof(BattleRankSpeedNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsnb7o2p", typeof(DepotBtn));
			UIObjectFactory.SetPackageItemExtension(SubTopBar.URL, typeof(SubTopBar));
			// Five entries from here share a stem and differ in their last letter. SubTopBar just
			// above takes its key from a constant instead.
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsng5n5a", typeof(MantoTopBar));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsng5n5b", typeof(MatesTopBar));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsng5n5d", typeof(MantoListExtraNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsng5n5e", typeof(WeaponListExtraNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsng5n5g", typeof(DecorationShopBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsnj60tadiv1", typeof(FastSpeedUpPropsSpaceCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsnjtntadioe", typeof(EmptyCloseBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsnxpeadide", typeof(ExpProgressNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsnxpeadidf", typeof(BottomExtraNode));
			UIObjectFactory.SetPackageItemExtension(CowboyBtn.URL, typeof(CowboyBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lso69ttadirp", typeof(RaidBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lso6eg43", typeof(NpcTradeButton));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lso92rtadiu5", typeof(WestShopCellAdBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsoqdwadifd", typeof(EmailInfoNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsowy9adij8", typeof(OrderPaperNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsoxf1dibw", typeof(NoRecommand));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsp5qatadist", typeof(InviteAndAddNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsp5qatadisu", typeof(AddAllBtn));
			// These ids end in o and p and map two separate button types.
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsp9a2o", typeof(BagButton));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsp9a2p", typeof(MailBoxButton));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lspb3ktadiqq", typeof(NextOrderInfoNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lspb3ktadiqr", typeof(ChestProgressNode));
			UIObjectFactory.SetPackageItemExtension(OrderChestBtn.URL, typeof(OrderChestBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lspb6yadin0", typeof(EduAllianceTop));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lspmp5adiiq", typeof(NotEnoughConfirmNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lspmp5adiir", typeof(NotEnoughCellNode));
			UIObjectFactory.SetPackageItemExtension(OrderBtn.URL, typeof(OrderBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lspqg09z", typeof(OrderPaperCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsqas7tadioq", typeof(BattlePrepareInfoTab));
			UIObjectFactory.SetPackageItemExtension(BattleRankCellNode.URL, typeof(BattleRankCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsqh39tadipe", typeof(FreeAdRewardBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsqhwxtadis8", typeof(ConfirmDeleteButton));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsqsfiadiig", typeof(BattlePrepareEquipmentButton));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsqsfiadiih", typeof(BattlePrepareWeaponTab));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsrd6fa5", typeof(ProductNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsrgodtadiou", typeof(InviteRewardBtn));
			UIObjectFactory.SetPackageItemExtension(MantoLockNode.URL, typeof(MantoLockNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsrp591p", typeof(MantoUnlockingNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsrpl3adig2", typeof(LoginRewardNode));
			// A constant-keyed entry. NpcButton.URL has to name the same item that its class's
			// construction code expects, or the fallback type is built instead.
			UIObjectFactory.SetPackageItemExtension(NpcButton.URL, typeof(NpcButton));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lssgs1tadiu7", typeof(MantoRewardBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsslkdadig5", typeof(ObjectNode));
			UIObjectFactory.SetPackageItemExtension(OrderCellNode.URL, typeof(OrderCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lssuxoadinr", typeof(ProductInfoListNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lssxq9tadisg", typeof(SpeedUpIconNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lst2hhadijr", typeof(HeroCellItemNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lst7fltaditu", typeof(MantoUnlockBtn));
			UIObjectFactory.SetPackageItemExtension(TradeOrderNode.URL, typeof(TradeOrderNode));
			UIObjectFactory.SetPackageItemExtension(TradeFuseNode.URL, typeof(TradeFuseNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lste2yadijp", typeof(BuildingLockNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lstlgltadite", typeof(OrderRequestItem));
			UIObjectFactory.SetPackageItemExtension(BarBtn.URL, typeof(BarBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lstqr094", typeof(WestShopBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lstqr096", typeof(HolidayInnBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsu694tadity", typeof(OrderCellSpeedLabel));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsu694tadiu0", typeof(OrderCellTimeNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsugrjtadisy", typeof(ChatBtn));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsuibradidi", typeof(BattlePrepareEquipmentIconNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsv6octadisw", typeof(PlayerRequstCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsv7mx56", typeof(WeaponTopBar));
			UIObjectFactory.SetPackageItemExtension(TradeTopBar.URL, typeof(TradeTopBar));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsv7mx58", typeof(TradeListExtraNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsvd2dadijb", typeof(BattlePrepareTab));
			UIObjectFactory.SetPackageItemExtension(WeaponNode.URL, typeof(WeaponNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lswrep4k", typeof(TradeConfirmButton));
			UIObjectFactory.SetPackageItemExtension(MantoCellNode.URL, typeof(MantoCellNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsxj2atadis7", typeof(TradeDeleteNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsxwcjadigz", typeof(PostmanNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsybvqtadipd", typeof(EducationMainNode));
			UIObjectFactory.SetPackageItemExtension("ui://i5c3g3lsyc63tadiu6", typeof(WesternEquipDescScrollNode));
			// The final registration. BindAll returns nothing, so a missing or wrong mapping shows
			// up only when the item is created, as a default FairyGUI object or a failing cast.
			UIObjectFactory.SetPackageItemExtension(BattleTeamChooseNode.URL, typeof(BattleTeamChooseNode));
        }
    }
}
