using System;
using System.Xml.Serialization;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Options
{
    /// <inheritdoc />
    /// <summary>
    /// Defines the <see cref="OptionLedColor" />
    /// </summary>
    [Serializable]
    public class OptionLedColor : Option
    {
        /// <summary>
        /// Two independent flags, so both colours or neither may be on at once.
        /// </summary>
        private bool _blueColor;
        private bool _whiteColor;

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionLedColor"/> class.
        /// </summary>
        public OptionLedColor() : base(OptionFamilies.Module_Led_Color)
        {
        }

        #region Property Region

        /// <summary>
        /// Gets or sets a value indicating whether BlueColor
        /// </summary>
        public bool BlueColor
        {
            get => this._blueColor;

            set
            {
                if (this._blueColor != value)
                {
                    this._blueColor = value;
                    OnPropertyChanged("BlueColor");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether WhiteColor
        /// </summary>
        public bool WhiteColor
        {
            get => this._whiteColor;

            set
            {
                if (this._whiteColor != value)
                {
                    this._whiteColor = value;
                    OnPropertyChanged("WhiteColor");
                }
            }
        }
        #endregion

        /// <inheritdoc/>
        public override string GetAsTag()
        {
            // This option contributes no tag text.
            return string.Empty;
        }

        /// <inheritdoc/>
        public override void Reset()
        {
        }
    }
}
