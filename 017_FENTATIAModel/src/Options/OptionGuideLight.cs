/*
 * Holds one on/off flag for the guide-light module option, which starts on and is set back to on
 * by Reset. A write through the property stores the value and notifies only when it differs from
 * the current one. Reset writes the field directly, so it raises no notification.
 */
namespace FENTATIA.Model.Options
{
    using FENTATIA.Model.Common;

    [System.Serializable]
    public class OptionGuideLight : Option
    {
        #region property private fields
        private bool _guideLightOnOff;
        #endregion property private fields

        #region constructor

        public OptionGuideLight()
            : base(OptionFamilies.Module_LED_GuideLight)
        {
            // Starts switched on, the same value Reset restores.
            _guideLightOnOff = true;
        }
        #endregion constructor

        #region public integer properties
        #endregion public integer properties

        #region public boolean properties
        public bool GuideLightOnOff
        {
            get
            {
                return _guideLightOnOff;
            }

            set
            {
                if (_guideLightOnOff != value)
                {
                    _guideLightOnOff = value;
                    // The event name passed here is the property name, "GuideLightOnOff".
                    // Listeners bound to that string are the ones notified.
                    OnPropertyChanged("GuideLightOnOff");
                }
            }
        }
        #endregion public boolean properties

        #region public methods
        /// <summary>
        /// Returns an empty string, so this option adds no tag text.
        /// </summary>
        public override string GetAsTag()
        {
            return string.Empty;
        }

        public override void Reset()
        {
            _guideLightOnOff = true;
        }
        #endregion public methods
    }
}
