// Stand-in for FairyGUI's Controller: a component's page selector (pages with ids and names); onChanged fires when the selection changes.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    public class Controller
    {
        private readonly List<string> _pageIds = new List<string>();
        private readonly List<string> _pageNames = new List<string>();
        private int _selectedIndex = -1;
        private int _previousIndex = -1;
        private EventListener _onChanged;

        public string name;

        public GComponent parent { get; internal set; }

        /// <summary>Fired after selectedIndex changed through selectedIndex/selectedPage/selectedPageId.</summary>
        public EventListener onChanged => _onChanged ?? (_onChanged = new EventListener(this, "onChanged"));

        public int pageCount => _pageIds.Count;

        /// <summary>Adds a page (the package loader calls it); the first page added becomes selected.</summary>
        public void AddPage(string pageName)
        {
            AddPage(_pageIds.Count.ToString(), pageName);
        }

        internal void AddPage(string pageId, string pageName)
        {
            _pageIds.Add(pageId);
            _pageNames.Add(pageName ?? string.Empty);
            if (_selectedIndex == -1)
            {
                _selectedIndex = 0;
            }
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
                if (value < 0 || value >= _pageIds.Count)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), "Invalid selected index: " + value + " for controller " + name);
                }
                _previousIndex = _selectedIndex;
                _selectedIndex = value;
                onChanged.Call();
            }
        }

        /// <summary>Selects without firing onChanged.</summary>
        public void SetSelectedIndex(int value)
        {
            if (value < 0 || value >= _pageIds.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(value), "Invalid selected index: " + value + " for controller " + name);
            }
            if (_selectedIndex != value)
            {
                _previousIndex = _selectedIndex;
                _selectedIndex = value;
            }
        }

        /// <summary>Name of the selected page (null when there are no pages); setting an unknown name changes nothing.</summary>
        public string selectedPage
        {
            get => _selectedIndex < 0 ? null : _pageNames[_selectedIndex];
            set
            {
                int i = _pageNames.IndexOf(value);
                if (i >= 0)
                {
                    selectedIndex = i;
                }
            }
        }

        public void SetSelectedPage(string value)
        {
            int i = _pageNames.IndexOf(value);
            if (i >= 0)
            {
                SetSelectedIndex(i);
            }
        }

        public string selectedPageId
        {
            get => _selectedIndex < 0 ? null : _pageIds[_selectedIndex];
            set
            {
                int i = _pageIds.IndexOf(value);
                if (i >= 0)
                {
                    selectedIndex = i;
                }
            }
        }

        public int previsousIndex => _previousIndex;

        public string previousPage => _previousIndex < 0 ? null : _pageNames[_previousIndex];

        public string previousPageId => _previousIndex < 0 ? null : _pageIds[_previousIndex];

        public string GetPageName(int index)
        {
            return _pageNames[index];
        }

        public string GetPageId(int index)
        {
            return _pageIds[index];
        }

        public string GetPageIdByName(string aName)
        {
            int i = _pageNames.IndexOf(aName);
            return i >= 0 ? _pageIds[i] : null;
        }

        public string GetPageNameById(string aId)
        {
            int i = _pageIds.IndexOf(aId);
            return i >= 0 ? _pageNames[i] : null;
        }

        public bool HasPage(string aName)
        {
            return _pageNames.Contains(aName);
        }
    }
}
