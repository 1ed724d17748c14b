// Stand-in for FairyGUI's GImage: an image from the package (art only; nothing is drawn); fillAmount is how much of it a fill shows (0..1).
namespace FairyGUI
{
    public class GImage : GObject
    {
        public float fillAmount { get; set; } = 1f;
    }
}
