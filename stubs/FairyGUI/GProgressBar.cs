// Stand-in for FairyGUI's GProgressBar (and its ProgressTitleType): a component showing value out of max; its "title" child shows the text.
using System;
using System.Globalization;

namespace FairyGUI
{
    public enum ProgressTitleType
    {
        Percent,
        ValueAndMax,
        Value,
    }

    public class GProgressBar : GComponent
    {
        private double _max = 100;
        private double _value;
        private ProgressTitleType _titleType = ProgressTitleType.ValueAndMax;

        public ProgressTitleType titleType
        {
            get => _titleType;
            set
            {
                _titleType = value;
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

        /// <summary>Writes the title text from value, max and titleType.</summary>
        private void Update()
        {
            if (GetChild("title") is GTextField t)
            {
                t.text = FormatTitle(_titleType, _value, 0, _max);
            }
        }

        internal static string FormatTitle(ProgressTitleType type, double value, double min, double max)
        {
            CultureInfo ci = CultureInfo.InvariantCulture;
            switch (type)
            {
                case ProgressTitleType.Percent:
                    double range = max - min;
                    double p = range > 0 ? Math.Round((value - min) / range * 100) : 0;
                    return p.ToString(ci) + "%";
                case ProgressTitleType.Value:
                    return Math.Round(value).ToString(ci);
                default:
                    return Math.Round(value).ToString(ci) + "/" + Math.Round(max).ToString(ci);
            }
        }
    }
}
