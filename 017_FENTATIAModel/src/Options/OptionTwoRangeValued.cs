/*
 * Holds an option made of two values, One and Two. Each is an OptionTwoRangeInfo with a current
 * value, min and max, a step mode with an optional step list or gap, and a default taken from its
 * first current-value assignment. GetAsTag writes both current values under the same option
 * family, One first. Reset returns each value to its own default.
 */
using System;
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
	/// <summary>
	/// Description of OptionTwoRangeValued.
	/// </summary>
    [Serializable]
	public class OptionTwoRangeValued<T>: Option
    {
        public  enum StepModes
        {
            FixedGap,
            PredefinedSteps,
            Continuous
        }

        #region constructors
        public OptionTwoRangeValued()
            : base(OptionFamilies.Undefined)
        {
            One = new OptionTwoRangeInfo<T>();
            Two = new OptionTwoRangeInfo<T>();

        }

        public OptionTwoRangeValued(OptionFamilies optFamily, IElement owner)
            : this(default(T), default(T), optFamily, owner )
        {
            // The chained constructor has already set both current values to default(T). Replacing
            // One and Two here discards those infos, so the new ones hold default(T) with no
            // captured default, and Reset leaves them alone until their first assignment.
            One = new OptionTwoRangeInfo<T>();
            Two = new OptionTwoRangeInfo<T>();

        }
 
        public OptionTwoRangeValued(T currentOne, T currentTwo, OptionFamilies fam, IElement owner) : base(fam,owner)
        {
            One = new OptionTwoRangeInfo<T>();
            Two = new OptionTwoRangeInfo<T>();

            // This is the first assignment on each fresh info, so these arguments become the
            // values Reset restores.
            One.CurrentValue = currentOne;
            Two.CurrentValue = currentTwo;
        }
        #endregion

        #region methods
        #endregion

        #region public fields

        public OptionTwoRangeInfo<T> One { get; set; }
        public OptionTwoRangeInfo<T> Two { get; set; }
        #endregion

        #region Private fields
        #endregion

        #region public methods
        #region XSD serialization
        public override string GetAsTag()
        {
            // Each part is built by the shared helper from the value's ToString. For example, One
            // at 2 and Two at 5 give the tag for 2 followed by the tag for 5.
            return FENTATIA.Model.Helpers.InternalSerializationHelper.GetAsTag(this.OptionFamily, One.CurrentValue.ToString()) +
                   FENTATIA.Model.Helpers.InternalSerializationHelper.GetAsTag(this.OptionFamily, Two.CurrentValue.ToString());
        }

        public override void Reset()
        {
            One.Reset();
            Two.Reset();
        }
        #endregion
        #endregion

        #region OptionTwoRangeInfo class
        /// <summary>
        /// T2 is a separate type parameter from the outer T; the outer class uses
        /// OptionTwoRangeInfo&lt;T&gt; for One and Two.
        /// </summary>
        public class OptionTwoRangeInfo<T2> : IResettable
        {
            #region constructors
            public OptionTwoRangeInfo()
            {
                Steps = null;
                StepMode = StepModes.FixedGap;
                // The flag starts false; the first CurrentValue assignment captures the default
                // and sets it true, which enables the restore in Reset.
                _isFirstSetDone = false;
            }
            #endregion
            #region public fields
            /// <summary>
            /// MinValue, MaxValue, Steps and StepsGap are stored only; the CurrentValue setter
            /// checks none of them.
            /// </summary>
            public  T2 MinValue { get; set; }
            public  T2 MaxValue { get; set; }
            public  StepModes StepMode { get; set; }
            public  T2[] Steps { get; set; }
            public T2 StepsGap { get; set; }
            public T2 CurrentValue 
            { 
                get {
                    return _currentValue;
                } 
                set
                {
                    if ((!_isFirstSetDone))
                    {
                        _defaultValue = value;
                        _isFirstSetDone = true;
                    }

                    // The static Equals also handles a null _currentValue for a reference type T2.
                    if (!object.Equals(_currentValue, value))
                    {
                        _currentValue = value;
                    }
                }
            }
            private T2 _currentValue;
            private T2 _defaultValue;
            #endregion

            #region private filds
            private bool _isFirstSetDone = false;
            #endregion

            #region public methods
            public void Reset()
            {
                // Assigning through the setter leaves the captured default unchanged, because the
                // first-set flag is already true.
                if (_isFirstSetDone) CurrentValue = _defaultValue;
            }
            #endregion
        }
        #endregion
    }
}
