/*
 * On each PVE map notification, starts its guide when the player's PVE chapter is not 1 and the
 * boolean stored in user defaults under "chapter2" is not set.
 */
using GameLib.NotificationCenter;

/**
 *  检测pve地图解锁条件触发器
 */
public class CheckPveMapUnlockTrigger:GuideTrigger
{
    private const string CheckPveMapUnlockTriggerKey = "CheckPveMapUnlockTrigger";

    /// <summary>
    /// 构造函数.
    /// </summary>
    public CheckPveMapUnlockTrigger()
    {
        NotificationCenter.Default.Register("GuidePveMapNotification", CheckPveMapUnlockTriggerKey, PveMapEvent);
    }

    private void PveMapEvent(NotificationMessage msg)
    {
        CheckCanOperation();
    }


    /// <summary>
    /// 子类需要清理自己的消息.
    /// </summary>
    protected override void ClearNotification()
    {
        NotificationCenter.Default.RemoveRegister("GuidePveMapNotification", CheckPveMapUnlockTriggerKey, PveMapEvent);
    }

    /**
     *  检测
     */
    protected override void CheckTrigger()
    {
        this.Triggered = false;

        if (EducationUI.EducationNode.educationNode == null)
        {
            return;
        }
        // 检测新章节是否第一次打开
        string key = string.Format("chapter{0}", 2);
        // The key always comes out as "chapter2"; the chapter number in it is fixed, not taken
        // from ChapterId.
        int chapter = DataHandler<PveDataHandler>.Instance.PveUserData.ChapterId;
        // Either condition blocks the guide. For example, ChapterId 1 stays off even with the flag
        // unset, and ChapterId 3 stays off once the flag is true.
        if(Common.BoolFromUserDefaults(key) || chapter == 1)
        {
            return;
        }
        this.Triggered = true;
    }
}
