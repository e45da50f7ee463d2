/*
 * Holds a size, a color and an integer value, and orders instances by value through IComparable.
 * Changing the color or the value raises ValueChanged, while changing the size does not. Setting a
 * property to its current value raises nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuickMapping
{
    public class MACTracker : IComparable
    {
        /// <summary>
        /// Default state: 16 by 16 pixels, the given RGB color and value 0.
        /// </summary>
        private Size _trackerSize = new Size(16, 16);
        private Color _trackerColor = Color.FromArgb(24, 130, 198);
        private int _value = 0;

        public MACTracker()
        {
        }
        /// <summary>
        /// Sets the value and color directly, so no ValueChanged event is raised during
        /// construction.
        /// </summary>
        public MACTracker( int t_value, Color t_trackColor)
        {            
            _value = t_value;
            _trackerColor = t_trackColor;
        }

        public event EventHandler ValueChanged;
        public virtual void OnValueChanged()
        {
            if (ValueChanged != null) ValueChanged(this, new EventArgs());
        }
        
        [Description("Gets or sets the tracker's size.")]
        [Category("Appearance")]
        public Size TrackerSize
        {
            get { return _trackerSize; }
            // Height is raised to match a wider width, so 20x10 becomes 20x20, while a taller size
            // such as 10x20 is kept as given.
            set
            {
                if (_trackerSize != value)
                {
                    _trackerSize = value;
                    if (_trackerSize.Width > _trackerSize.Height) _trackerSize.Height = _trackerSize.Width;  //forced to have width == height
                }
            }
        }

        [Category("Appearance")]
        [Description("Gets or set tracker's color.")]
        public Color TrackerColor
        {
            get { return _trackerColor; }
            set
            {
                if (_trackerColor != value)
                {
                    _trackerColor = value;
                    OnValueChanged();
                }
            }
        }

        [Description("The current value for the MACTrackBar, in the range specified by the Minimum and Maximum properties."), Category("Behavior")]
        public int Value
        {
            get { return _value; }
            set
            {

                if (_value != value)
                {
                    _value = value;
                    OnValueChanged();
                }
            }
        }
        /// <summary>
        /// Returns 1, -1 or 0 by comparing Value. An argument that is not a MACTracker fails the
        /// cast and a null one fails the Value access; either error is rethrown wrapped in a new
        /// exception, with the original as its inner exception.
        /// </summary>
        public int CompareTo(object obj)
        {
            int result = 0;
            try
            {
                MACTracker tracker = (MACTracker)obj;
                if (this.Value > tracker.Value)
                {
                    result = 1;
                }
                else if (this.Value < tracker.Value)
                {
                    result = -1;
                }
            }

            catch (Exception ex)
            {
                throw new System.Exception("比较异常", ex);
            }
            return result;
        }

    }
}
