/// <summary>
/// 引导消息通知
/// </summary>
public class GuideNotification
{
    /// <summary>
    /// 解锁系统的新手引导, 保存数据, 并播放解锁动画
    /// </summary>
    public const string GuideUnlockSystemNotification = "GuideUnlockSystemNotification";

    /// <summary>
    /// 弹出窗口被打开时的通知
    /// </summary>
    public const string PopupWindowOnShowNotification = "PopupWindowOnShowNotification";

    /// <summary>
    /// 弹出窗口被关闭时的通知
    /// </summary>
    public const string PopupWindowOnHideNotification = "PopupWindowOnHideNotification";

    /// <summary>
    /// 要关闭但还没动画关闭时通知
    /// </summary>
    public const string PopupWindowWillHideNotification = "PopupWindowWillHideNotification";

    /// <summary>
    /// 聚焦引导层的通知
    /// </summary>
    public const string TouchGuideLayerMaskNotification = "TouchGuideLayerMaskNotification";

    /// <summary>
    /// 回到基地界面
    /// </summary>
    public const string BackHomeGuideCheckNotification = "BackHomeGuideCheckNotification";

    /// <summary>
    /// 切换到教学界面的通知
    /// </summary>
    public const string EducationTabChangeNotification = "EducationTabChangeNotification";

    /// <summary>
    /// 教学界面解锁动画结束的通知
    /// </summary>
    public const string EducationTabUnlcokAnimationEndNotification = "EducationTabUnlcokAnimationEndNotification";

    /// <summary>
    /// 切换到战斗主界面教学界面的通知
    /// </summary>
    public const string EducationBattleTabChangeNotification = "EducationBattleTabChangeNotification";

    /// <summary>
    /// 打开了训练顺序面板的通知
    /// </summary>
    public const string GuideStepInTrainOrderOpenedNotification = "GuideStepInTrainOrderOpenedNotification";

    /// <summary>
    /// 新手引导触发的通知
    /// </summary>
    public const string GuideNewbieTriggerNotification = "GuideNewbieTriggerNotification";

    /// <summary>
    /// 触发点击了阻挡按钮的通知
    /// </summary>
    public const string GuideStepInTouchBlockButtonNotification = "GuideStepInTouchBlockButtonNotification";

    /// <summary>
    /// 当Manto生产出矿的通知
    /// </summary>
    public const string GuideStepInMantoProduceOreNotification = "GuideStepInMantoProduceOreNotification";

    /// <summary>
    /// 触发收矿操作的通知
    /// </summary>
    public const string GuideStepInMantoCollectOreNotification = "GuideStepInMantoCollectOreNotification";

    /// <summary>
    /// 触发邦邦机解锁按钮的通知
    /// </summary>
    public const string GuideStepInTouchMantoUnlockButtonNotification = "GuideStepInTouchMantoUnlockButtonNotification";

    /// <summary>
    /// 步骤中，邦邦机解锁结束的通知
    /// </summary>
    public const string GuideStepInMantoUnlockEndNotification = "GuideStepInMantoUnlockEndNotification";

    /// <summary>
    /// 步骤中,触发工头任命按钮的通知
    /// </summary>
    public const string GuideStepInTouchForemanAssignButtonNotification = "GuideStepInTouchForemanAssignButtonNotification";

    /// <summary>
    /// 步骤中,触发工头技能按钮的通知
    /// </summary>
    public const string GuideStepInTouchForemanSkillButtonNotification = "GuideStepInTouchForemanSkillButtonNotification";

    /// <summary>
    /// 步骤中,NPC出现的通知
    /// </summary>
    public const string GuideStepInNPCShowInNotification = "GuideStepInNPCShowInNotification";

    /// <summary>
    /// 步骤中,触发开始出战按钮的通知
    /// </summary>
    public const string GuideStepInBattleBeginButtonNotification = "GuideStepInBattleBeginButtonNotification";

    /// <summary>
    /// 步骤中,触发战斗界面第二号按钮的通知
    /// </summary>
    public const string GuideStepInBattleBarButtonNotification = "GuideStepInBattleBarButtonNotification";

    /// <summary>
    /// 通知引导层，隐藏全部手势
    /// </summary>
    public const string GuideInHideGesturesNotification = "GuideInHideGesturesNotification";

    /// <summary>
    /// 触发到订单按钮的通知
    /// </summary>
    public const string GuideStepInTouchOrderButtonNotification = "GuideStepInTouchOrderButtonNotification";

    /// <summary>
    /// 触发到NPC头像的通知
    /// </summary>
    public const string GuideStepInTouchNpcButtonNotification = "GuideStepInTouchNpcButtonNotification";

    /// <summary>
    /// 触发到熔炉通知
    /// </summary>
    public const string GuideStepInTouchFuseButtonNotification = "GuideStepInTouchFuseButtonNotification";

    /// <summary>
    /// 触发到下次订单收取按钮的通知
    /// </summary>
    public const string GuideStepInTouchCollectComplexButtonNotification = "GuideStepInTouchCollectComplexButtonNotification";

    /// <summary>
    /// 触发到订单公告栏按钮的通知
    /// </summary>
    public const string GuideStepInTouchOrderBoardButtonNotification = "GuideStepInTouchOrderBoardButtonNotification";

    /// <summary>
    /// 触发到引导主界面的通知
    /// </summary>
    public const string GuideStepChampionMainNotification = "GuideStepChampionMainNotification";

    /// <summary>
    /// 触发到引导找对手界面的通知
    /// </summary>
    public const string GuideStepChampionRivalNotification = "GuideStepChampionRivalNotification";

    /// <summary>
    /// 触发到引导找对手界面的通知
    /// </summary>
    public const string GuideStepChampionRivalBattleNotification = "GuideStepChampionRivalBattleNotification";

    /// <summary>
    /// 获得列表的通知
    /// </summary>
    public const string GuideStepLeagueGetListNotification = "GuideStepLeagueGetListNotification";

    /// <summary>
    /// 进出战的通知
    /// </summary>
    public const string GuideStepLeagueBattleInNotification = "GuideStepLeagueBattleInNotification";

    /// <summary>
    /// 邦邦机解锁动画结束通知
    /// </summary>
    public const string GuideStepInMantoUnlockAniEndNotification = "GuideStepInMantoUnlockAniEndNotification";

    /// <summary>
    /// 触发点击了加速按钮的通知
    /// </summary>
    public const string GuideStepInTouchSpeedupButtonNotification = "GuideStepInTouchSpeedupButtonNotification";

    /// <summary>
    /// 触发点击了打开宝箱按钮的通知
    /// </summary>
    public const string GuideStepInTouchOpenChestButtonNotification = "GuideStepInTouchOpenChestButtonNotification";

    /// <summary>
    /// 工头等待
    /// </summary>
    public const string GuideTriggerForemanCooldownNotification = "GuideTriggerForemanCooldownNotification";

    /// <summary>
    /// 工头等待结束
    /// </summary>
    public const string GuideTriggerForemanCooldownEndNotification = "GuideTriggerForemanCooldownEndNotification";
    
    /// <summary>
    /// 熔炉解锁动画结束通知
    /// </summary>
    public const string GuideStepInFuseUnlockAniEndNotification = "GuideStepInFuseUnlockAniEndNotification";
    
    /// <summary>
    /// 交易解锁动画结束通知
    /// </summary>
    public const string GuideStepInExchangeUnlockAniEndNotification = "GuideStepInExchangeUnlockAniEndNotification";
    
    /// <summary>
    /// 触发点击交易tab的通知
    /// </summary>
    public const string GuideStepInTouchExchangeTabNotification = "GuideStepInTouchExchangeTabNotification";
    
    /// <summary>
    /// 触发交易界面交易完成的通知
    /// </summary>
    public const string GuideStepInTouchExchangeTradeCompleteNotification = "GuideStepInTouchExchangeTradeCompleteNotification";
    
    /// <summary>
    /// 触发点消耗主界面的食物通知
    /// </summary>
    public const string GuideStepInTouchConsumptionFoodNotification = "GuideStepInTouchConsumptionFoodNotification";
    
    /// <summary>
    /// 触发点消耗界面的牛仔通知
    /// </summary>
    public const string GuideStepInTouchConsumptionCowboyTabNotification = "GuideStepInTouchConsumptionCowboyTabNotification";
    
    /// <summary>
    /// 触发点消耗界面的投喂通知
    /// </summary>
    public const string GuideStepInTouchConsumptionAddFoodNotification = "GuideStepInTouchConsumptionAddFoodNotification";
    
    /// <summary>
    /// 进出联盟界面的通知
    /// </summary>
    public const string GuideStepInAlliancePageNotification = "GuideStepInAlliancePageNotification";
    
    /// <summary>
    /// 联盟解锁动画结束通知
    /// </summary>
    public const string GuideStepInAllianceUnlockAniEndNotification = "GuideStepInAllianceUnlockAniEndNotification";
    
    /// <summary>
    /// 触发点住房界面商店tab的通知 
    /// </summary>
    public const string GuidStepInTouchShopTabNotification = "GuidStepInTouchShopTabNotification";
    
    /// <summary>
    /// 住房解锁动画结束通知
    /// </summary>
    public const string GuideStepInDecorationUnlockAniEndNotification = "GuideStepInDecorationUnlockAniEndNotification";

    /// <summary>
    /// 触发购买按钮的通知 
    /// </summary>
    public const string GuideStepInTouchDecorationBuyButtonNotification = "GuideStepInTouchDecorationBuyButtonNotification";
    
    /// <summary>
    /// 触发跳转到住房界面背包tab的通知 
    /// </summary>
    public const string GuideStepInTouchBagToDecorationNotification = "GuideStepInTouchBagToDecorationNotification";
    
    /// <summary>
    /// 触发点住房界面房屋tab的通知 
    /// </summary>
    public const string GuideStepInTouchDecorationTabNotification = "GuideStepInTouchDecorationTabNotification";
    
    /// <summary>
    /// 触发点设置到邦邦机通知 
    /// </summary>
    public const string GuideStepInDecorationPlaceButtonNotification = "GuideStepInDecorationPlaceButtonNotification";
    
    /// <summary>
    /// 触发往菜单栏添加测试切换界面的通知 
    /// </summary>
    public const string GuideStepInTouchSetToMantoNotification = "GuideStepInTouchSetToMantoNotification";

    /// <summary>
    /// 触发点击pve关卡界面出现
    /// </summary>
    public const string GuideTouchPveStageStepNotification = "GuideTouchPveStageStepNotification";

    /// <summary>
    /// 触发点击宝箱图标
    /// </summary>
    public const string GuidePveMapNotification = "GuidePveMapNotification";

    /// <summary>
    /// 触发点击地图进入关卡
    /// </summary>
    public const string GuidePveEnterMapNotification = "GuidePveEnterMapNotification";

    /// <summary>
    /// 触发点击领取按钮
    /// </summary>
    public const string GuideTouchPveGetBtnStepNotification = "GuideTouchPveGetBtnStepNotification";
    
    /// <summary>
    /// 触发点击领取Daily按钮
    /// </summary>
    public const string GuideTouchDailyRewardsBtnStepNotification = "GuideTouchDailyRewardsBtnStepNotification";
    
    /// <summary>
    /// 特殊处理：每日礼包出现
    /// </summary>
    public const string GuideDailyBonusExceptionNotification = "GuideDailyBonusExceptionNotification";

    /// <summary>
    /// 特殊引导，战斗结束，第二场显示Tab栏的引导
    /// </summary>
    public const string GuideBattleEndDevelopCowboyNotification = "GuideBattleEndDevelopCowboyNotification";
    
    /// <summary>
    /// 战斗开始的通知
    /// </summary>
    public const string GuideBattleBeginNotification = "GuideBattleBeginNotification";
    
    /// <summary>
    /// 触发返回牛仔培育界面升星
    /// </summary>
    public const string GuideStepInTouchConsumptionCowboyUpdateNotification = "GuideStepInTouchConsumptionCowboyUpdateNotification";
    
    /// <summary>
    /// 触发交易完成了一笔交易
    /// </summary>
    public const string GuideDeleteTradeIds = "DeleteTradeIdsNotification";
    
    /// <summary>
    /// 触发交易窗口弹出来
    /// </summary>
    public const string GuideCompleteTradeResult = "GuideCompleteTradeResultNotification";

    /// <summary>
    /// 触发返回牛仔培育界面升星
    /// </summary>
    public const string GuideStepInTouchMantoTabNotification = "GuideStepInTouchMantoTabNotification";

    /// <summary>
    /// 触发主界面显示
    /// </summary>
    public const string GuideStepTouchPveLastStageCowboyNotification = "GuideStepTouchPveLastStageCowboyNotification";

    /// <summary>
    /// 触发牛仔升星成功
    /// </summary>
    public const string GuideCowboyUpgradeStarNotification = "GuideCowboyUpgradeStarNotification";

    /// <summary>
    /// 触发进度条出现快速升星按钮
    /// </summary>
    public const string GuideCowboyShowQuickUpgradeNotification = "GuideCowboyShowQuickUpgradeNotification";

    /// <summary>
    /// 触发进到商店界面
    /// </summary>
    public const string GuideChangeToWestShopNotification = "GuideChangeToWestShopNotification";

    /// <summary>
    /// 锻造装备期间
    /// </summary>
    public const string GuideForgeEquipmentNotification = "GuideForgeEquipmentNotification";

    /// <summary>
    /// 锻造装备结束
    /// </summary>
    public const string GuideForgeEquipmentOverNotification = "GuideForgeEquipmentOverNotification";

    /// <summary>
    /// 战斗准备界面切换标签页
    /// </summary>
    public const string GuideBattlePrepareEquipChangeTabNotification = "GuideBattlePrepareEquipChangeTabNotification";

    /// <summary>
    /// 弹出战斗推荐界面
    /// </summary>
    public const string GuideShowBattleChooseWindowNotification = "GuideShowBattleChooseWindowNotification";

    /// <summary>
    /// 牛仔进阶窗口的数据变化通知
    /// </summary>
    public const string GuideCowboyUpgradeTierWindowNotification = "GuideCowboyUpgradeTierWindowNotification";

    /// <summary>
    /// 触发教程进入酒吧的标签
    /// </summary>
    public const string GuideStepInTouchBarTabNotification = "GuideStepInTouchBarTabNotification";

    /// <summary>
    /// 触发教程点击进阶按钮
    /// </summary>
    public const string GuideStepInUpgradeTierNotification = "GuideStepInUpgradeTierNotification";

    /// <summary>
    /// 触发教程点击进阶按钮
    /// </summary>
    public const string GuideClickTeamNodeNotification = "GuideClickTeamNodeNotification";
    /// <summary>
    /// 触发装备可升星的通知
    /// </summary>
    public const string GuideEquipmentCanUpgradeStarNotification = "GuideEquipmentCanUpgradeStarNotification";
    
    /// <summary>
    /// 统一解锁动画开始时
    /// </summary>
    public const string GuideUnlockExchangeAniBeginNotification = "GuideUnlockExchangeAniBeginNotification";

    /// <summary>
    /// 英雄技能成功释放的通知
    /// </summary>
    public const string GuideStepHeroSkillBattleEndNotification = "GuideStepHeroSkillBattleEndNotification";

    /// <summary>
    /// 英雄技能成功释放的通知
    /// </summary>
    public const string GuideStepEquipmentSkillBattleEndNotification = "GuideStepEquipmentSkillBattleEndNotification";

    /// <summary>
    /// 英雄技能成功释放的通知
    /// </summary>
    public const string GuideStepShootBattleEndNotification = "GuideStepShootBattleEndNotification";

    /// <summary>
    /// 检查是否达成都技能触发条件
    /// </summary>
    public const string GuideCheckTriggerUseSkillNotification = "GuideCheckTriggerUseSkillNotification";
    
    /// <summary>
    /// 触发返回新手引导 提示派遣工头
    /// </summary>
    public const string GuideStepInRemindToSetForemanNotification = "GuideStepInRemindToSetForemanNotification";
    
    /// <summary>
    /// 触发返回新手引导 提示升级工头
    /// </summary>
    public const string GuideStepInRemindToUpgradeForemanNotification = "GuideStepInRemindToUpgradeForemanNotification";
    
    /// <summary>
    /// 触发返回新手引导 交易解锁
    /// </summary>
    public const string GuideStepUnlockTradeTabNotification = "GuideStepUnlockTradeTabNotification";
    
    /// <summary>
    /// 触发返回新手引导 解锁标签按钮解锁结束
    /// </summary>
    public const string GuideStepUnlockTabEndNotification = "GuideStepUnlockTabEndNotification";
    
    /// <summary>
    /// 触发返回新手引导 显示手势
    /// </summary>
    public const string GuideStepClickTabNotification = "GuideStepClickTabNotification";

    /// <summary>
    /// 触发返回新手引导 邦邦机界面升级按钮
    /// </summary>
    public const string GuideTouchMantoUpgradeBtnNotification = "GuideTouchMantoUpgradeBtnNotification";
    
    /// <summary>
    /// 触发返回新手引导 使用了加速道具
    /// </summary>
    public const string GuideUseSpeedUpPropsNotification = "GuideUseSpeedUpPropsNotification";
    
    /// <summary>
    /// 触发返回新手引导 触发提示派遣工头新手引导
    /// </summary>
    public const string RemindToSetForemanTriggerNotification = "RemindToSetForemanTriggerNotification";
    
    /// <summary>
    /// 触发返回新手引导 进行交易直至三次
    /// </summary>
    public const string GuideStepContinuousCompletionTradeNotification = "GuideStepContinuousCompletionTradeNotification";
    
    /// <summary>
    /// 触发缺矿教程 打开邦邦机
    /// </summary>
    public const string GuideStepLackOreOpenMantoNotification = "GuideStepLackOreOpenMantoNotification";
    
    /// <summary>
    /// 触发新手引导 魔盒弹出
    /// </summary>
    public const string GuideStepInEntryComboxBoxShowNotification = "GuideStepInEntryComboxBoxShowNotification";
    
    /// <summary>
    /// 触发新手引导 奖励弹出
    /// </summary>
    public const string GuideStepPieceRewardShowNotification = "GuideStepPieceRewardShowNotification";
    
    /// <summary>
    /// 触发新手引导 再次抽奖奖励弹出
    /// </summary>
    public const string GuideStepSecondPieceRewardShowNotification = "GuideStepSecondPieceRewardShowNotification";
    
    /// <summary>
    /// 触发新手引导 奖励关闭
    /// </summary>
    public const string GuideStepPieceRewardCloseNotification = "GuideStepPieceRewardCloseNotification";
    
    /// <summary>
    /// 触发直接完成
    /// </summary>
    public const string GuideStepUseSpeedUpPropsByFastTrackNotification = "GuideStepUseSpeedUpPropsByFastTrackNotification";
    
    /// <summary>
    /// 触发魔盒界面的组别选择
    /// </summary>
    public const string GuideStepTouchMultigroupOrderNotification = "GuideStepTouchMultigroupOrderNotification";
    
    /// <summary>
    /// 触发打开工头界面 雇佣工头
    /// </summary>
    public const string GuideStepCheckForemanWindowHireNotification = "GuideStepCheckForemanWindowHireNotification";

    /// <summary>
    /// 触发点击牛仔icon
    /// </summary>
    public const string GuideStepInTouchCowboyBtnNotification = "GuideStepInTouchCowboyBtnNotification";
    /// <summary>
    /// 触发点击领取Daily按钮
    /// </summary>
    public const string GuideStepInTouchDailyRewardsButtonNotification = "GuideStepInTouchDailyRewardsButtonNotification";
}
