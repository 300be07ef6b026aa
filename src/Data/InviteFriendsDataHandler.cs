using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The invite-friends rewards (table "inviteFriends"): how many friends the player has invited, and
/// one entry for each configured reward (inviteFriends.bytes) with the server's data over it.
/// </summary>
public class InviteFriendsDataHandler : DataHandler<InviteFriendsDataHandler>
{
	InviteFriendsItemConfigRoot _configRoot;
	readonly List<InviteFriendsItemData> _itemDatas = new List<InviteFriendsItemData>();

	protected override void OnInit()
	{
		_configRelativeURL = "inviteFriends.bytes";
		isProtobuf = true;
		_tableName = "inviteFriends";
	}

	protected override void OnLoadConfig(TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
		_configRoot = InviteFriendsItemConfigRoot.Parser.ParseFrom(textAsset.bytes);
	}

	public override void CleanCacheData()
	{
		_itemDatas.Clear();
	}

	protected override void OnLoadUserData()
	{
		_itemDatas.Clear();
		var mainData = _userData.dictionaryValue("main", null);
		foreach (var pair in _configRoot.Config)
		{
			var itemData = new InviteFriendsItemData();
			itemData.ReloadConfig(pair.Value);
			itemData.ReloadData(new Dictionary<string, object> { { "id", pair.Key } });
			itemData.ReloadData(mainData.dictionaryValue(pair.Key.ToString(), null));
			_itemDatas.Add(itemData);
		}
		_itemDatas.Sort((a, b) => a.Config.Id.CompareTo(b.Config.Id));
	}

	/// <summary>
	/// Friends who joined through the player's invites.
	/// </summary>
	public int InviteCount
	{
		get { return _userData.intValue("inviteCount", 0); }
	}

	/// <summary>
	/// The reward entries, by id.
	/// </summary>
	public List<InviteFriendsItemData> ItemDatas
	{
		get { return _itemDatas; }
	}
}
