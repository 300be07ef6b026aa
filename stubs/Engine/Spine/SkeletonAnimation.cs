// Stand-in for the Spine runtime's SkeletonAnimation component (Spine.Unity): a skeleton that
// plays named animations. Nothing is drawn; it keeps the animation it plays and the one queued after.
namespace Spine.Unity
{
    public class SkeletonAnimation : UnityEngine.MonoBehaviour
    {
        public string AnimationName;
        public bool loop;
        public string NextAnimationName;
    }
}
