/*
 * Bindable view model for one row listing a signal that a function consumes, filled once by
 * GetRowFunctionConsumedSignals. Every setter compares the new value with the stored one and
 * returns early when they match, so PropertyChanged fires only on a real change. Ints and bools
 * use ==, and strings use ordinal string.Equals, under which null and empty are different, so
 * assigning an empty string over null still raises a notification.
 */
using System;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    public class SubRowFunctionConsumedSignalViewModel : SubRowFunctionBaseViewModel
    {
        /// <summary>
        /// UId of the consumed signal and of the object that provides it; the provider may be a
        /// module or a function.
        /// </summary>
        private int consumedSignalUid;
        private int consumedSignalProviderUid;
        /// <summary>
        /// True when the address shown is a SIN: SmartDupline Out signals and any LonWorks or
        /// Bacnet module signal. False for function providers and for other SmartDupline
        /// directions.
        /// </summary>
        private bool consumedSignalProviderHasSin;
        private bool consumedSignalProviderIsModule;
        /// <summary>
        /// The builder always sets this false for consumed-signal rows.
        /// </summary>
        private bool isFunctionState;
        private string imagePath;
        private string imageToolTip;
        private string name;
        private string liveValueTooltip;
        /// <summary>
        /// Left null when the signal's unit is NA; otherwise it holds the localized symbol.
        /// </summary>
        private string measureUnit;
        /// <summary>
        /// Holds the module's FormattedSin, the module address joined with the Dupline channel
        /// text, or the provider function's localized family, depending on the provider kind.
        /// </summary>
        private string sinAddress;
        /// <summary>
        /// Copied from the linker's consumed entry, not from the signal object.
        /// </summary>
        private string functionItemName;


        /// <summary>
        /// Integer setters compare with ==, so assigning the current uid is a no-op with no
        /// notification.
        /// </summary>
        public int ConsumedSignalUid
        {
            get
            {
                return this.consumedSignalUid;
            }

            set
            {
                if (this.consumedSignalUid == value)
                {
                    return;
                }

                this.consumedSignalUid = value;
                this.OnPropertyChanged(nameof(this.ConsumedSignalUid));
            }
        }
        public int ConsumedSignalProviderUid
        {
            get
            {
                return this.consumedSignalProviderUid;
            }

            set
            {
                if (this.consumedSignalProviderUid == value)
                {
                    return;
                }

                this.consumedSignalProviderUid = value;
                this.OnPropertyChanged(nameof(this.ConsumedSignalProviderUid));
            }
        }
        public bool ConsumedSignalProviderHasSin
        {
            get
            {
                return this.consumedSignalProviderHasSin;
            }

            set
            {
                if (this.consumedSignalProviderHasSin == value)
                {
                    return;
                }

                this.consumedSignalProviderHasSin = value;
                this.OnPropertyChanged(nameof(this.ConsumedSignalProviderHasSin));
            }
        }
        public bool ConsumedSignalProviderIsModule
        {
            get
            {
                return this.consumedSignalProviderIsModule;
            }

            set
            {
                if (this.consumedSignalProviderIsModule == value)
                {
                    return;
                }

                this.consumedSignalProviderIsModule = value;
                this.OnPropertyChanged(nameof(this.ConsumedSignalProviderIsModule));
            }
        }
        public bool IsFunctionState
        {
            get
            {
                return this.isFunctionState;
            }

            set
            {
                if (this.isFunctionState == value)
                {
                    return;
                }

                this.isFunctionState = value;
                this.OnPropertyChanged(nameof(this.IsFunctionState));
            }
        }
        /// <summary>
        /// Path from the signal's GetImageFileInfo. Like the other string properties, it raises a
        /// change only when the new path differs by ordinal comparison, so a change of letter case
        /// alone counts as a change.
        /// </summary>
        public string ImagePath
        {
            get
            {
                return this.imagePath;
            }

            set
            {
                if (string.Equals(this.imagePath, value))
                {
                    return;
                }

                this.imagePath = value;
                this.OnPropertyChanged(nameof(this.ImagePath));
            }
        }
        /// <summary>
        /// Tooltip is the localized text of the signal's selected mode.
        /// </summary>
        public string ImageToolTip
        {
            get
            {
                return this.imageToolTip;
            }

            set
            {
                if (string.Equals(this.imageToolTip, value))
                {
                    return;
                }

                this.imageToolTip = value;
                this.OnPropertyChanged(nameof(this.ImageToolTip));
            }
        }
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if (string.Equals(this.name, value))
                {
                    return;
                }

                this.name = value;
                this.OnPropertyChanged(nameof(this.Name));
            }
        }
        /// <summary>
        /// Starts as the empty string together with LiveValue, which this class inherits rather
        /// than declares.
        /// </summary>
        public string LiveValueTooltip
        {
            get
            {
                return this.liveValueTooltip;
            }

            set
            {
                if (string.Equals(this.liveValueTooltip, value))
                {
                    return;
                }

                this.liveValueTooltip = value;
                this.OnPropertyChanged(nameof(this.LiveValueTooltip));
            }
        }
        public string MeasureUnit
        {
            get
            {
                return this.measureUnit;
            }

            set
            {
                if (string.Equals(this.measureUnit, value))
                {
                    return;
                }

                this.measureUnit = value;
                this.OnPropertyChanged(nameof(this.MeasureUnit));
            }
        }
        /// <summary>
        /// Text for the address column; what it holds follows the rules noted on the sinAddress
        /// field.
        /// </summary>
        public string SinAddress
        {
            get
            {
                return this.sinAddress;
            }

            set
            {
                if (string.Equals(this.sinAddress, value))
                {
                    return;
                }

                this.sinAddress = value;
                this.OnPropertyChanged(nameof(this.SinAddress));
            }
        }

        public string FunctionItemName
        {
            get
            {
                return this.functionItemName;
            }

            set
            {
                if (string.Equals(this.functionItemName, value))
                {
                    return;
                }

                this.functionItemName = value;
                this.OnPropertyChanged(nameof(this.FunctionItemName));
            }
        }
    }
}
