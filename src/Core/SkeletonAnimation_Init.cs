using FairyGUI;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// Spine skeletons shown in a UI graph: the graph holds the skeleton until it is disposed with
/// FairyGUIConvert.NativeObjectDispose.
/// </summary>
public static class SkeletonAnimation_Init
{
	public static SkeletonAnimation getSkeletonAnimationGGraph(string skeletonName, float scale, GGraph graph)
	{
		var gameObject = new GameObject(skeletonName);
		var skeletonAnimation = gameObject.AddComponent<SkeletonAnimation>();
		graph.scaleX = scale;
		graph.scaleY = scale;
		graph.data = skeletonAnimation;
		return skeletonAnimation;
	}

	/// <summary>
	/// Plays the first animation once, then the second in a loop.
	/// </summary>
	public static void runSeriesAnimation(this SkeletonAnimation skeletonAnimation, string first, string then)
	{
		skeletonAnimation.loop = false;
		skeletonAnimation.AnimationName = first;
		skeletonAnimation.NextAnimationName = then;
	}
}
