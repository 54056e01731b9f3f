/*
 * Option for a signal edited with a spin control: it stores a current value, its minimum and
 * maximum, and a step, and raises a property-change notification whenever one of them really
 * changes. Both constructors run InitData, so a new instance starts with an increment of 16 and
 * everything else at zero.
 */
using System;
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <inheritdoc/>
    [Serializable]
    public class OptionIntSingleValueOnSpinEdit : Option
    {
        /// <summary>
        /// No setter checks CurrentValue against MinValue and MaxValue, or checks that MinValue is
        /// at most MaxValue.
        /// </summary>
        private double _currentValue;
        private double _minValue;
        private double _maxValue;
        private int _increment;


        /// Becomes optional after wm mount it, this are the options to edit on simulator
        public OptionIntSingleValueOnSpinEdit() : base(OptionFamilies.Signal_OptionIntSingleValueOnSpinEdit)
        {
            InitData();
        }

        /// Becomes optional after wm mount it, this are the options to edit on simulator
        /// <param name="owner"></param>
        public OptionIntSingleValueOnSpinEdit(FENTATIA.Model.Interfaces.IElement owner) : base(OptionFamilies.Signal_OptionIntSingleValueOnSpinEdit,
            owner)
        {
            InitData();
        }

        #region Propiertes

        public double CurrentValue
        {
            get => this._currentValue;

            set
            {
                // Exact double comparison: any different value notifies, however small the
                // difference.
                if (this._currentValue != value)
                {
                    this._currentValue = value;
                    OnPropertyChanged("CurrentValue");
                }
            }
        }

        public double MinValue
        {
            get => this._minValue;

            set
            {
                if (this._minValue != value)
                {
                    this._minValue = value;
                    OnPropertyChanged("MinValue");
                }
            }
        }

        public double MaxValue
        {
            get => this._maxValue;

            set
            {
                if (this._maxValue != value)
                {
                    this._maxValue = value;
                    OnPropertyChanged("MaxValue");
                }
            }
        }

        public int Increment
        {
            get => this._increment;

            set
            {
                if (this._increment != value)
                {
                    this._increment = value;
                    OnPropertyChanged("Increment");
                }
            }
        }

        #endregion

        /// <inheritdoc/>
        public override string GetAsTag()
        {
            return string.Empty;
        }

        /// <inheritdoc/>
        public override void Reset()
        {
        }

        public void InitData()
        {
            // On a new instance this changes Increment from 0 to 16 and so raises a notification
            // for Increment; calling InitData again later resets only Increment and leaves the
            // other values alone.
            this.Increment = 16;
        }
    }
}
