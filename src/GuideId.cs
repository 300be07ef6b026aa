/// <summary>
/// Guide ids. The values are ids, not an order, and they aren't declared in sequence. Each
/// must stay distinct so no two names stand for one guide.
/// </summary>
public class GuideId
{
    public const int LeagueUnlock = 3;  //for new user
    public const int ComplexFuse = 46;   //for new user
    public const int Addforeman = 11;
    public const int CupRankUnlock = 16;
    public const int PveUnlock = 23;
    public const int DailyRewardsUnlock = 28;
    public const int BattleTab = 31;  //for old user
    public const int TradeTab = 30;  //太晚才放的基本舊用戶看的是BattleTab(舊)
    public const int BattleEndDevelopCowboy = 32;  //太晚才放的通常新用戶要啓用這個
    public const int UpgradeCowboy = 15;
    public const int OpenCardPack = 8;  //via 剛進遊戲的第一個有卡包的強制引導，原id 61
    public const int ChangeCowboy = 13;
    public const int HireForeman = 7;
    public const int TradeLackOre = 14;
    public const int Decoration = 20;
    public const int UpgradeStar = 37;
    public const int TrialUnlock = 40;  //for new user

    //舊的加入
    public const int CheckBattleUseSkill = 45;
    public const int UnforceUpgradeForeman = 47;
    public const int RemindToTouchMantoOre = 50;
    public const int SecondGuideOpenManto = 55;
    public const int ForemanWindowHireForeman = 52;

    //新手流程
    public const int NewbieGuide = 101;  //從這個開始(舊版強制編隊)
    public const int NewbieGuide2 = 102;  //隊長上陣
    public const int NewbieGuide3 = 103;  //砍49棵樹
    public const int NewbieGuide4 = 104;  //等級10指引
    public const int NewbieGuide5 = 105;  //日常指引，我們的，拉完就不見的那種(荒漠雷電狼轉珠，舊版91)
    public const int NewbieGuide6 = 106;  //日常指引，CP的(魚魚想打Manto，埋下暗線的部分)

    //不要用
    public const int OldId1 = 1;
    public const int OldId2 = 51;
}
