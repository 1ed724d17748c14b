// Stand-in for FairyGUI's GSlider: a component with a value between min and max that a person drags; onChanged fires on a person's change.
using System;

namespace FairyGUI
{
    public class GSlider : GComponent
    {
        private EventListener _onChanged;

        /// <summary>Values a person sets are rounded to whole numbers.</summary>
        public bool wholeNumbers;

        /// <summary>Fired when a person changes the value (not when code sets it).</summary>
        public EventListener onChanged => _onChanged ?? (_onChanged = new EventListener());

        public double min { get; set; }

        public double max { get; set; } = 100;

        public double value { get; set; }

        /// <summary>
        /// Host-only (what a drag of the grip ends in): clamps to min..max, rounds when wholeNumbers,
        /// sets the value and fires onChanged when it changed.
        /// </summary>
        public void ChangeValueByUser(double newValue)
        {
            if (newValue < min)
            {
                newValue = min;
            }
            if (newValue > max)
            {
                newValue = max;
            }
            if (wholeNumbers)
            {
                newValue = Math.Round(newValue, MidpointRounding.AwayFromZero);
            }
            if (newValue != value)
            {
                value = newValue;
                onChanged.Call();
            }
        }
    }
}
