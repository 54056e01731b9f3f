/*
 * Holds the button settings of a Signal_Temdis_Button_Options option: ShowTime, ShowTroom,
 * ToggleOffT1, TExternal, ShowTExternalOption and NotUsed, each raising OnPropertyChanged only on
 * a real change. Both constructors make ShowTExternalOption true. The owner constructor then
 * checks the owning signal's provider, and only for two listed part numbers below revision 2 does
 * it clear TExternal, set NotUsed and hide the external option.
 */
using System;
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    [Serializable]
    public class OptionTemdisPushButtonConsumedMode : Option
    {
        private bool _showTime;
        private bool _showTroom;
        private bool _toggleOffT1;
        private bool _tExternal;
        private bool _showTExternalOption;
        private bool _notUsed;

        /// <summary>
        /// The backing field starts false, so this assignment is a real change and raises a
        /// "ShowTExternalOption" notification.
        /// </summary>
        public OptionTemdisPushButtonConsumedMode()
            : base(OptionFamilies.Signal_Temdis_Button_Options)
        {
            this.ShowTExternalOption = true;
        }

        public OptionTemdisPushButtonConsumedMode(IElement owner)
            : base(OptionFamilies.Signal_Temdis_Button_Options, owner)
        {
            this.ShowTExternalOption = true;
            // Each test in this chain must pass: the owner must be an ISignal, its Provider an
            // IModule, its PartNumber one of the two strings exactly (Equals is case-sensitive),
            // and the revision below 2; any failure keeps ShowTExternalOption true.
            if (owner is ISignal)
            {
                ISignal signal = owner as ISignal;
                if (signal.Provider is IModule)
                {
                    if (signal.Provider.PartNumber.Equals("SHA4XLS2TEMDIS") ||
                        signal.Provider.PartNumber.Equals("SHE5XLS2TEMDIS"))
                    {
                        // Revision.Current of 1 passes and 2 or higher does not, so from revision
                        // 2 the external option stays offered.
                        if ((signal.Provider as IModule).Revision.Current < 2)
                        {
                            // The three assignments happen together only when TExternal reads
                            // true, so NotUsed and ShowTExternalOption change in step with
                            // clearing it.
                            if (this.TExternal)
                            {
                                this.TExternal = false;
                                this.NotUsed = true;
                                this.ShowTExternalOption = false;
                            }
                        }
                    }
                }
            }
        }

        public bool ShowTime
        {
            get
            {
                return this._showTime;
            }
            set
            {
                if (this._showTime != value)
                {
                    this._showTime = value;
                    this.OnPropertyChanged("ShowTime");
                }
            }
        }
        public bool ShowTroom
        {
            get
            {
                return this._showTroom;
            }
            set
            {
                if (this._showTroom != value)
                {
                    this._showTroom = value;
                    this.OnPropertyChanged("ShowTroom");
                }
            }
        }
        public bool ToggleOffT1
        {
            get
            {
                return this._toggleOffT1;
            }
            set
            {
                if (this._toggleOffT1 != value)
                {
                    this._toggleOffT1 = value;
                    this.OnPropertyChanged("ToggleOffT1");
                }
            }
        }
        public bool TExternal
        {
            get
            {
                return this._tExternal;
            }
            set
            {
                if (this._tExternal != value)
                {
                    this._tExternal = value;
                    this.OnPropertyChanged("TExternal");
                }
            }
        }
        public bool ShowTExternalOption
        {
            get
            {
                return this._showTExternalOption;
            }
            set
            {
                if (this._showTExternalOption != value)
                {
                    this._showTExternalOption = value;
                    this.OnPropertyChanged("ShowTExternalOption");
                }
            }
        }
        public bool NotUsed
        {
            get
            {
                return this._notUsed;
            }
            set
            {
                if (this._notUsed != value)
                {
                    this._notUsed = value;
                    this.OnPropertyChanged("NotUsed");
                }
            }
        }

        /// <summary>
        /// Empty body: Reset leaves all six settings unchanged.
        /// </summary>
        public override void Reset()
        {
        }

        /// <summary>
        /// Returns String.Empty whatever the settings hold.
        /// </summary>
        public override string GetAsTag()
        {
            return String.Empty;
        }
    }
}
