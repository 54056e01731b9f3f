/*
 * Holds the TCP port and schedule time of a Modbus master TCP/IP module option. Each property
 * raises a change notification only when its value actually changes. Each setter also keeps the
 * first value it ever receives as that property's default, and Reset writes those defaults back
 * through the same setters. GetAsTag gives this option no tag text.
 */
using System;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Describe a modbus Option  for Module
    /// </summary>
    [Serializable]
    public class OptionModbusMasterTCPIPModule : Option
    {
        #region constructors

        public OptionModbusMasterTCPIPModule() : base(OptionFamilies.Module_Modbus_Master_TCPIP)
        {
        }

        #endregion

        #region private fields

        /// <summary>
        /// Null until PortTCP is first assigned; from then on it holds that first value for Reset,
        /// and no later assignment moves it.
        /// </summary>
        private int? _default_portTCP;
        private int? _default_scheduleTime;

        private int
            _portTCP;

        private int _scheduleTime;

        #endregion

        #region public fields

        public override void Reset()
        {
            // Going through the setters rather than the fields raises PropertyChanged for any
            // value that differs. A property never assigned keeps a null default, so Reset skips
            // it.
            if (_default_portTCP != null) PortTCP = (int) _default_portTCP;
            if (_default_scheduleTime != null) ScheduleTime = (int)_default_scheduleTime;
        }

        public int PortTCP
        {
            set
            {
                if (_default_portTCP == null) _default_portTCP = value;

                // The first-set capture above runs before this check, so a first value equal to
                // the field's initial 0 is still kept as the default.
                if (_portTCP != value)
                {
                    _portTCP = value;
                    OnPropertyChanged("PortTCP");
                }
            }
            get { return _portTCP; }
        }

        public int ScheduleTime
        {
            set
            {
                if (_default_scheduleTime == null) _default_scheduleTime = value;
                if (_scheduleTime != value)
                {
                    _scheduleTime = value;
                    OnPropertyChanged("ScheduleTime");
                }
            }
            get { return _scheduleTime; }
        }

        #endregion

        #region XSD serialization

        public override string GetAsTag()
        {
            return string.Empty;
        }

        #endregion

        /// <summary>
        /// A contact.
        /// </summary>
        [Serializable]
        public class Contact
        {
            /// <summary>
            /// Gets or sets the phone.
            /// </summary>
            /// <value>The phone.</value>
            public string Phone { get; set; }

            /// <summary>
            /// Gets or sets the name.
            /// </summary>
            /// <value>The name.</value>
            public string Name { get; set; }
        }
    }
}
