/*
 * Drives a FairyGUI panel that either creates a new alliance or edits the player's existing one,
 * choosing the mode from whether the alliance data handler reports an alliance. ConstructFromXML
 * binds child widgets by index, and ConstructFromResource then calls awake, which sizes the title,
 * wires the button and input handlers, and calls reload to fill the fields. The create and save
 * handlers both screen the name and description with the bad-word manager before calling the
 * alliance handler, and they report failures in popups. refreshCreateBtnStatus reads the creation
 * cost into _dollarCount, and the create handler reuses it when it handles a failure.
 */
using System;
using UnityEngine;
using FairyGUI;


namespace AllianceUI
{
	public class AllianceCreateNode : FairyGUI.GComponent
	{
		/// <summary>
		/// Both bounds are inclusive and apply to the length from StringConvert.GetUTF8Length: a
		/// length of 6 or 13 passes, while 5 or 14 shows namePromptLabel.
		/// </summary>
		const int NameMinLength = 6;
		const int NameMaxLength = 13;
        /// <summary>
        /// Badge id. reload resets it to 1, or to the existing alliance's SymbolIconId. It builds
        /// the file name AllianceIcon&lt;symbol&gt;.png, and both create and save send it.
        /// </summary>
        public int symbol;

		/// <summary>
		/// Read from the input field on every access, so each check sees the current text rather
		/// than a cached copy.
		/// </summary>
		string _allianceName
		{
			get {
				return nameInputLabel.inputTextField.text;
			}
		}
		string _allianceDes {
			get {
				return desInputLabel.inputTextField.text;
			}
		}

		/// <summary>
		/// Count of the first cost entry for creating an alliance, set by refreshCreateBtnStatus;
		/// it stays 0 until that runs.
		/// </summary>
		long _dollarCount = 0;

		/// <summary>
		/// awake runs only after base.ConstructFromResource returns, because it uses the child
		/// fields that ConstructFromXML assigns.
		/// </summary>
		public override void ConstructFromResource() {
			base.ConstructFromResource();
			awake ();
		}

		public override void Dispose()
		{
			base.Dispose ();
		}

		/// <summary>
		/// German and French get a 70-point title instead of 100. The three type nodes are told
		/// which setting they stand for before reload fills them.
		/// </summary>
		void awake ()
		{
			TextFormat format = titleLabel.textFormat;
			if (Common.GetCurrentLanguage () == "de" ||
				Common.GetCurrentLanguage () == "fr") 
			{
				format.size = 70;
			}
			else 
			{
				format.size = 100;
			}
			titleLabel.textFormat = format;

			browseButton.onClick.Add (browseBtnEvent);
            saveButton.onClick.Add(saveBtnEvent);
            createButton.onClick.Add(createBtnEvent);

            // Checks the name length again on every text change, so the prompt updates while the
            // player types.
            nameInputLabel.onChanged.Add (updateAllianceName);

			typeNode.setType = AllianceSetType.Join;
			levelNode.setType = AllianceSetType.NeedLevel;

			trophiesNode.setType = AllianceSetType.NeedTrophies;
			

			reload ();
		}

		/// <summary>
		/// Starts from badge 1, level 1 and open joining. If the player already has an alliance,
		/// its name, description, minimum level, total contribution, badge and join type replace
		/// those defaults. The status controller then switches to the setting or create page, and
		/// the create button's cost display is refreshed.
		/// </summary>
		public void reload ()
		{
            symbol = 1;
			int level = 1;
			AllianceJoinType type = AllianceJoinType.Join;
			AllianceDataHandler handler = DataHandler<AllianceDataHandler>.Instance;
			if (handler.HadAlliance) 
			{
				AllianceData allianceData = handler.MyAllianceData;

				this.nameLabel.text = allianceData.Name;

				desInputLabel.text = allianceData.Desc;

				level = allianceData.MinLevel;
				trophiesNode.setDesType (allianceData.TotalContribution.toString ());
                symbol = handler.MyAllianceData.SymbolIconId;
				type = allianceData.JoinType;
            }

            
            
            // These page names must match the pages of the status controller in the package.
            this.status.selectedPage = handler.HadAlliance ? "setting" : "create";
			typeNode.changeTypeCopy (type);
            levelNode.setLevel (level);

            allianceIcon.icon = SingletonData<FileUtils>.Instance.GetFullPath("AllianceIcon" + symbol + ".png");

            refreshCreateBtnStatus ();
		}

		/// <summary>
		/// Opens the badge picker with the current symbol; this class reads no result back from the
		/// window itself.
		/// </summary>
		void browseBtnEvent ()
		{
			AllianceSymbolWindow window = new AllianceSymbolWindow (symbol);
			SingletonData<PopupManager>.Instance.ShowWindow (window);
		}

		/// <summary>
		/// Reads the join type and minimum level from the nodes. A bad word in the name or
		/// description shows a popup. Otherwise ModifyAlliance runs, and on failure the code
		/// becomes a localization key (code 12 gives ServerErrorKey12) whose text appears in a
		/// simple alert. Success shows nothing here.
		/// </summary>
		void saveBtnEvent ()
		{
			AllianceJoinType joinType = typeNode.getType ();
			int minLevel = levelNode.level;
			// AllianceId is read from this below, so the save path expects the player to already
			// have an alliance.
			AllianceData myAllianceData = DataHandler<AllianceDataHandler> .Instance.MyAllianceData;

			var isHadBadWord = Crosstales.BWF.Manager.BadWordManager.Contains (_allianceName);
			var isHadBadWordForDes = Crosstales.BWF.Manager.BadWordManager.Contains (_allianceDes);
			if (isHadBadWord || isHadBadWordForDes) {

				var title = Common.LocalizedStringForKey ("hadBadWordWindowTitle");
				var content = Common.LocalizedStringForKey ("hadBadWordWindowContent");
				var window = new CommonUI.AlertSurePopupWindow (title, content,"sure");
				SingletonData<PopupManager>.Instance.ShowWindow (window);
			} else {

				ServerErrorCode code = DataHandler<AllianceDataHandler>.Instance.ModifyAlliance (myAllianceData.AllianceId,
					                       _allianceDes, this.symbol, joinType, minLevel);
				if (code != ServerErrorCode.SUCCEED) {
					string key = "ServerErrorKey" + (int)code;
					string descr = Common.LocalizedStringForKey (key);

					CommonUI.SimpleAlertWindow window = new CommonUI.SimpleAlertWindow (string.Empty, descr);
					SingletonData<PopupManager>.Instance.ShowWindow (window);
				}
			}
		}

		/// <summary>
		/// Checks run in order. A name length outside 6 to 13 shows the prompt and stops. A bad
		/// word shows a popup. Only then does CreateAlliance run with the current name,
		/// description, badge, join type and level.
		/// </summary>
		void createBtnEvent ()
		{
			int nameLength = StringConvert.GetUTF8Length (_allianceName);
			this.namePromptLabel.visible = nameLength < NameMinLength || nameLength > NameMaxLength;
			if (this.namePromptLabel.visible) {
				return;
			}

			var isHadBadWord = Crosstales.BWF.Manager.BadWordManager.Contains (_allianceName);
			var isHadBadWordForDes = Crosstales.BWF.Manager.BadWordManager.Contains (_allianceDes);
			if (isHadBadWord || isHadBadWordForDes) {

				var title = Common.LocalizedStringForKey ("hadBadWordWindowTitle");
				var content = Common.LocalizedStringForKey ("hadBadWordWindowContent");
				var window = new CommonUI.AlertSurePopupWindow (title, content,"sure");
				SingletonData<PopupManager>.Instance.ShowWindow (window);
			} else {
                AllianceJoinType joinType = typeNode.getType();
                int minLevel = levelNode.level;
                ServerErrorCode code = DataHandler<AllianceDataHandler>.Instance.CreateAlliance(_allianceName, _allianceDes, this.symbol, joinType, minLevel);
                if (code != ServerErrorCode.SUCCEED)
                {
                    // Passes the cost and this same handler as the callback, so the shared error
                    // handling can deal with too few resources and call back into creation.
                    PopupManager.ProcessErrorCodeForLackCount(code,
                        _dollarCount, createBtnEvent);
                }
                else
                {
                    // Only a paid creation, meaning a cost above 0, triggers the boost usage
                    // check.
                    if (_dollarCount > 0)
                    {
                        DataHandler<BoostDataHandler>.Instance.checkShow("BoostUsageDollarCount");
                    }
                }
				
			}
		}

		void updateAllianceName ()
		{
			int nameLength = StringConvert.GetUTF8Length (_allianceName);
			this.namePromptLabel.visible = nameLength < NameMinLength || nameLength > NameMaxLength;
		}

		/// <summary>
		/// Looks up the create cost id in the alliance config, takes the first cost entry's count,
		/// checks resource id 2 against it, then sets the button's enough or lack page and its
		/// displayed amount. The cast requires createButton to be an OrangeButton14.
		/// </summary>
		public void refreshCreateBtnStatus ()
		{
			ButtonUI.OrangeButton14 createBtn =  this.createButton as ButtonUI.OrangeButton14;

			int costId = DataHandler<AllianceDataHandler>.Instance.AllianceConfigData.CreateCostId;
			ObjectKeyCount count =  ConfigHandler<CostDataHandler>.Instance.GetFirstCost(costId);  
			_dollarCount = count.Count;

			bool enough = DataHandler<ResourceDataHandler>.Instance.CheckEnough (2, _dollarCount);
			createBtn.status.SetSelectedPage (enough ? "enough" : "lack");
			createBtn.dollarCount.text = _dollarCount.toMPString ();
		}

        public static AllianceCreateNode CreateInstance()
        {
            // The cast succeeds only if the package maps this item to this class.
            return (AllianceCreateNode)UIPackage.CreateObject("AllianceUI", "AllianceCreateNode");
        }

        public const string URL = "ui://r7qfpu7elw7h7";

        /// <summary>
        /// 控制器
        /// </summary>
        public FairyGUI.Controller status;

        /// <summary>
        /// 底座
        /// </summary>
        public FairyGUI.GLabel background;

        /// <summary>
        /// 标题
        /// </summary>
        public FairyGUI.GTextField titleLabel;

        /// <summary>
        /// 标题
        /// </summary>
        public FairyGUI.GTextField settingTitle;

        public FairyGUI.GButton closeButton;

        public FairyGUI.GButton saveButton;

        /// <summary>
        /// 创建按钮
        /// </summary>
        public FairyGUI.GButton createButton;

        /// <summary>
        /// 编辑联盟名字
        /// </summary>
        public FairyGUI.GTextInput nameInputLabel;

        /// <summary>
        /// 联盟名字
        /// </summary>
        public FairyGUI.GTextField nameLabel;

        /// <summary>
        /// 联盟名字
        /// </summary>
        public FairyGUI.GGroup allianceNameGroup;

        /// <summary>
        /// 提示框
        /// </summary>
        public FairyGUI.GTextField namePromptLabel;

        /// <summary>
        /// 描述
        /// </summary>
        public FairyGUI.GGroup desGroup;

        /// <summary>
        /// 加入要求等级
        /// </summary>
        public AllianceUI.AllianceCreateTypeNode levelNode;

        public FairyGUI.GGroup levelGroup;

        /// <summary>
        /// 加入方式
        /// </summary>
        public AllianceUI.AllianceCreateTypeNode typeNode;

        /// <summary>
        /// 加入条件
        /// </summary>
        public FairyGUI.GGroup typeGroup;

        /// <summary>
        /// 徽章
        /// </summary>
        public FairyGUI.GLoader allianceIcon;

        /// <summary>
        /// 浏览按钮
        /// </summary>
        public FairyGUI.GButton browseButton;

        public FairyGUI.GGroup symbolGroup;

        /// <summary>
        /// 需要的最小奖杯数
        /// </summary>
        public AllianceUI.AllianceCreateTypeNode trophiesNode;

        public FairyGUI.GGroup trophiesGroup;

        /// <summary>
        /// 编辑联盟描述
        /// </summary>
        public FairyGUI.GTextInput desInputLabel;

        /// <summary>
        /// Fields are bound by child position, so reordering children in the package breaks these
        /// casts. Positions 6, 7, 11, 12, 16, 19, 23 and 26 are left unbound, and controller 0
        /// becomes status.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            status = this.GetControllerAt(0);
            background = (FairyGUI.GLabel)this.GetChildAt(0);
            titleLabel = (FairyGUI.GTextField)this.GetChildAt(1);
            settingTitle = (FairyGUI.GTextField)this.GetChildAt(2);
            closeButton = (FairyGUI.GButton)this.GetChildAt(3);
            saveButton = (FairyGUI.GButton)this.GetChildAt(4);
            createButton = (FairyGUI.GButton)this.GetChildAt(5);
            nameInputLabel = (FairyGUI.GTextInput)this.GetChildAt(8);
            nameLabel = (FairyGUI.GTextField)this.GetChildAt(9);
            allianceNameGroup = (FairyGUI.GGroup)this.GetChildAt(10);

            desInputLabel = (FairyGUI.GTextInput)GetChildAt(13);
            namePromptLabel = (FairyGUI.GTextField)GetChildAt(14);
            desGroup = (FairyGUI.GGroup)GetChildAt(15);
            levelNode = (AllianceUI.AllianceCreateTypeNode)this.GetChildAt(17);
            levelGroup = (FairyGUI.GGroup)this.GetChildAt(18);
            typeNode = (AllianceUI.AllianceCreateTypeNode)this.GetChildAt(20);
            typeGroup = (FairyGUI.GGroup)this.GetChildAt(21);
            allianceIcon = (FairyGUI.GLoader)this.GetChildAt(22);
            browseButton = (FairyGUI.GButton)this.GetChildAt(24);
            symbolGroup = (FairyGUI.GGroup)this.GetChildAt(25);
            trophiesNode = (AllianceUI.AllianceCreateTypeNode)this.GetChildAt(27);
            trophiesGroup = (FairyGUI.GGroup)this.GetChildAt(28);
        }
    }
}
