// Stand-in for FairyGUI's GTextField: a text object; text is what it shows.
namespace FairyGUI
{
    public class GTextField : GObject
    {
        private string _text = string.Empty;

        public string text
        {
            get => _text;
            set => _text = value ?? string.Empty;
        }
    }
}
