/*
 * Loads reward.bytes as a protobuf RewardConfigRoot and looks rewards up by reward id. Lookups
 * read the parsed root, so the config must be loaded before any of them runs. A missing id gives
 * an empty list or a null first reward, never an exception.
 */
using Google.Protobuf.Collections;
using UnityEngine;

/// <summary>
/// The reward lists of reward.bytes, by reward id.
/// </summary>
public class RewardDataHandler : ConfigHandler<RewardDataHandler>
{
	RewardConfigRoot _configRoot;

	protected override void OnInit()
	{
		_configRelativeURL = "reward.bytes";
		isProtobuf = true;
	}

	protected override void OnLoadConfig(TextAsset textAsset)
	{
		base.OnLoadConfig(textAsset);
		_configRoot = RewardConfigRoot.Parser.ParseFrom(textAsset.bytes);
	}

	public RewardConfig GetRewardConfig(int rewardId)
	{
		return _configRoot.Config.objectValue(rewardId, null);
	}

	public RepeatedField<ObjectKeyCount> GetRewardList(int rewardId)
	{
		var config = GetRewardConfig(rewardId);
		// A new empty field on each miss lets callers loop without a null check.
		return config == null ? new RepeatedField<ObjectKeyCount>() : config.Rewards;
	}

	public ObjectKeyCount GetFirstReward(int rewardId)
	{
		var config = GetRewardConfig(rewardId);
		return config == null ? null : config.FirstReward;
	}
}
