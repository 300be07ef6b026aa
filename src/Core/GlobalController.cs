using System;
using System.Collections.Generic;
using FairyGUI;
using GameHTTP;
using GuideUI;
using LoadingUI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's start component: it lives for the whole run, shows the loading screen at start,
/// loads the scenes, and keeps the layers that sit over every screen (network wait, touch trail).
/// </summary>
public class GlobalController : MonoBehaviour
{
	public static GlobalController Instance { get; private set; }
	public static bool beingQuit;

	public event Action<bool> OnPause;

	public AudioSource AudioSource { get; private set; }

	public GlobalControlType controlType = GlobalControlType.User;

	public GuideNodeLayer GuideLayer { get; private set; }

	LoadingNode _loadingNode;
	GComponent _networkLoadingNode;
	GComponent _locusAnimationNode;
	readonly Dictionary<HTTPRequest, float> _waitingRequests = new Dictionary<HTTPRequest, float>();

	void Awake()
	{
		Instance = this;
		beingQuit = false;
		DontDestroyOnLoad(gameObject);
		AudioSource = gameObject.AddComponent<AudioSource>();
	}

	void Start()
	{
		ShowLoading();
	}

	void Update()
	{
		DataHandler<GuideDataHandler>.Instance.UpdateGuideStepStatus();
		if (GuideLayer != null && GRoot.inst.GetChildIndex(GuideLayer) != GRoot.inst.numChildren - 1)
		{
			GRoot.inst.AddChild(GuideLayer);
		}
		if (_networkLoadingNode != null)
		{
			bool show = false;
			foreach (var startTime in _waitingRequests.Values)
			{
				show |= Time.time >= startTime;
			}
			_networkLoadingNode.visible = show;
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (OnPause != null)
		{
			OnPause(pauseStatus);
		}
	}

	void OnApplicationQuit()
	{
		beingQuit = true;
	}

	void ShowLoading()
	{
		SceneManager.LoadScene(SceneName.LoadingScene.ToString());
		UIPackage.AddPackage("UI/LoadingUI");
		LoadingUIBinder.BindAll();
		// The loading tip is chosen on creation and reads loadingTipsMaxIndex of common.json.
		ConfigHandler<CommonDataHandler>.Instance.LoadConfig();
		_loadingNode = LoadingNode.CreateInstance();
		GRoot.inst.AddChild(_loadingNode);
	}

	public void LoadNewScene(SceneName sceneName)
	{
		if (_loadingNode != null)
		{
			_loadingNode.Dispose();
			_loadingNode = null;
		}
		SceneManager.LoadScene(sceneName.ToString());
		if (sceneName == SceneName.MainScene)
		{
			GRoot.inst.AddChild(EducationUI.EducationNode.CreateInstance());
		}
	}

	public bool IsEduScene()
	{
		return SceneManager.GetActiveScene().name == SceneName.MainScene.ToString();
	}

	public bool HadGuideLayer()
	{
		return GuideLayer != null;
	}

	/// <summary>
	/// The guide layer, made at first use and kept over every screen until the guide ends.
	/// </summary>
	public void ResetGuideLayer()
	{
		if (GuideLayer == null)
		{
			UIPackage.AddPackage("UI/GuideUI");
			GuideUIBinder.BindAll();
			GuideLayer = GuideNodeLayer.CreateInstance();
			GRoot.inst.AddChild(GuideLayer);
		}
		GuideLayer.ResetGuideLayer();
	}

	public void RemoveGuideLayerNode()
	{
		if (GuideLayer != null)
		{
			GuideLayer.Dispose();
			GuideLayer = null;
		}
	}

	public void SetTouchStatus(GuideNodeLayerTouchStatus touchStatus)
	{
		if (GuideLayer != null)
		{
			GuideLayer.SetTouchStatus(touchStatus);
		}
	}

	public void HideGesture()
	{
		if (GuideLayer != null)
		{
			GuideLayer.HideGesture();
		}
	}

	/// <summary>
	/// Starts the game again from the loading screen, as after a fatal network error.
	/// </summary>
	public void Restart()
	{
		WebSocketManager.Instance.Close();
		PopupManager.Instance.HideAllWindows();
		_waitingRequests.Clear();
		RemoveGuideLayerNode();
		while (GRoot.inst.numChildren > 0)
		{
			GRoot.inst.GetChildAt(0).Dispose();
		}
		if (_loadingNode != null)
		{
			_loadingNode.Dispose();
		}
		ShowLoading();
	}

	/// <summary>
	/// The wait sign over every screen while a request runs longer than its delay.
	/// </summary>
	public void CreatNetworkLoadingNode()
	{
		_networkLoadingNode = (GComponent)UIPackage.CreateObject("CommonUI", "NetworkLoadingNode");
		_networkLoadingNode.visible = false;
		GRoot.inst.AddChild(_networkLoadingNode);
	}

	public void ShowNetworkLoading(HTTPRequest request, float delay)
	{
		_waitingRequests[request] = Time.time + delay;
	}

	public void HideNetworkLoading(HTTPRequest request)
	{
		_waitingRequests.Remove(request);
	}

	/// <summary>
	/// The trail that follows the finger: shown where a touch begins, for a moment.
	/// </summary>
	public void CreatLocusAnimationNode()
	{
		_locusAnimationNode = (GComponent)UIPackage.CreateObject("CommonUI", "LocusAnimationNode");
		_locusAnimationNode.touchable = false;
		_locusAnimationNode.visible = false;
		GRoot.inst.AddChild(_locusAnimationNode);
		GRoot.inst.onTouchBegin.Remove(OnTouchBegin);
		GRoot.inst.onTouchBegin.Add(OnTouchBegin);
	}

	void OnTouchBegin(EventContext context)
	{
		var touched = (GObject)context.data;
		var point = touched.GlobalRect.center;
		_locusAnimationNode.SetXY(point.x, point.y);
		_locusAnimationNode.visible = true;
		GRoot.inst.AddChild(_locusAnimationNode);
		Timers.inst.Add(0.3f, 1, HideLocus);
	}

	void HideLocus(object param)
	{
		_locusAnimationNode.visible = false;
	}
}
