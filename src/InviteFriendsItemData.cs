/*
 * Holds one invite-friends reward entry. Id and Count come from server data merged by ReloadData,
 * and ReloadConfig supplies the config. Desc is localized lazily and cached until ChangeLanguage
 * clears it. CanGetReward compares Count and the handler's InviteCount against the config's Limit
 * and Count.
 */
using System.Collections.Generic;

public sealed class InviteFriendsItemData
{
    public int Id { get; private set; }

    public int Count { get; private set; }

    public Dictionary<string, object> Data { get; private set; }

    public InviteFriendsItemConfig Config { get; private set; }

    string _desc;

    public string Desc
    {
        get
        {
            // Desc and CanGetReward both read Config, so ReloadConfig must run before either is
            // read.
            if(_desc == null)
            {
                // Config Id 1 shows the localized text as is; other entries fill its first format
                // slot with Config.Count.
                if(Config.Id == 1)
                {
                    _desc = Common.LocalizedStringForKey(Config.Desc);
                }
                else
                {
                    _desc = string.Format(Common.LocalizedStringForKey(Config.Desc), Config.Count);
                }
            }

            return _desc;
        }
    }

    public InviteFriendsItemRewardStatus CanGetReward
    {
        get
        {
            // Tests run in order and reaching Limit means Got; with Limit 5 and Count 2 for Id 1,
            // InviteCount 2 gives CanNotGet, while InviteCount 3 moves on to the threshold test.
            if(Count >= Config.Limit)
            {
                return InviteFriendsItemRewardStatus.Got;
            }
            if(Config.Id == 1 && Count >= DataHandler<InviteFriendsDataHandler>.Instance.InviteCount)
            {
                return InviteFriendsItemRewardStatus.CanNotGet;
            }
            // CanGet once the invite total reaches the config's Count; e.g. Count 3 with
            // InviteCount 3 or more.
            if (DataHandler<InviteFriendsDataHandler>.Instance.InviteCount >= Config.Count)
            {
                return InviteFriendsItemRewardStatus.CanGet;
            }

            return InviteFriendsItemRewardStatus.CanNotGet;
        }
    }

    public void ReloadConfig (InviteFriendsItemConfig config)
    {
        Config = config;
    }

    public void ReloadData (Dictionary<string,object> data)
    {
        // Empty input is ignored, leaving Id and Count as they were.
        if(DictionaryConvert.isEmpty(data))
        {
            return;
        }

        // The first non-empty payload is stored directly and later ones are merged into it, so Id
        // and Count are read from the merged dictionary.
        if(DictionaryConvert.isEmpty(Data))
        {
            Data = data;
        }
        else
        {
            DictionaryConvert.addEntriesFromDictionary(Data,data);
        }

        Id = DictionaryConvert.intValue(Data,"id");

        Count = DictionaryConvert.intValue(Data,"count");
    }

    public void ChangeLanguage()
    {
        // Clearing the cache makes the next Desc read localize again in the new language.
        _desc = null;
    }
}
