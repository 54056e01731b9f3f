/*
 * Holds a threshold setting made of several values. They are an activation switch, a threshold
 * value with hysteresis, integer min and max limits, action and tilt action values with their own
 * min and max, and a display unit text. Numeric and flag setters notify only on a real change and
 * keep their first value as a default, which Reset writes back. UpperBound and LowerBound derive a
 * band around the threshold from the hysteresis. No setter checks a value against its min or max;
 * those limits are only stored beside it.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.IO;

namespace FENTATIA.Model.Options
{
	/// <summary>
	/// Description of OptionThreshold_MBMaster.
	/// </summary>
    [Serializable]
	public class OptionThreshold : Option
	{
        #region constructors
        /// <summary>
        /// Both constructors only pass data to the base. Every field starts at zero or false, with
        /// no default captured.
        /// </summary>
        public OptionThreshold(OptionFamilies family, IElement owner) : base(family,owner)
        {

        }

        /// <summary>
        /// Lets XmlSerializer, which needs a public parameterless constructor, create instances.
        /// The family is Undefined and no owner is set.
        /// </summary>
        public OptionThreshold():base(OptionFamilies.Undefined) 
		{
            
        }
        #endregion

        #region private fields

        /// <summary>
        /// Display text only: it is not written to XML, has no captured default, and Reset never
        /// touches it.
        /// </summary>
        private string _thresholdMeasureUnitText;

		/// <summary>
		/// Each nullable default stays null until its property is first set. The three
		/// _default_thresholdTilt… fields back ThresholdActionTiltValue and its min and max.
		/// </summary>
		private double? _default_hystersys;
		private bool? _default_isActivated;
		private int? _default_thresholdActionValue;
        private int? _default_thresholdActionValueMaxValue;
        private int? _default_thresholdActionValueMinValue;
        private int? _default_thresholdMaxValue;
		private int? _default_thresholdMinValue;
        private int? _default_thresholdTiltActionValue;
        private int? _default_thresholdTiltActionValueMaxValue;
        private int? _default_thresholdTiltActionValueMinValue;
        private double? _default_thresholdValue;
		private double _hystersys;
		private bool _isActivated;
		private int _thresholdActionTiltValue;
        private int _thresholdActionTiltValueMaxValue;
        private int _thresholdActionTiltValueMinValue;
        private int _thresholdActionValue;
        private int _thresholdActionValueMaxValue;
        private int _thresholdActionValueMinValue;
        private int _thresholdMaxValue;
        private int _thresholdMinValue;
        private double _thresholdValue;
        #endregion

        #region private variable
        #endregion

        #region public proprties

        public double ThresholdValue
		{
			set
			{

                // The first assignment is captured even when it equals the current 0. So setting
                // 10, then 20, then calling Reset returns to 10.
                if (_default_thresholdValue == null) _default_thresholdValue = value;

                // Doubles are compared with !=, so NaN never equals itself. Assigning NaN raises
                // ThresholdValue every time, and a first assignment of NaN becomes the default.
                if (_thresholdValue != value)
                {
                    _thresholdValue = value;
                    OnPropertyChanged("ThresholdValue");
                }
			}
            get { return _thresholdValue; }
		}

        public int ThresholdMinValue
        {
            set
            {
                // An int min limit beside a double threshold. Setting it neither moves nor checks
                // ThresholdValue.
                if (_default_thresholdMinValue == null) _default_thresholdMinValue = value;
                if (_thresholdMinValue != value)
                {
                    _thresholdMinValue = value;
                    OnPropertyChanged("ThresholdMinValue");
                }
            }
            get { return _thresholdMinValue; }
        }

        [XmlIgnore]
        public string ThresholdMeasureUnitText
        {
            set
            {
                if (_thresholdMeasureUnitText != value)
                {
                    _thresholdMeasureUnitText = value;
                    OnPropertyChanged("ThresholdMeasureUnitText");
                }
            }

            get { return _thresholdMeasureUnitText; }
        }

        public int ThresholdMaxValue
		{
			set
			{
                if (_default_thresholdMaxValue == null) _default_thresholdMaxValue = value;
                if (_thresholdMaxValue != value)
                {
                    _thresholdMaxValue = value;
                    OnPropertyChanged("ThresholdMaxValue");
                }
			}
            get { return _thresholdMaxValue; }
		}

        public int ThresholdActionValue
		{
			set
			{
                if (_default_thresholdActionValue == null) _default_thresholdActionValue = value;
                if (_thresholdActionValue != value)
                {
                    _thresholdActionValue = value;
                    OnPropertyChanged("ThresholdActionValue");
                }
			}
			get
			{
				return _thresholdActionValue;
			}
		}

        public int ThresholdActionTiltValue
        {
            set
            {
                // Writes the tilt default field, although this property's backing field is
                // _thresholdActionTiltValue.
                if (_default_thresholdTiltActionValue == null) _default_thresholdTiltActionValue = value;
                if (_thresholdActionTiltValue != value)
                {
                    _thresholdActionTiltValue = value;
                    OnPropertyChanged("ThresholdActionTiltValue");
                }
            }
            get
            {
                return _thresholdActionTiltValue;
            }
        }

        public int ThresholdActionValueMinValue
        {
            set
            {
                if (_default_thresholdActionValueMinValue == null) _default_thresholdActionValueMinValue = value;
                if (_thresholdActionValueMinValue != value)
                {
                    _thresholdActionValueMinValue = value;
                    OnPropertyChanged("ThresholdActionValueMinValue");
                }
            }
            get
            {
                return _thresholdActionValueMinValue;
            }
        }

        public int ThresholdActionTiltValueMinValue
        {
            set
            {
                if (_default_thresholdTiltActionValueMinValue == null) _default_thresholdTiltActionValueMinValue = value;
                if (_thresholdActionTiltValueMinValue != value)
                {
                    _thresholdActionTiltValueMinValue = value;
                    OnPropertyChanged("ThresholdActionTiltValueMinValue");
                }
            }
            get
            {
                return _thresholdActionTiltValueMinValue;
            }
        }

        public int ThresholdActionValueMaxValue
        {
            set
            {
                if (_default_thresholdActionValueMaxValue == null) _default_thresholdActionValueMaxValue = value;
                if (_thresholdActionValueMaxValue != value)
                {
                    _thresholdActionValueMaxValue = value;
                    OnPropertyChanged("ThresholdActionValueMaxValue");
                }
            }
            get
            {
                return _thresholdActionValueMaxValue;
            }
        }

        public int ThresholdActionTiltValueMaxValue
        {
            set
            {
                if (_default_thresholdTiltActionValueMaxValue == null) _default_thresholdTiltActionValueMaxValue = value;
                if (_thresholdActionTiltValueMaxValue != value)
                {
                    _thresholdActionTiltValueMaxValue = value;
                    OnPropertyChanged("ThresholdActionTiltValueMaxValue");
                }
            }
            get
            {
                return _thresholdActionTiltValueMaxValue;
            }
        }

        public double Hystersys
		{
			set
			{
                if (_default_hystersys == null) _default_hystersys = value;
                // Same NaN rule as ThresholdValue, since this is also a double compared with !=.
                if (_hystersys != value)
                {
                    _hystersys = value;
                    OnPropertyChanged("Hystersys");
                }
			}
            get { return _hystersys; }
		}


        public bool IsActivated
		{
			set
			{
                if (_default_isActivated == null) _default_isActivated = value;
                if (_isActivated != value)
                {
                    _isActivated = value;
                   OnPropertyChanged("IsActivated");
                }
            }
            get { return _isActivated; }
		}

        /// <summary>
        /// Plain auto-property: it raises no notification, keeps no default, is not written to XML
        /// and is not touched by Reset.
        /// </summary>
        [XmlIgnore]
        public IntervalSystemNames ThresholdSystemName { get; set; }



        #endregion

        #region private methods
        #endregion

        #region public methods

        [XmlIgnore]
        public double UpperBound
        {
            // Recomputed from the current values on every read. For example, ThresholdValue 50 and
            // Hystersys 2 give 52.
            get { return ThresholdValue + Hystersys; }
        }

        [XmlIgnore]
        public double LowerBound
        {
            // The same example gives 48. Nothing keeps Hystersys non-negative, so a hysteresis of
            // -2 would give LowerBound 52 and UpperBound 48.
            get { return ThresholdValue - Hystersys; }
        }

       
        #endregion

       
        #region XSD serialization
        /// <summary>
        /// This option contributes no tag text.
        /// </summary>
        public override string GetAsTag()
        {
            return string.Empty;
        }

        /// <summary>
        /// Restores first-set values through the setters. The tilt action value and its min and max
        /// are restored as well.
        /// </summary>
        public override void Reset()
        {
            // A default equal to the current value changes nothing and raises no event; a
            // different default raises that property's notification.
            if (_default_thresholdValue != null) ThresholdValue = (double)_default_thresholdValue;
            if (_default_thresholdMinValue != null) ThresholdMinValue = (int)_default_thresholdMinValue;
            if (_default_thresholdMaxValue != null) ThresholdMaxValue = (int)_default_thresholdMaxValue;
            if (_default_thresholdActionValue != null) ThresholdActionValue = (int)_default_thresholdActionValue;
            if (_default_thresholdActionValueMaxValue != null) ThresholdActionValueMaxValue = (int)_default_thresholdActionValueMaxValue;
            if (_default_thresholdActionValueMinValue != null) ThresholdActionValueMinValue = (int)_default_thresholdActionValueMinValue;
            if (_default_thresholdTiltActionValue != null) ThresholdActionTiltValue = (int)_default_thresholdTiltActionValue;
            if (_default_thresholdTiltActionValueMaxValue != null) ThresholdActionTiltValueMaxValue = (int)_default_thresholdTiltActionValueMaxValue;
            if (_default_thresholdTiltActionValueMinValue != null) ThresholdActionTiltValueMinValue = (int)_default_thresholdTiltActionValueMinValue;
            // No setter here reads another property, so the order of these restores does not
            // change the final values.
            if (_default_isActivated != null) IsActivated = (bool)_default_isActivated;
            if (_default_hystersys != null) Hystersys = (double)_default_hystersys;

        }


        #endregion
    }
}
