/*
 * Declares the Key fields under Ctrl.Panel, with two nested groups, State and Error, each field
 * set once from a string literal. It adds these groups to the partial Ctrl class, whose other part
 * holds the remaining groups.
 */
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;
public static partial class Ctrl
{
    public static class Panel
    {
        public static readonly Key CopyFromSettings = "CopyFromSettings";
        public static readonly Key CopyToSettings = "CopyToSettings";
        public static readonly Key CopyToSettingsMsg = "CopyToSettingsMsg";

        public static class State
        {
            public static readonly Key ConnectedNotYet = "ConnectedNotYet";
            public static readonly Key Connected = "Connected";
            public static readonly Key ConnectedWas = "ConnectedWas";
            public static readonly Key Gathering = "Gathering";
            public static readonly Key Writing = "Writing";
            public static readonly Key CtrlSdsOn = "CtrlSdsOn";
            public static readonly Key CtrlSdsOff = "CtrlSdsOff";
            public static readonly Key CtrlConfigOn = "CtrlConfigOn";
        }

        public static class Error
        {
            /// <summary>
            /// Gathering and Writing hold the same literals as the State fields of the same names,
            /// so only the containing class tells the two pairs apart in code.
            /// </summary>
            public static readonly Key Gathering = "Gathering";
            public static readonly Key Writing = "Writing";
            public static readonly Key Password = "Password";
            public static readonly Key PasswordSkipped = "PasswordSkipped";
        }
    }
}
