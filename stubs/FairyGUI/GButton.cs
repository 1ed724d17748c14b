// Stand-in for FairyGUI's GButton: a component with a title and a click; a button may be bound to a controller of its parent (relatedController + a page).
namespace FairyGUI
{
    public class GButton : GComponent
    {
        private string _title = string.Empty;

        /// <summary>The controller (of the parent component) that a click sets to relatedPageIndex.</summary>
        internal Controller relatedController;

        internal int relatedPageIndex;

        /// <summary>The title; shown by the child named "title" when the button has one.</summary>
        public string title
        {
            get
            {
                return GetChild("title") is GTextField tf ? tf.text : _title;
            }
            set
            {
                _title = value ?? string.Empty;
                if (GetChild("title") is GTextField tf)
                {
                    tf.text = _title;
                }
            }
        }

        /// <summary>
        /// Plays a click as if a person made it. downEffect is the pressed look (nothing is drawn);
        /// clickCall: dispatch onClick, then apply the controller binding: relatedController goes to its page.
        /// </summary>
        public void FireClick(bool downEffect, bool clickCall = false)
        {
            if (!clickCall || isDisposed)
            {
                return;
            }
            onClick.Call();
            if (isDisposed)
            {
                return;
            }
            if (relatedController != null)
            {
                relatedController.selectedIndex = relatedPageIndex;
            }
        }
    }
}
