// Stand-in for FairyGUI's Controller: a component's page selector (pages by index and name); onChanged fires when the selection changes.
using System.Collections.Generic;

namespace FairyGUI
{
    public class Controller
    {
        private readonly List<string> _pageNames = new List<string>();
        private int _selectedIndex;
        private EventListener _onChanged;

        public string name;

        public EventListener onChanged => _onChanged ?? (_onChanged = new EventListener());

        /// <summary>Adds a page (the package loader calls it); the first page is selected.</summary>
        public void AddPage(string pageName)
        {
            _pageNames.Add(pageName);
        }

        public int selectedIndex
        {
            get => _selectedIndex;
            set
            {
                if (_selectedIndex == value)
                {
                    return;
                }
                _selectedIndex = value;
                onChanged.Call();
            }
        }

        public string selectedPage => _pageNames[_selectedIndex];
    }
}
