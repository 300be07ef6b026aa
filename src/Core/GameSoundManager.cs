using UnityEngine;

/// <summary>
/// Plays the game's sound effects from Resources, while the player has them on.
/// </summary>
public static class GameSoundManager
{
	public static void playSFX(string sfx)
	{
		if (!SettingManager.Instance.SoundEffectOn)
		{
			return;
		}
		var clip = Resources.Load<AudioClip>(sfx);
		if (clip != null)
		{
			GlobalController.Instance.AudioSource.PlayOneShot(clip);
		}
	}
}
