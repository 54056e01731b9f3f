/*
 * Holds the list of connection profiles. Each profile starts inactive, not default, with empty
 * texts and with the controller, secure controller and SSH ports from the property initializers.
 * Number is not set and starts at 0.
 */
using System.Collections.Generic;

namespace FENTATIA.ObjectModel.Settings.Data.Objects.Profile
{
    public class ProfileElement
    {
        public ProfileElement()
        {
            IsActive = false;
            Name = string.Empty;
            Address = string.Empty;
            Note = string.Empty;
            Mac = string.Empty;
            IsDefault = false;
        }

        public bool IsActive { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// The initializers run before the constructor body, so a new profile always starts with
        /// these three ports.
        /// </summary>
        public int ControllerPort { get; set; } = 10002;
        public int ControllerSecurePort { get; set; } = 10000;
        public int SshPort { get; set; } = 52326;
        public string Note { get; set; }
        public string Mac { get; set; }
        /// <summary>
        /// The list can hold any number of profiles flagged as default; nothing here keeps it to
        /// one.
        /// </summary>
        public bool IsDefault { get; set; }
    }

    public class ProfileObject
    {
        public ProfileObject()
        {
            Profiles = new List<ProfileElement>();
        }

        public List<ProfileElement> Profiles { get; set; }
    }
}
