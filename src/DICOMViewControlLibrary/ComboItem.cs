/*
 * Pairs a display string with a value for list controls. ToString returns the display string,
 * which is what a ComboBox shows, and the non-generic ComboItem fixes the value type to string.
 */
using System.Windows.Forms;
using DICOMCommon;

namespace DICOMViewControlLibrary
{
    public class ComboItem<T>
    {
        public virtual T Value { get; private set; }
        public string DisplayString { get; private set; }

        public ComboItem(string displayString, T val)
        {
            DisplayString = displayString;
            Value = val;
        }

        public override string ToString()
        {
            return DisplayString;
        }
    }

    public class ComboItem : ComboItem<string>
    {
        public ComboItem(string displayString, string val) : base(displayString, val) {; }
    }
}
