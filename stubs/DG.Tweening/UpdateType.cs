// Stand-in for DOTween's UpdateType: which of the host's update passes advances a tween.
namespace DG.Tweening
{
    /// <summary>
    /// DOTween also has Late and Manual; this stub does not.
    /// </summary>
    public enum UpdateType
    {
        Normal,
        Fixed,
    }
}
