// Stand-in for FairyGUI's GProgressBar: a component showing value out of max (nothing is drawn).
namespace FairyGUI
{
    public class GProgressBar : GComponent
    {
        public double max { get; set; } = 100;

        public double value { get; set; }
    }
}
