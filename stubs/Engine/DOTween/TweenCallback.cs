// Stand-in for DOTween: the callback type of its tweens.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
