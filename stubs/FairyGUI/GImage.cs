// Stand-in for FairyGUI's GImage: an image from the package (art only; nothing is drawn); fillAmount is how much of it a fill shows (0..1).
namespace FairyGUI
{
    public class GImage : GObject
    {
        private float _fillAmount = 1f;

        public float fillAmount
        {
            get => _fillAmount;
            set => _fillAmount = value < 0f ? 0f : (value > 1f ? 1f : value);
        }
    }
}
