/*
 * Holds one editable relationship row for a data-bound view: a name, label, unit, null-handling
 * settings, seven scaling numbers, a decimal count and two flags, plus a test command with its own
 * input and output values. Every setter compares the new value with the stored one and calls
 * OnPropertyChanged with the property's name only when they differ, so assigning an unchanged
 * value raises nothing. GetCopy builds a detached row carrying the settings, and Reset returns
 * them to blank, false or -1; neither touches the test values.
 */
using System;

namespace FENTATIA.UI.Controls.DatabaseManager.RelationshipEditor
{
    public class RelationshipRowViewModel : BaseViewModel
    {
        /// <summary>
        /// Reset writes this -1 into Decimals and also into every double setting, where the int
        /// converts implicitly to -1.0, so after a reset all numeric settings read -1.
        /// </summary>
        private const int DefaultDecimals = -1;
        /// <summary>
        /// The Test command is created here and bound to this instance, so a row made through
        /// GetCopy gets its own fresh command rather than sharing the source row's one.
        /// </summary>
        public RelationshipRowViewModel()
        {
            this.Test = new Commands.RowTestRelationshipCommand(this);
        }
        private string _RelationshipName;

        public string RelationshipName
        {
            get { return _RelationshipName; }
            set
            {
                // Ordinal comparison treats null and the empty string as different, so changing a
                // null name to string.Empty still raises a notification.
                if (string.Equals(_RelationshipName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _RelationshipName = value;
                OnPropertyChanged("RelationshipName");
            }
        }
        private string _Label;

        public string Label
        {
            get { return _Label; }
            set
            {
                if (string.Equals(_Label, value, StringComparison.Ordinal))
                {
                    return;
                }

                _Label = value;
                OnPropertyChanged("Label");
            }
        }
        private string _MeasureUnit;

        public string MeasureUnit
        {
            get { return _MeasureUnit; }
            set
            {
                if (string.Equals(_MeasureUnit, value, StringComparison.Ordinal))
                {
                    return;
                }

                _MeasureUnit = value;
                OnPropertyChanged("MeasureUnit");
            }
        }
        private bool _NullOverride;

        /// <summary>
        /// Together with NullCustomCheck, NullCustomValue and NullReplaceWith this forms the
        /// null-handling group that Reset clears to false, -1 and empty.
        /// </summary>
        public bool NullOverride
        {
            get { return _NullOverride; }
            set
            {
                if (_NullOverride == value)
                {
                    return;
                }

                _NullOverride = value;
                OnPropertyChanged("NullOverride");
            }
        }
        private bool _NullCustomCheck;

        public bool NullCustomCheck
        {
            get { return _NullCustomCheck; }
            set
            {
                if (_NullCustomCheck == value)
                {
                    return;
                }

                _NullCustomCheck = value;
                OnPropertyChanged("NullCustomCheck");
            }
        }
        private double _NullCustomValue;

        public double NullCustomValue
        {
            get { return _NullCustomValue; }
            set
            {
                // Plain == on doubles means NaN never equals itself, so assigning NaN raises a
                // notification on every assignment, even when NaN is already stored.
                if (_NullCustomValue == value)
                {
                    return;
                }

                _NullCustomValue = value;
                OnPropertyChanged("NullCustomValue");
            }
        }
        private string _NullReplaceWith;

        public string NullReplaceWith
        {
            get { return _NullReplaceWith; }
            set
            {
                if (string.Equals(_NullReplaceWith, value, StringComparison.Ordinal))
                {
                    return;
                }

                _NullReplaceWith = value;
                OnPropertyChanged("NullReplaceWith");
            }
        }
        private double _ScalingOffset;

        /// <summary>
        /// ScalingOffset through ScalingOffset2 are seven independent coefficients; the row itself
        /// applies no formula to them and only stores, copies and resets them.
        /// </summary>
        public double ScalingOffset
        {
            get { return _ScalingOffset; }
            set
            {
                if( _ScalingOffset == value)
                {
                    return;
                }

                _ScalingOffset = value;
                OnPropertyChanged("ScalingOffset");
            }
        }
        private double _ScalingM1;

        public double ScalingM1
        {
            get { return _ScalingM1; }
            set
            {
                if (_ScalingM1 == value)
                {
                    return;
                }

                _ScalingM1 = value;
                OnPropertyChanged("ScalingM1");
            }
        }
        private double _ScalingM2;

        public double ScalingM2
        {
            get { return _ScalingM2; }
            set
            {
                if (_ScalingM2 == value)
                {
                    return;
                }

                _ScalingM2 = value;
                OnPropertyChanged("ScalingM2");
            }
        }
        private double _ScalingD1;

        public double ScalingD1
        {
            get { return _ScalingD1; }
            set
            {
                if (_ScalingD1 == value)
                {
                    return;
                }

                _ScalingD1 = value;
                OnPropertyChanged("ScalingD1");
            }
        }
        private double _ScalingD2;

        public double ScalingD2
        {
            get { return _ScalingD2; }
            set
            {
                if (_ScalingD2 == value)
                {
                    return;
                }

                _ScalingD2 = value;
                OnPropertyChanged("ScalingD2");
            }
        }
        private double _ScalingExp;

        public double ScalingExp
        {
            get { return _ScalingExp; }
            set
            {
                if (_ScalingExp == value)
                {
                    return;
                }

                _ScalingExp = value;
                OnPropertyChanged("ScalingExp");
            }
        }
        private double _ScalingOffset2;

        public double ScalingOffset2
        {
            get { return _ScalingOffset2; }
            set
            {
                if (_ScalingOffset2 == value)
                {
                    return;
                }

                _ScalingOffset2 = value;
                OnPropertyChanged("ScalingOffset2");
            }
        }
        private int _Decimals;

        /// <summary>
        /// Decimals is the only numeric setting stored as an int; Reset sets it to -1 just like the
        /// doubles.
        /// </summary>
        public int Decimals
        {
            get { return _Decimals; }
            set
            {
                if (_Decimals == value)
                {
                    return;
                }

                _Decimals = value;
                OnPropertyChanged("Decimals");
            }
        }
        private bool _IsUserDefine;

        /// <summary>
        /// IsUserDefine and IsUsed are copied by GetCopy and set to false by Reset, like the other
        /// settings.
        /// </summary>
        public bool IsUserDefine
        {
            get { return _IsUserDefine; }
            set
            {
                if (_IsUserDefine == value)
                {
                    return;
                }

                _IsUserDefine = value;
                OnPropertyChanged("IsUserDefine");
            }
        }
        private bool _IsUsed;

        public bool IsUsed
        {
            get { return _IsUsed; }
            set
            {
                if (_IsUsed == value)
                {
                    return;
                }

                _IsUsed = value;
                OnPropertyChanged("IsUsed");
            }
        }

        /// <summary>
        /// Copies all 17 setting properties, but not TestInput, TestOutput or Test, so a copy
        /// starts with zero test values and its own command. The initializer goes through the
        /// setters of an object no one is listening to yet, so any notifications it raises reach
        /// nobody.
        /// </summary>
        public RelationshipRowViewModel GetCopy()
        {
            return new RelationshipRowViewModel
            {
                RelationshipName = this.RelationshipName,
                Label = this.Label,
                MeasureUnit = this.MeasureUnit,
                NullOverride = this.NullOverride,
                NullCustomCheck = this.NullCustomCheck,
                NullCustomValue = this.NullCustomValue,
                NullReplaceWith = this.NullReplaceWith,
                ScalingOffset = this.ScalingOffset,
                ScalingM1 = this.ScalingM1,
                ScalingM2 = this.ScalingM2,
                ScalingD1 = this.ScalingD1,
                ScalingD2 = this.ScalingD2,
                ScalingExp = this.ScalingExp,
                ScalingOffset2 = this.ScalingOffset2,
                Decimals = this.Decimals,
                IsUserDefine = this.IsUserDefine,
                IsUsed = this.IsUsed
            };
        }

        public void Reset()
        {
            // Each assignment below goes through its setter, so only values that actually change
            // raise a notification; resetting a row that is already reset raises none.
            this.IsUserDefine = false;
            this.IsUsed = false;
            this.RelationshipName = string.Empty;
            this.NullOverride = false;
            this.NullCustomCheck = false;
            // NullCustomValue is a double, so the int constant becomes -1.0 here; the same
            // conversion applies to the scaling lines that follow.
            this.NullCustomValue = DefaultDecimals;
            this.NullReplaceWith = string.Empty;
            this.ScalingOffset = DefaultDecimals;
            this.ScalingM1 = DefaultDecimals;
            this.ScalingM2 = DefaultDecimals;
            this.ScalingD1 = DefaultDecimals;
            this.ScalingD2 = DefaultDecimals;
            this.ScalingExp = DefaultDecimals;
            this.ScalingOffset2 = DefaultDecimals;
            this.Decimals = DefaultDecimals;
            this.MeasureUnit = string.Empty;
            this.Label = string.Empty;
        }

        /// <summary>
        /// Backing field for the command the constructor creates; the public setter can replace it
        /// later.
        /// </summary>
        private System.Windows.Input.ICommand _Test;

        public System.Windows.Input.ICommand Test
        {
            get { return _Test; }
            set
            {
                // object.Equals also accepts null on either side, so clearing the command or
                // setting it for the first time works without a separate null check.
                if (object.Equals(_Test, value)) { return; }
                _Test = value;
                OnPropertyChanged("Test");
            }
        }

        private double _TestInput;

        /// <summary>
        /// TestInput and TestOutput are left out of both GetCopy and Reset, so a copied row starts
        /// them at 0 and a reset keeps whatever they held.
        /// </summary>
        public double TestInput
        {
            get { return _TestInput; }
            set
            {
                if (_TestInput == value)
                {
                    return;
                }

                _TestInput = value;
                OnPropertyChanged("TestInput");
            }
        }

        private double _TestOutput;

        public double TestOutput
        {
            get { return _TestOutput; }
            set
            {
                if (_TestOutput == value)
                {
                    return;
                }

                _TestOutput = value;
                OnPropertyChanged("TestOutput");
            }
        }
    }
}
