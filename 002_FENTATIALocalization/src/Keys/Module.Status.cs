// Labels of the module status options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Module
    {
        public static partial class Status
        {
            /// <summary>
            /// Parameters is not partial, so every status parameter key lives in this one
            /// declaration. Static field initializers run in textual order, but each one uses only
            /// its own literal, so the order of these fields has no effect on any value.
            /// </summary>
            public static class Parameters
            {
                public static readonly Key Abus = "Abus";
                public static readonly Key BusA = "BusA";
                public static readonly Key BusTimeoutProtection = "BusTimeoutProtection";
                /// <summary>
                /// BusV, BusVh and BusVlow are three separate keys. The tooltip keys for the same
                /// figures further down (TooltipBusVTxt, TooltipBusVhTxt, TooltipBusVlowTxt) are
                /// declared on Status itself, not on Parameters.
                /// </summary>
                public static readonly Key BusV = "BusV";
                public static readonly Key BusVh = "BusVh";
                public static readonly Key BusVlow = "BusVlow";
                public static readonly Key ByteErr = "ByteErr";
                public static readonly Key DataTimestamp = "DataTimestamp";
                /// <summary>
                /// Each Err-prefixed key holds a literal identical to its field name, so any lookup
                /// by string must match the name exactly, character for character.
                /// </summary>
                public static readonly Key ErrAdd = "ErrAdd";
                public static readonly Key ErrComm = "ErrComm";
                public static readonly Key ErrCrc = "ErrCrc";
                public static readonly Key ErrDataTimeout = "ErrDataTimeout";
                public static readonly Key ErrDecription = "ErrDecription";
                public static readonly Key ErrDecryption = "ErrDecryption";
                public static readonly Key ErrExc = "ErrExc";
                public static readonly Key ErrHsbus = "ErrHsbus";
                public static readonly Key ErrPayload = "ErrPayload";
                public static readonly Key ErrTimeout = "ErrTimeout";
                public static readonly Key ErrTot = "ErrTot";
                public static readonly Key ErrUwpaKeys = "ErrUwpaKeys";
                public static readonly Key ErrUwpaWrite = "ErrUwpaWrite";
                public static readonly Key Flags = "Flags";
                public static readonly Key Fw = "Fw";
                public static readonly Key FwRev = "FwRev";
                public static readonly Key JoinTimeStamp = "JoinTimeStamp";
                public static readonly Key Level = "Level";
                public static readonly Key Lqi = "Lqi";
                public static readonly Key MaxTreplay = "MaxTreplay";
                /// <summary>
                /// P0 to P6 form a numbered series whose digit appears in both the field name and
                /// the literal.
                /// </summary>
                public static readonly Key P0 = "P0";
                public static readonly Key P1 = "P1";
                public static readonly Key P2 = "P2";
                public static readonly Key P3 = "P3";
                public static readonly Key P4 = "P4";
                public static readonly Key P5 = "P5";
                public static readonly Key P6 = "P6";
                public static readonly Key PollTime = "PollTime";
                public static readonly Key RadioTimestamp = "RadioTimestamp";
                public static readonly Key Rssi = "Rssi";
                public static readonly Key Sa = "Sa";
                public static readonly Key Sin = "Sin";
                public static readonly Key SyncChannel = "SyncChannel";
                public static readonly Key Tc = "Tc";
                public static readonly Key TimeStamp = "TimeStamp";
                public static readonly Key TimeoutErr = "TimeoutErr";
                public static readonly Key Vbatt = "Vbatt";
                public static readonly Key Vbus = "Vbus";
                public static readonly Key Vint = "Vint";
            }

            // Labels and tooltips of the smart master panel's resource figures (SmartMcg).
            public static class Resources
            {
                /// <summary>
                /// Resources is a nested class of Status, reached as Module.Status.Resources. Its
                /// NumMinBusVoltage shares its name and literal with
                /// Module.Options.SmartMcg.NumMinBusVoltage but is a separate field.
                /// </summary>
                public static readonly Key NumResources = "NumResources";
                /// <summary>
                /// TooltipNumEstimatedA2w and TooltipNumEstimatedA3w have no matching label field
                /// in this class. Their letter-and-digit suffixes are part of both the name and the
                /// literal.
                /// </summary>
                public static readonly Key TooltipNumEstimatedA2w = "TooltipNumEstimatedA2w";
                public static readonly Key TooltipNumEstimatedA3w = "TooltipNumEstimatedA3w";
                public static readonly Key TooltipNumFastInputs = "TooltipNumFastInputs";
                public static readonly Key TooltipNumFastOutputs = "TooltipNumFastOutputs";
                public static readonly Key TooltipNumGroupAnalogOutput = "TooltipNumGroupAnalogOutput";
                public static readonly Key TooltipNumGroupDimmer = "TooltipNumGroupDimmer";
                public static readonly Key TooltipNumGroupLightT8 = "TooltipNumGroupLightT8";
                public static readonly Key TooltipNumGroupMotor = "TooltipNumGroupMotor";
                public static readonly Key TooltipNumMinBusVoltage = "TooltipNumMinBusVoltage";
                public static readonly Key TooltipNumSa = "TooltipNumSa";
                /// <summary>
                /// Only NumEstimatedAMod and NumMinBusVoltage have a tooltip partner here, formed
                /// by adding the Tooltip prefix. NumResources has none, and the other tooltip keys
                /// above have no label in this class.
                /// </summary>
                public static readonly Key NumEstimatedAMod = "NumEstimatedAMod";
                public static readonly Key NumMinBusVoltage = "NumMinBusVoltage";
                public static readonly Key TooltipNumEstimatedAMod = "TooltipNumEstimatedAMod";
            }

            // Tooltips of the sub-master status panels (smart and wireless).
            public static readonly Key TooltipSaTxt = "TooltipSaTxt";
            /// <summary>
            /// These tooltip keys are declared directly on the partial Status class rather than in
            /// a nested class, so they are reached as Module.Status.TooltipFwTxt. A same-named
            /// field in any other part of Status would clash with them.
            /// </summary>
            public static readonly Key TooltipFwTxt = "TooltipFwTxt";
            public static readonly Key TooltipLqiTxt = "TooltipLqiTxt";
            public static readonly Key TooltipSyncChannelTxt = "TooltipSyncChannelTxt";
            /// <summary>
            /// Each bus tooltip key ends in Txt and its literal keeps that suffix. The matching
            /// Parameters names drop both the prefix and the suffix, and some reorder the words,
            /// for example TooltipBusErrByteTxt against ByteErr.
            /// </summary>
            public static readonly Key TooltipBusErrAddTxt = "TooltipBusErrAddTxt";
            public static readonly Key TooltipBusErrCrcTxt = "TooltipBusErrCrcTxt";
            public static readonly Key TooltipBusErrByteTxt = "TooltipBusErrByteTxt";
            public static readonly Key TooltipBusErrTimeoutTxt = "TooltipBusErrTimeoutTxt";
            public static readonly Key TooltipBusMaxTreplayTxt = "TooltipBusMaxTreplayTxt";
            public static readonly Key TooltipBusATxt = "TooltipBusATxt";
            public static readonly Key TooltipBusVTxt = "TooltipBusVTxt";
            public static readonly Key TooltipBusVlowTxt = "TooltipBusVlowTxt";
            public static readonly Key TooltipBusVhTxt = "TooltipBusVhTxt";
            /// <summary>
            /// TooltipVintTxt has no Bus part, matching Parameters.Vint, so tooltip names cannot be
            /// built by always inserting Bus.
            /// </summary>
            public static readonly Key TooltipVintTxt = "TooltipVintTxt";
            public static readonly Key TooltipBusTimeoutProtectionTxt = "TooltipBusTimeoutProtectionTxt";
        }
    }
}
