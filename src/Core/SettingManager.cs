using EducationUI;
using FairyGUI;

/// <summary>
/// The player's settings and the UI packages that every screen uses.
/// </summary>
public class SettingManager : SingletonData<SettingManager>
{
	public const string SoundEffectKey = "soundEffectOff";

	public bool SoundEffectOn
	{
		get { return !Common.BoolFromUserDefaults(SoundEffectKey); }
	}

	public void AddCommonPackage()
	{
		UIPackage.AddPackage("UI/CommonUI");
		UIPackage.AddPackage("UI/ButtonUI");
		ButtonUI.ButtonUIBinder.BindAll();
		UIPackage.AddPackage("UI/EducationUI");
		EducationUIBinder.BindAll();
		UIPackage.AddPackage("UI/MantoRewardUI");
		MantoRewardUI.MantoRewardUIBinder.BindAll();
	}
}
