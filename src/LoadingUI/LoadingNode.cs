/*
 * Drives the loading screen as a step machine that is ticked once per frame. Update starts the
 * current LoadingStep through DoLoadingStep. The step's action ends by calling StepComplete,
 * either at once or later from an HTTP handler, a coroutine, a popup callback or a notification
 * registered in Awake, and the next tick moves to the following enum value. Each notification
 * handler checks the current step before completing, so a message that arrives during another step
 * is ignored. Meanwhile the progress bar eases toward a percentage looked up in _loadingProgress
 * for the current step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssetBundles;
using CommonUI;
using FairyGUI;
using GameHTTP;
using GamePurchasing;
using GameLib.NotificationCenter;
using UnityEngine;

namespace LoadingUI
{
    public class LoadingNode : GComponent
    {
        /// <summary>
        /// CheckClearData compares the stored app version against this value to decide whether the
        /// local database is dropped before configs reload.
        /// </summary>
        public const string DeleteVersionCode = "0.3.3";
        protected LoadingStep LoadingStep
        {
            get { return _loadingStep; }
            set { _loadingStep = value; }
        }
        protected LoadingStepStatus LoadingStatus
        {
            get { return _loadingStatus; }
            set { _loadingStatus = value; }
        }

		public const string hasAgreePrivacyPolicyKey = "hasAgreePrivacyPolicy";
        /// <summary>
        /// Picks the action in DoLoadingStep. Cast to int, it is also the index into
        /// _loadingProgress.
        /// </summary>
        private LoadingStep _loadingStep;
        /// <summary>
        /// Cycles through three states. In Begin, Update starts the step and sets Waiting. Waiting
        /// lasts while the action runs. Complete is set by StepComplete, and the next Update then
        /// calls StepIn.
        /// </summary>
        private LoadingStepStatus _loadingStatus;
        /// <summary>
        /// Target for the bar. StepIn sets it from the table, and StepInWithoutStep eases it toward
        /// the next entry while a step waits.
        /// </summary>
        private float _currentPercentage = 0.0f;
        /// <summary>
        /// Bar percentage for each step, indexed by the step's integer value and clamped to the
        /// last entry.
        /// </summary>
        private float[] _loadingProgress;
        /// <summary>
        /// Value actually shown on loadingBar; it trails _currentPercentage at a capped speed.
        /// </summary>
        private float _loadingPercentage = 0.0f;

        public Controller status;
        public Controller isChinese;
        public GLoader background;
        public GRichTextField loadingLabel;
        public GProgressBar loadingBar;
        public GGroup Loading;
        public ConnectButton facebookConnectBtn;
        public GButton guestBtn;
        public GGroup facebookLogin;
        public GTextField versionLabel;
        public GTextField userIdLabel;
        public GGroup idGroup;
        public GLoader titleLogoIcon;
        public const string URL = "ui://qzw832sig7oo0";

        public static LoadingNode CreateInstance()
        {
            return (LoadingNode)UIPackage.CreateObject("LoadingUI", "LoadingNode");
        }

        /// <summary>
        /// Child and controller indexes must follow the order in the package's component layout, or
        /// a cast here fails.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            status = GetControllerAt(0);
            isChinese = GetControllerAt(1);
            background = (GLoader)GetChildAt(0);
            loadingLabel = (GRichTextField)GetChildAt(1);
            loadingBar = (GProgressBar)GetChildAt(2);
            Loading = (GGroup)GetChildAt(3);
            facebookConnectBtn = (ConnectButton)GetChildAt(4);
            guestBtn = (GButton)GetChildAt(5);
            facebookLogin = (GGroup)GetChildAt(6);
            versionLabel = (GTextField)GetChildAt(7);
            userIdLabel = (GTextField)GetChildAt(8);
            idGroup = (GGroup)GetChildAt(9);
            titleLogoIcon = (GLoader)GetChildAt(10);
        }
		
		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// Awake wires buttons, the per-frame timer and notifications, and it runs only after
			// base construction has created the children it touches.
			this.Awake();
		}

        public override void Dispose()
        {
            // Unregisters notifications, the timer and the pause handler before base disposal, so
            // no callback reaches a disposed node.
            this.OnDestroy();
            base.Dispose();
        }

        private void Awake()
        {
            Common.PropertyTestLog("Profile LoadingNode Awake ");
			// Entry i is the bar target when the step's integer value is i. There are 18 entries,
			// and index 17 is 100.
			_loadingProgress = new float[] { 0.0f, 5.0f, 10.0f, 15.0f, 
				20.0f, 30.0f, 35.0f, 40.0f, 
				50.0f, 60.0f, 70.0f, 80.0f, 
				85.0f, 89.0f, 90.0f, 95.0f, 99.0f, 100.0f }; // 17, the end
			// Begin plus StepNone makes the first Update run DoLoadingStep for StepNone, which
			// completes at once, so the following tick moves into the next enum value.
			this.LoadingStatus = LoadingStepStatus.LoadingStepBegin;
            this.LoadingStep = LoadingUI.LoadingStep.StepNone;

			facebookConnectBtn.onClick.Add(this.FacebookBtnEvent);
			guestBtn.onClick.Add(this.GuestBtnEvent);

			// From here Update runs every frame until OnDestroy removes it, and it is the only
			// thing that moves the step machine forward.
			Timers.inst.AddUpdate(Update);

            this.versionLabel.text = string.Format("v{0}", Application.version);
            Common.PropertyTestLog("Profile LoadingNode this.setting ");

			GameSoundManager.playSFX(CommonDefine.LoadingSFX);
            Common.PropertyTestLog("Profile LoadingNode GameSoundManager.playSFX ");

            // Completes StepOpen; ignored during any other step.
            NotificationCenter.Default.Register("Opened", this, (NotificationMessage a) => {
                if(this.LoadingStep == LoadingUI.LoadingStep.StepOpen)
                {
                    this.StepComplete();
                }
            });

			// Finishing login completes StepLogin, may swap the tip for the newbie guide text, and
			// switches from the login buttons back to the loading page.
			NotificationCenter.Default.Register("UserLoginEnd", this, (NotificationMessage a) => {
				if (_loadingStep == LoadingUI.LoadingStep.StepLogin)
                {
					this.StepComplete();
                    changeGuideTipsLabel();
					this.status.selectedPage = "Loading";
                }
			});

            // Shows the login buttons whenever asked, whatever the current step; StepLogin still
            // waits for UserLoginEnd.
            NotificationCenter.Default.Register("UserShowLoginNotification", this, (NotificationMessage a) => {
                ShowLoginView();
            });

			// A failed login re-enables touch and shows the login buttons again so the player can
			// try once more.
			NotificationCenter.Default.Register("LoginFailed", this, (NotificationMessage a) => {
				ResetButtonStatus();
			});

            NotificationCenter.Default.Register("CheckMailBox", this, (NotificationMessage a) => {
                if (_loadingStep == LoadingUI.LoadingStep.StepCheckMailBox)
                {
                    this.StepComplete();
                }
            });

            // A failed response returns without completing, so StepLeagueDefenseLog keeps waiting;
            // no new request is sent from here.
            NotificationCenter.Default.Register("GetLeagueDefenseLogListNotification", this, (NotificationMessage msg) => {
                var response = msg.UserInfo as HTTPMessage;
                if (response.ErrorCode != ErrorCode.Success)
                {
                    return;
                }
                if (_loadingStep == LoadingUI.LoadingStep.StepLeagueDefenseLog) 
                {
                    this.StepComplete();
                }
            });

            // Same rule as the league handler: only a successful response while on
            // StepCupRankDefenseLog completes the step.
            NotificationCenter.Default.Register("GetCupRankDefenseLogListNotification", this, (NotificationMessage msg) =>
            {
                var response = msg.UserInfo as HTTPMessage;
                if (response.ErrorCode != ErrorCode.Success)
                {
                    return;
                }
                if (_loadingStep == LoadingUI.LoadingStep.StepCupRankDefenseLog)
                {
                    this.StepComplete();
                }
            });

            // UserInfo is converted to an int user id, falling back to 0, and handed to the test
            // input window.
            NotificationCenter.Default.Register("UserShowCustomLoginNotification", this, (NotificationMessage msg) =>
            {
                var userId = ObjectConvert.toInt(msg.UserInfo, 0);
                ShowCustomLoginView(userId);
            });

			// Completes StepGetMyAlliance once the request from getMyAlliance reports back; the
			// message content is not checked.
			NotificationCenter.Default.Register("AllianceGetInfoNotification", this, (NotificationMessage msg) =>
			{
				if (_loadingStep == LoadingUI.LoadingStep.StepGetMyAlliance)
				{
					this.StepComplete();
				}
			});
            Common.PropertyTestLog("Profile LoadingNode Regiseter Notification ");

            // Lets a pause re-enable touch; see OnApplicationPause.
            GlobalController.Instance.OnPause += this.OnApplicationPause;

            changeTipsLabel();
            Common.PropertyTestLog("Profile LoadingNode changeTipsLabel ");
        }

		private void ShowLoginView()
		{
			Common.Log("login");
			// The Facebook button shows the count of the first item of the configured Facebook
			// login reward, formatted through the localized "X{0}" string.
			RewardConfig rewardCfg = ConfigHandler<RewardDataHandler>.Instance.GetRewardConfig(ConfigHandler<CommonDataHandler>.Instance.fbLoginReward);
			long diamond = rewardCfg.FirstReward.Count;
			this.facebookConnectBtn.rewardNode.title.text = string.Format(Common.LocalizedStringForKey("X{0}", true), diamond);
			// Undoes the touch lock set by FacebookBtnEvent.
			this.touchable = true;
			this.status.selectedPage = "Login";
		}

        private void ShowCustomLoginView(int userId)
        {
            TestInputUserIdWindow window = new TestInputUserIdWindow(userId);
            PopupManager.Instance.ShowWindow(window);
        }

        private void OnDestroy()
        {
            // Removes the same nine notifications Awake registers. A name added there must also be
            // removed here.
            NotificationCenter.Default.RemoveRegister("Opened", this, null);
            NotificationCenter.Default.RemoveRegister("UserLoginEnd", this, null);
            NotificationCenter.Default.RemoveRegister("UserShowLoginNotification", this, null);
            NotificationCenter.Default.RemoveRegister("LoginFailed", this, null);
            NotificationCenter.Default.RemoveRegister("CheckMailBox", this, null);
            NotificationCenter.Default.RemoveRegister("GetLeagueDefenseLogListNotification", this, null);
            NotificationCenter.Default.RemoveRegister("GetCupRankDefenseLogListNotification", this, null);
            NotificationCenter.Default.RemoveRegister("UserShowCustomLoginNotification", this, null);
            NotificationCenter.Default.RemoveRegister("AllianceGetInfoNotification", this, null);

            Timers.inst.Remove(Update);
            // While GlobalController.beingQuit is set, GlobalController.Instance is not touched
            // and the pause handler stays attached.
            if (!GlobalController.beingQuit)
            {
                GlobalController.Instance.OnPause -= this.OnApplicationPause;
            }
        }
		
		protected override void OnUpdate()
		{
			base.OnUpdate();
		}
		
		private void FacebookBtnEvent()
		{
			this.runFBLoginAction();
			// Blocks further taps until LoginFailed, another ShowLoginView or an app pause turns
			// touch back on.
			this.touchable = false;
		}

		private void runFBLoginAction()
        {
            DataHandler<FacebookManager>.Instance.Login();
        }

		private void GuestBtnEvent()
        {
			// Switches to the loading page right away, but StepLogin completes only when
			// UserLoginEnd arrives.
			DataHandler<UserDataHandler>.Instance.Register(null, true);
			this.status.selectedPage = "Loading";

		}

		public void ResetButtonStatus()
		{
			ShowLoginView();
		}

        private void CheckGuide()
        {
            // When skipping is not allowed, the step completes without asking.
            if (!CommonConfig.canSkipGuide)
            {
                StepComplete();
                return;
            }

            // SkipGuide records that the question was answered. Both popup buttons set it, so the
            // popup appears at most once while the flag stays stored.
            bool hasCheckSkip = Common.BoolFromUserDefaults("SkipGuide");
            if (!DataHandler<GuideDataHandler>.Instance.CheckAllGuideComplete() && !hasCheckSkip)
            {
                // The step waits for the player's choice. The first callback marks every guide
                // complete before completing, and the second only completes.
                SimpleAlertWindow window = new SimpleAlertWindow("测试跳过引导", "是否要跳过所有引导!", () =>
                {
                    Common.SetBoolToUserDefaults(true, "SkipGuide");
                    DataHandler<GuideDataHandler>.Instance.TestCompleteAllGuide();
                    StepComplete();
                }, () =>
                {
                    Common.SetBoolToUserDefaults(true, "SkipGuide");
                    StepComplete();
                });
                PopupManager.Instance.ShowWindow(window);

            }
            else
            {
                StepComplete();
            }
        }

        private void CheckMailBox()
        {
            DataHandler<EmailDataHandler>.Instance.webCheckMailBox();
        }

        private void getLeagueDefenseLog()
        {
            ConfigHandler<LeagueDataHandler>.Instance.GetDefenseLogsEvent();
        }

        private void getCupRankDefenseLog()
        {
            ConfigHandler<CupRankDataHandler>.Instance.GetDefenseLogsEvent();
        }

        private void getMyAlliance()
        {
            // With no alliance data or an id of 0 there is nothing to fetch, so the step completes
            // at once. Otherwise AllianceGetInfoNotification completes it.
            if (DataHandler<AllianceDataHandler>.Instance.AllianceUserData == null || DataHandler<AllianceDataHandler>.Instance.AllianceUserData.AllianceId == 0) 
            {
				StepComplete();
            }
			else
			{
				DataHandler<AllianceDataHandler>.Instance.LoadGetAllianceInfo(DataHandler<AllianceDataHandler>.Instance.AllianceUserData.AllianceId);
			}
        }


        private void OnApplicationPause(bool pauseStatus)
        {
            // Only the pause (true) case acts: it re-enables the touch that FacebookBtnEvent
            // disabled, so the buttons respond again after the pause.
            if(pauseStatus)
            {
                this.touchable = true;
                Common.Log("激活按钮");
            }
        }

        /// <summary>
        /// Marks the step done, and Update advances on its next tick. Every completion also shows
        /// the id that a previous UserLogin saved, so the label can be filled before login runs.
        /// </summary>
        private void StepComplete()
        {
            this.LoadingStatus = LoadingStepStatus.LoadingStepComplete;

            if(Common.StringFromUserDefaults("userHashId") != string.Empty)
            {
                userIdLabel.text = Common.StringFromUserDefaults("userHashId");
            }
        }

        private void StepIn()
        {
            this.LoadingStatus = LoadingStepStatus.LoadingStepBegin;

            // Relies on consecutive enum values. The index is clamped, so any step past the
            // table's end maps to 100.
            this.LoadingStep = this.LoadingStep + 1;
            _currentPercentage = _loadingProgress[Math.Min((int)this._loadingStep, _loadingProgress.Length - 1)];

        }

        private void StepInWithoutStep()
        {
            float softFactor = 0.10f;
            // Index 17 is the table's last entry, so the final steps aim at 100.
            float targetPercentage = _loadingProgress[Math.Min((int)this._loadingStep + 1, 17)];
            // Closes 10% of the remaining gap without reaching the next entry; for example, from
            // 20 toward 30 the target goes 21, 21.9, 22.71 and so on.
            _currentPercentage += (targetPercentage - _currentPercentage) * softFactor;
        }

        private void DoLoadingStep()
        {
            Common.PropertyTestLog("Profile LoadingNode DoLoadingStep step: " + _loadingStep.ToString());
            // Every step that starts work here must end with StepComplete, directly or through a
            // callback, or the machine stays Waiting on that step.
            switch (_loadingStep)
            {
                case LoadingStep.StepLoadInitAsset:
                    this.LoadInitAsset();
                    break;
                case LoadingStep.StepGetServerUrl:
                    this.WebGetServerUrl();
                    break;
                case LoadingStep.StepGetServerConfig:
                    this.WebGetServerConfig();
                    break;
                case LoadingStep.StepManifestUpdate:
                    this.ManifestUpdate();
                    break;
                case LoadingStep.StepAssetUpdate:
                    this.AssetUpdate();
                    break;
                case LoadingStep.StepCheckLocalData:
                    this.CheckLocalData();
                    break;
                case LoadingStep.StepOpen:
                    this.Open();
                    break;
				case LoadingStep.StepAgreePrivacyPolicy:
                    this.AgreePrivacyPolicy();
                    break;
                case LoadingStep.StepLogin:
                    this.UserLogin();
                    break;
                case LoadingStep.StepCheckGuide:
                    this.CheckGuide();
                    break;
                case LoadingStep.StepCheckMailBox:
                    this.CheckMailBox();
                    break;
                case LoadingStep.StepLeagueDefenseLog:
                    this.getLeagueDefenseLog();
                    break;
                case LoadingStep.StepCupRankDefenseLog:
                    this.getCupRankDefenseLog();
                    break;
                case LoadingStep.StepGetMyAlliance:
                    this.getMyAlliance();
                    break;
                // Nothing to do for this step, so it completes immediately.
                case LoadingStep.StepInitScene:
                    this.StepComplete();
                    break;
                case LoadingStep.StepReplaceScene:
                    // No StepComplete follows loading the main scene, so the machine stays waiting
                    // at this step.
                    this.ReplaceGameScene();
                    break;
                // StepFinish never completes, so the step machine stops advancing here.
                case LoadingStep.StepFinish:
                    break;
                case LoadingStep.StepNone:
                    this.StepComplete();
                    break;
            }
        }

        private void LoadInitAsset()
        {
            // Adds shared packages and creates the network loading and locus animation nodes, all
            // synchronously, then completes in the same call.
            SettingManager.Instance.AddCommonPackage();

			GlobalController.Instance.CreatNetworkLoadingNode();
            Common.PropertyTestLog("Profile LoadingController CreatNetworkLoadingNode ");
			GlobalController.Instance.CreatLocusAnimationNode();
            Common.PropertyTestLog("Profile LoadingController CreatLocusAnimationNode ");

            this.StepComplete();
        }

        private void WebGetServerUrl()
        {
            HTTPRequest request = new HTTPRequest("System", "getAccessUrl", this.GetAccessUrlHandler);
            // Points this request at CommonConfig.GetServerUrl, whereas WebGetServerConfig sets no
            // url of its own.
            request.url = CommonConfig.GetServerUrl;
            request.IndicatorType = ActivityIndicatorType.None;
            request.RequestStart();
        }

        private void GetAccessUrlHandler(HTTPRequest request, HTTPMessage response)
        {
            if (response.ErrorCode == ErrorCode.Success)
            {
                // All six URLs are stored even when the step is no longer StepGetServerUrl.
                var responseObject = ObjectConvert.toDictionary(response.Data);
                CommonConfig.ServerUrl = DictionaryConvert.stringValue(responseObject, "ServerUrl");
                CommonConfig.WebSocketUrl = DictionaryConvert.stringValue(responseObject, "WebSocketUrl");
                CommonConfig.AvatarUrl = DictionaryConvert.stringValue(responseObject, "AvatarUrl");
                CommonConfig.CdnUrl = DictionaryConvert.stringValue(responseObject, "CdnUrl");
                CommonConfig.BackupCdnUrl = DictionaryConvert.stringValue(responseObject, "BackupCdnUrl");
                CommonConfig.ShareDownloadUrl = DictionaryConvert.stringValue(responseObject, "ShareDownloadUrl");
                // Completes only while still on this step and only if none of the six URLs is
                // empty. An error or a missing URL leaves the step waiting, and no new request is
                // sent from here.
                if(this._loadingStep == LoadingStep.StepGetServerUrl && 
                   !string.IsNullOrEmpty(CommonConfig.ServerUrl) && 
                   !string.IsNullOrEmpty(CommonConfig.WebSocketUrl) && 
                   !string.IsNullOrEmpty(CommonConfig.AvatarUrl) && 
                   !string.IsNullOrEmpty(CommonConfig.CdnUrl) && 
                   !string.IsNullOrEmpty(CommonConfig.BackupCdnUrl) && 
                   !string.IsNullOrEmpty(CommonConfig.ShareDownloadUrl))
                {
                    FileUtils.Instance.InitCloudUrl();
                    this.StepComplete();
                }
            }
        }

        private void WebGetServerConfig()
		{
			HTTPRequest request = new HTTPRequest("System", "getSystemConfig", this.GetServerConfigHandler);
			request.IndicatorType = ActivityIndicatorType.None;
			request.RequestStart();
		}

		private void GetServerConfigHandler(HTTPRequest request, HTTPMessage response)
		{
			if(response.ErrorCode == ErrorCode.Success)
			{
				var responseObject = ObjectConvert.toDictionary(response.Data);
				// Stores the server config and lets AdsManager recompute its weights before
				// completing. An error response leaves the step waiting.
				ConfigHandler<ServerConfigDataHandler>.Instance.UpdateServerConfig(responseObject);
				// for Ads
				AdsManager.Instance.WeightCount();
				this.StepComplete();
			}
		}

		private void ManifestUpdate()
		{
			if (CommonConfig.supportHotUpdater)
			{
                // Clears the asset bundle cache before reinitialising, which also happens on each
                // retry from the failure alert.
                AssetBundles.AssetBundleManager.ClearAllCache();
                CoroutineUtils.Instance.StartCoroutine(InitAssetBundleManager());
            }
			else
			{
				this.StepComplete();
			}
		}

        protected IEnumerator InitAssetBundleManager()
        {
            // Uses the CdnUrl saved by GetAccessUrlHandler, so this step must run after
            // StepGetServerUrl.
            AssetBundleManager.SetSourceAssetBundleURL(CommonConfig.CdnUrl);
			
			// Initialize AssetBundleManifest which loads the AssetBundleManifest object.
			var request = AssetBundleManager.Initialize();
            if (request != null)
            {
                yield return CoroutineUtils.Instance.StartCoroutine(request);
            }
            // A missing manifest shows an alert whose button reruns ManifestUpdate, and the step
            // stays waiting meanwhile.
            if (FileUtils.AssetBundleManifestObject == null) 
            {
                CommonUI.SimpleAlertWindow window = new CommonUI.SimpleAlertWindow(string.Empty, Common.LocalizedStringForKey("Get manifest file fail!", true), () =>
                {
                    this.ManifestUpdate();
                });
                PopupManager.Instance.ShowWindow(window);
            } 
            else 
            {
				this.StepComplete();
			}
        }

        private void AssetUpdate()
        {
			if (CommonConfig.supportHotUpdater) 
			{	
				AssetBundleManager.ClearAllCache();
                CoroutineUtils.Instance.StartCoroutine(CorUpdateAssetBundles());
            }
			else
			{
				this.StepComplete();
			}
        }

        protected IEnumerator CorUpdateAssetBundles()
        {
            // Names of bundles shipped with the app, used to skip downloads whose hash already
            // matches.
            List<string> nativeAssetBundleList = new List<string>();
            AssetBundleManifest nativeManifest = FileUtils.NativeAssetBundleManifestObject;
            string[] nativeAssetBundles = nativeManifest.GetAllAssetBundles();
            foreach (string nativeAssetBundle in nativeAssetBundles)
            {
                nativeAssetBundleList.Add(nativeAssetBundle);
            }

            AssetBundleManifest manifest = FileUtils.AssetBundleManifestObject;
            string[] assetBundles = manifest.GetAllAssetBundles();
            foreach (string assetBundle in assetBundles)
            {
                // Only bundles that FileUtils marks as cloud assets are considered for download.
                if (!FileUtils.supportCloudAsset(assetBundle))
                {
                    continue;
                }

                // A bundle is downloaded when the app lacks it or its hash differs from the remote
                // manifest's; a bundle with equal hashes in both manifests is skipped.
                if (nativeAssetBundleList.Contains(assetBundle)
                    && nativeManifest.GetAssetBundleHash(assetBundle) == manifest.GetAssetBundleHash(assetBundle))
                {
                    continue;
                }

                AssetBundleManager.LoadAssetBundle(assetBundle);
                Debug.Log("update asset bundle: " + assetBundle + " Hash: " + manifest.GetAssetBundleHash(assetBundle));
            }

            // Polls once per frame until AssetBundleManager reports no downloads in flight.
            while (AssetBundleManager.DownloadingWWWs.Count > 0)
            {
                yield return null;
            }

            Debug.Log("all downloading progress has finished");

            // Unloads every bundle named in the remote manifest, not only the ones loaded above.
            foreach (string assetBundle in assetBundles)
            {
                AssetBundleManager.UnloadAssetBundle(assetBundle);
            }
            // Any download error shows an alert whose button reruns AssetUpdate, which clears the
            // cache and checks all bundles again.
            if (AssetBundleManager.HasDownloadError())
            {
                CommonUI.SimpleAlertWindow window = new CommonUI.SimpleAlertWindow(string.Empty, Common.LocalizedStringForKey("download asset fail!", true), () =>
                {
                    this.AssetUpdate();
                });
                PopupManager.Instance.ShowWindow(window);
            }
            else
            {
                this.StepComplete();
            }
        }

        private void CheckLocalData()
        {
			// Runs before the config reload, so any database drop happens before configs are
			// loaded.
			this.CheckClearData();
            CoroutineUtils.Instance.StartCoroutine(CorReloadConfig());
        }

		private void CheckClearData()
		{
            string oldVersionCode = Common.StringFromUserDefaults("AppVersion");
            // With no stored AppVersion there is nothing to compare, and the database is kept.
            if(string.IsNullOrEmpty(oldVersionCode))
            {
                return;
            }

            // The database is dropped when compareAppVersionMore reports the stored version as
            // more than DeleteVersionCode, or when the two strings are equal.
            bool isNewerVersion = Common.compareAppVersionMore(oldVersionCode, DeleteVersionCode);
            bool isTheSameVersion = oldVersionCode.Equals(DeleteVersionCode);

			if (isNewerVersion || isTheSameVersion)
			{
				ConfigHandler<ModuleManager>.Instance.DropDB();
			}
		}

        protected IEnumerator CorReloadConfig() {
            ConfigHandler<ModuleManager>.Instance.LoadConfig();

            // Waits frame by frame for ModuleManager's own config before reading its handler list.
            while (!ConfigHandler<ModuleManager>.Instance.configLoaded)
            {
                yield return null;
            }

            List<IConfigHandler> configHandlers = DictionaryConvert.getValuesList(ConfigHandler<ModuleManager>.Instance.configHandlers);
            int count = configHandlers.Count;
            // Handlers load one after another, and each must set configLoaded before the next
            // starts; one that never does stalls the step.
            for (int i = 0; i < count; ++i)
            {
                IConfigHandler item = configHandlers[i];
                Debug.Log("item loadConfig: " + item);
                item.LoadConfig();
                while (!item.configLoaded)
                {
                    yield return null;
                }
            }

			// User data reloads only after every config handler has loaded.
			DataHandler<UserDataHandler>.Instance.ReloadUserData();

            var iapManager = IAPManager.Instance;
            Debug.Log("iapManager init" + iapManager);

			this.StepComplete();
        }

        private void Open()
        {
            // Completion comes from the Opened notification, not from here.
            DatabaseManager.Instance.OpenDB();
            WebSocketManager.Instance.Open();
        }

		private void AgreePrivacyPolicy()
        {
			this.StepComplete();
        }

        private void UserLogin()
        {
			// Starts login; UserLoginEnd completes the step.
			DataHandler<UserDataHandler>.Instance.LoginStart();

            string siteFormat = Common.LocalizedStringForKey("id: {0}", true);
            this.userIdLabel.text = string.Format(siteFormat, DataHandler<UserDataHandler>.Instance.GameUserData.hashId);
            // Saves the formatted label text rather than the bare hash id, so StepComplete later
            // shows it unchanged.
            Common.SetStringToUserDefaults(this.userIdLabel.text, "userHashId");
        }

        private void ReplaceGameScene()
        {
            GlobalController.Instance.LoadNewScene(SceneName.MainScene);
        }

        private void Update(object param)//update method for change the show.
        {
            if (_loadingStatus == LoadingStepStatus.LoadingStepComplete)
            {
                this.StepIn();
            }
            else if (_loadingStatus == LoadingStepStatus.LoadingStepBegin)
            {
                // Waiting is set before the step starts, so the step runs only once, and an action
                // that calls StepComplete synchronously still ends in Complete.
                this.LoadingStatus = LoadingStepStatus.LoadingStepWaiting;
                this.DoLoadingStep();
            }

			var originalPercentage = this._loadingPercentage;
            // The shown value rises by at most 250 per second toward _currentPercentage and never
            // goes below 0; at 60 frames per second that is about 4.2 per frame.
            this._loadingPercentage = Math.Max(Math.Min(_loadingPercentage + Time.deltaTime * 250, _currentPercentage), 0);
			// Once the shown value has caught up, the target is eased instead and the bar keeps
			// its value this frame; it moves again on the next tick.
			if (Math.Abs(this._loadingPercentage - originalPercentage) < Single.Epsilon)
			{
				StepInWithoutStep();
			}else{
				this.loadingBar.value = this._loadingPercentage;
			}
        }

        private void changeTipsLabel()
        {
            // Cycles the tip through 1..loadingTipsMaxIndex across launches; for example, with 5
            // stored and a maximum of 5, the value 6 wraps to 1.
            var tipsIndex = Common.IntegerFromUserDefaults("tipsIndex");
            tipsIndex = tipsIndex + 1;
            if (tipsIndex > ConfigHandler<CommonDataHandler>.Instance.loadingTipsMaxIndex)
            {
                tipsIndex = 1;
            }
            this.loadingLabel.text = Common.LocalizedStringForKey(string.Format("loadingtips{0}", tipsIndex), true);
            Common.SetIntegerToUserDefaults(tipsIndex, "tipsIndex");
        }

		private void changeGuideTipsLabel()
		{
            // Replaces the rotating tip only while the first newbie guide is not completed.
            if(!DataHandler<GuideDataHandler>.Instance.NewBieGuide1Completed()){
				this.loadingLabel.text = Common.LocalizedStringForKey("NewbieGuideLoadingText", true);
			}
		}
    }
}
