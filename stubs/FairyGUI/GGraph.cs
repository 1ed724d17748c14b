// Stand-in for FairyGUI's GGraph: a shape (art only; nothing is drawn).
namespace FairyGUI
{
    public class GGraph : GObject
    {
    }
}
