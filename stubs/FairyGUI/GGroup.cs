// Stand-in for FairyGUI's GGroup: a group marker in a component (layout only here).
namespace FairyGUI
{
    public class GGroup : GObject
    {
    }
}
