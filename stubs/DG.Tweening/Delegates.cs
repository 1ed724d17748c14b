// Stand-in for DOTween's delegate types: tween callbacks and the getter/setter pair DOTween.To drives.
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}
