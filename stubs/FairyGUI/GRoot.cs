// Stand-in for FairyGUI's GRoot: the screen's root component (GRoot.inst); what hangs under it is on screen.
namespace FairyGUI
{
    public class GRoot : GComponent
    {
        private static GRoot _inst;

        public static GRoot inst
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new GRoot();
                    _inst.name = "GRoot";
                }
                return _inst;
            }
        }

        public override void Dispose()
        {
            // The screen stays; only what is on it goes.
            while (numChildren > 0)
            {
                GetChildAt(0).Dispose();
            }
        }
    }
}
