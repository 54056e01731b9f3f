using System.Collections.Generic;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules
{
    /// <summary>
    /// The revision of a field module: its type family and subfamily (how the module identifies
    /// itself on the bus), the range of firmware revisions the tool supports for it, and the
    /// firmware revisions each configuration table is compatible with (one entry per table, for
    /// example "0,1,2").
    /// </summary>
    public class ModuleRevision : ElementRevision
    {
        public ModuleRevision()
        {
            Compatibility = new List<string>();
        }

        /// <summary>
        /// Firmware revision numbers as most modules name them.
        /// </summary>
        public enum FwRev : byte
        {
            _0x0 = 0x0,
            _0x1 = 0x1,
            _0x2 = 0x2,
            _0x3 = 0x3
        }

        /// <summary>
        /// The firmware revisions of the DALI modules, named by what each added.
        /// </summary>
        public enum Rev : byte
        {
            Rev_0_CommandBusLineDectectionLongFrame = 0,
            Rev_1_SwitchLedDigitalChannels = 1,
            Rev_2_ControlLampOffNetShortCircuit = 2,
            Rev_3_ControlTotalLampFailure = 3,
            Rev_4_ControlBallastNoAnswer = 4,
            Rev_6_SwitchEnableDali = 6
        }

        public enum SupportedVersions : byte
        {
            v0 = 0,
            v1 = 1,
            v2 = 2
        }

        /// <summary>
        /// Type family 12: the Dupline interface modules.
        /// </summary>
        public enum TypeFamily12 : byte
        {
            Dupline = 12
        }

        public enum TypeSubFamilyDupline : byte
        {
            NI,
            T1P1
        }

        public byte TypeFamily { get; set; }

        public byte TypeSubFamily { get; set; }

        public byte MinFwRevision { get; set; }

        public byte MaxFwRevision { get; set; }

        /// <summary>
        /// The firmware revisions each configuration table serves, in table order.
        /// </summary>
        public IList<string> Compatibility { get; private set; }
    }
}
