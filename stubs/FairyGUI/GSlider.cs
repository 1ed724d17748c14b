// Stand-in for FairyGUI's GSlider: a component with a value between min and max that a person drags; onChanged fires on a person's change.
using System;

namespace FairyGUI
{
    public class GSlider : GComponent
    {
        private double _min;
        private double _max = 100;
        private double _value;
        private EventListener _onChanged;

        public ProgressTitleType titleType = ProgressTitleType.Percent;

        /// <summary>Values a person sets are rounded to whole numbers.</summary>
        public bool wholeNumbers;

        /// <summary>Fired when a person changes the value (not when code sets it).</summary>
        public EventListener onChanged => _onChanged ?? (_onChanged = new EventListener());

        public double min
        {
            get => _min;
            set
            {
                _min = value;
                Update();
            }
        }

        public double max
        {
            get => _max;
            set
            {
                _max = value;
                Update();
            }
        }

        public double value
        {
            get => _value;
            set
            {
                _value = value;
                Update();
            }
        }

        private void Update()
        {
            if (GetChild("title") is GTextField t)
            {
                t.text = GProgressBar.FormatTitle(titleType, _value, _min, _max);
            }
        }

        /// <summary>
        /// Host-only (what a drag of the grip ends in): clamps to min..max, rounds when wholeNumbers,
        /// sets the value and fires onChanged when it changed.
        /// </summary>
        public void ChangeValueByUser(double newValue)
        {
            if (newValue < _min)
            {
                newValue = _min;
            }
            if (newValue > _max)
            {
                newValue = _max;
            }
            if (wholeNumbers)
            {
                newValue = Math.Round(newValue, MidpointRounding.AwayFromZero);
            }
            if (newValue != _value)
            {
                value = newValue;
                onChanged.Call();
            }
        }
    }
}
