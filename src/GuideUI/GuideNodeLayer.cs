using System.Collections.Generic;
using DG.Tweening;
using FairyGUI;
using GameLib.NotificationCenter;
using UnityEngine;

namespace GuideUI
{
	/// <summary>
	/// The layer over the game while a guide runs: the dark mask with a hole over the target, the
	/// NPC dialogue box and the pointing gesture. A tap on the mask posts
	/// TouchGuideLayerMaskNotification; a tap in the hole reaches the target below.
	/// </summary>
	public class GuideNodeLayer : GComponent
	{
		public GGraph background;
		public GGraph hole;
		public NPCDialogNode npcDialogBoxNode;
		public GuideGestureNode guideGesture;
		public const string URL = "ui://gu1deu1xlay01";

		const float AnimationTime = 0.3f;
		GuideNodeLayerTouchStatus _touchStatus;
		TweenCallback _animationCallback;

		public static GuideNodeLayer CreateInstance()
		{
			return (GuideNodeLayer)UIPackage.CreateObject("GuideUI", "GuideNodeLayer");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			background = (GGraph)GetChildAt(0);
			hole = (GGraph)GetChildAt(1);
			npcDialogBoxNode = (NPCDialogNode)GetChildAt(2);
			guideGesture = (GuideGestureNode)GetChildAt(3);

			mask = hole.displayObject;
			background.onClick.Add(OnTouchMask);
		}

		void OnTouchMask()
		{
			if (_touchStatus == GuideNodeLayerTouchStatus.Normal)
			{
				NotificationCenter.Default.Post(GuideNotification.TouchGuideLayerMaskNotification, this, null);
			}
		}

		public void SetTouchStatus(GuideNodeLayerTouchStatus touchStatus)
		{
			_touchStatus = touchStatus;
		}

		/// <summary>
		/// Back to a plain mask: no gesture, no hole, no dialogue.
		/// </summary>
		public void ResetGuideLayer()
		{
			background.visible = true;
			reversedMask = false;
			HideGesture();
			npcDialogBoxNode.visible = false;
		}

		public void HideGesture()
		{
			guideGesture.visible = false;
		}

		public NPCDialogNode GetNpcDialogNode()
		{
			return npcDialogBoxNode;
		}

		/// <summary>
		/// The text of a line, its icons put in, at the line's location.
		/// </summary>
		public void ReloadNPCDialogText(string text, string location)
		{
			string dialog = Common.LocalizedStringForKey(text, true);
			foreach (KeyValuePair<string, object> icon in DataHandler<GuideDataHandler>.Instance.IconDictionary)
			{
				dialog = dialog.Replace(icon.Key, ObjectConvert.toString(icon.Value));
			}
			npcDialogBoxNode.dialogText.text = dialog;
			npcDialogBoxNode.y = LocationY(location);
		}

		/// <summary>
		/// The box waits outside the screen on the side of its location, with the NPC of npcIndex.
		/// </summary>
		public void NPCDialogAnimationPrepare(string location, int npcIndex)
		{
			npcDialogBoxNode.visible = true;
			npcDialogBoxNode.x = OutsideX(location);
			npcDialogBoxNode.y = LocationY(location);
			npcDialogBoxNode.npcIcon.url = "ui://GuideUI/npc" + npcIndex;
		}

		public void PlayNPCAnimation(TweenCallback callback)
		{
			npcDialogBoxNode.visible = true;
			npcDialogBoxNode.x = 0;
			PlayAnimation(callback);
		}

		public void PlayShowOutAnimation(string location, TweenCallback callback)
		{
			npcDialogBoxNode.x = OutsideX(location);
			PlayAnimation(callback);
		}

		void PlayAnimation(TweenCallback callback)
		{
			_animationCallback = callback;
			Timers.inst.Add(AnimationTime, 1, AnimationEnd);
		}

		void AnimationEnd(object param)
		{
			var callback = _animationCallback;
			_animationCallback = null;
			if (callback != null)
			{
				callback();
			}
		}

		public void PlayGesturesNode(string gesturesTypeString, bool hadGestures, bool hadEffect)
		{
			guideGesture.visible = true;
			guideGesture.gesturesNode.visible = hadGestures;
			guideGesture.effect.visible = hadEffect;
			if (guideGesture.type.HasPage(gesturesTypeString))
			{
				guideGesture.type.selectedPage = gesturesTypeString;
			}
		}

		/// <summary>
		/// The gesture goes to the target's middle; the hole opens over the area unless notTouch.
		/// </summary>
		public void PointToTarget(GObject targetObj, GObject areaObj, bool notTouch)
		{
			if (targetObj == null || areaObj == null)
			{
				return;
			}
			var target = targetObj.GlobalRect;
			guideGesture.SetXY(target.center.x, target.center.y);
			var area = areaObj.GlobalRect;
			hole.SetXY(area.x, area.y);
			hole.SetSize(area.width, area.height);
			reversedMask = !notTouch;
		}

		float OutsideX(string location)
		{
			return location.StartsWith("right") ? GRoot.inst.width : -GRoot.inst.width;
		}

		float LocationY(string location)
		{
			if (location.EndsWith("up"))
			{
				return 100;
			}
			return location.EndsWith("down") ? GRoot.inst.height - npcDialogBoxNode.height - 100 : (GRoot.inst.height - npcDialogBoxNode.height) / 2;
		}
	}
}
