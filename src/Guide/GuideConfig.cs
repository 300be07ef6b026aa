using System;
using System.Collections.Generic;

/// <summary>
/// The run of one guide: its trigger and its steps, made by class name from the config.
/// </summary>
public partial class GuideConfig
{
	List<GuideStep> _steps = new List<GuideStep>();
	int _stepIndex = -1;
	GuideTrigger _trigger;

	/// <summary>
	/// The player's progress on this guide.
	/// </summary>
	public GuideData GuideData;

	/// <summary>
	/// Values a trigger hands on to the steps of its guide.
	/// </summary>
	public Dictionary<string, object> ExtraData = new Dictionary<string, object>();

	public GuideStep GuideCurrentStep
	{
		get { return _stepIndex >= 0 && _stepIndex < _steps.Count ? _steps[_stepIndex] : null; }
	}

	public bool IsLastStep
	{
		get { return _stepIndex == _steps.Count - 1; }
	}

	public void ClearExtraData()
	{
		ExtraData.Clear();
	}

	/// <summary>
	/// Drops the steps of an earlier run. The steps are made when the guide starts, so that steps
	/// of guides that are not running listen for nothing.
	/// </summary>
	public void Init()
	{
		foreach (var step in _steps)
		{
			step.ClearGuideData();
		}
		_steps.Clear();
		_stepIndex = -1;
	}

	/// <summary>
	/// Makes the steps from their class names.
	/// </summary>
	void MakeSteps()
	{
		Init();
		foreach (var stepConfig in Steps)
		{
			var step = (GuideStep)Activator.CreateInstance(Type.GetType(stepConfig.ClassName, true));
			step.Init(stepConfig, this);
			_steps.Add(step);
		}
	}

	/// <summary>
	/// Makes the trigger from its class name; it starts listening for what it checks.
	/// </summary>
	public void CreateCondition()
	{
		if (_trigger != null)
		{
			_trigger.Clear();
		}
		_trigger = (GuideTrigger)Activator.CreateInstance(Type.GetType(Trigger.ClassName, true));
		_trigger.GuideConfig = this;
	}

	/// <summary>
	/// Starts the guide at its first step when its trigger holds and no other guide runs.
	/// </summary>
	public bool CheckGuideTriggere()
	{
		var handler = DataHandler<GuideDataHandler>.Instance;
		if (handler.IsGuiding || _trigger == null || !_trigger.Triggered || Steps.Count == 0)
		{
			return false;
		}
		MakeSteps();
		handler.IsGuiding = true;
		handler.CurrentGuideData = GuideData;
		GlobalController.Instance.controlType = GlobalControlType.Guide;
		GlobalController.Instance.ResetGuideLayer();
		_stepIndex = 0;
		GuideCurrentStep.Start();
		return true;
	}

	public void UpdateStatus()
	{
		if (GuideCurrentStep != null)
		{
			GuideCurrentStep.UpdateStatus();
		}
	}

	public void NextStep()
	{
		var step = GuideCurrentStep;
		if (step == null)
		{
			return;
		}
		step.Stop();
		if (IsLastStep)
		{
			EndGuide();
			return;
		}
		_stepIndex++;
		GuideCurrentStep.Start();
	}

	public void EndGuide()
	{
		if (GuideCurrentStep != null)
		{
			GuideCurrentStep.Stop();
		}
		DataHandler<GuideDataHandler>.Instance.EndGuideData();
		foreach (var step in _steps)
		{
			step.Stop();
		}
		_stepIndex = -1;
	}

	/// <summary>
	/// The guide stops listening: its trigger and its steps are dropped.
	/// </summary>
	public void Stop()
	{
		if (_trigger != null)
		{
			_trigger.Clear();
			_trigger = null;
		}
		foreach (var step in _steps)
		{
			step.Stop();
		}
		_stepIndex = -1;
	}
}
