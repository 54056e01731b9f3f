using System;

namespace FENTATIA.Model.Management.ModulesEEprom
{
    /// <summary>
    /// One compiled memory image of a module for one firmware revision (EEPROM, radio table or RAM
    /// input table), with the frame that writes it and whether it changed since the last download.
    /// </summary>
    public class EEPromObject
    {
        /// <summary>The image as text; empty for a module or revision with no image.</summary>
        public string Eeprom { get; set; } = string.Empty;

        public bool IsChanged { get; set; }

        /// <summary>
        /// Marks the image changed when the new one differs from the one held; an equal image leaves
        /// the flag as it was (it is cleared only when the image is downloaded).
        /// </summary>
        public void SetEepromIsChanged(string newEeprom)
        {
            if (!string.Equals(Eeprom, newEeprom ?? string.Empty, StringComparison.Ordinal))
            {
                IsChanged = true;
            }
        }

        /// <summary>The frame sent to the module to write the image.</summary>
        public byte[] CommandFrame { get; set; } = Array.Empty<byte>();
    }
}
