using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

/// <summary>
/// This file has been generated automatically and should not be manually modified.
/// </summary>
public static class Ribbon
{
    /// <summary>
    /// Home
    /// </summary>
    public static readonly Key Home = "Home";

    /// <summary>
    /// Save
    /// </summary>
    public static readonly Key Save = "Save";

    /// <summary>
    /// This group repeats Home and Save, which Ribbon already declares directly. Ribbon.Home and
    /// Ribbon.Application.Home are separate fields that hold the same string, so renaming or
    /// removing one leaves the other untouched.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// Energy
        /// </summary>
        public static readonly Key Energy = "Energy";

        /// <summary>
        /// Building
        /// </summary>
        public static readonly Key Building = "Building";

        /// <summary>
        /// New
        /// </summary>
        public static readonly Key New = "New";

        /// <summary>
        /// Open
        /// </summary>
        public static readonly Key Open = "Open";

        /// <summary>
        /// Save
        /// </summary>
        public static readonly Key Save = "Save";

        /// <summary>
        /// SaveAs
        /// </summary>
        public static readonly Key SaveAs = "SaveAs";

        /// <summary>
        /// Home
        /// </summary>
        public static readonly Key Home = "Home";

        /// <summary>
        /// ModuleManager
        /// </summary>
        public static readonly Key ModuleManager = "ModuleManager";
    }

    /// <summary>
    /// Several groups here each declare a field named Title with the string "Title". Refer to it
    /// through the group, as in Ribbon.Master.Title, because a bare Title is ambiguous wherever
    /// more than one of these classes is imported.
    /// </summary>
    public static class Master
    {
        /// <summary>
        /// Title
        /// </summary>
        public static readonly Key Title = "Title";

        /// <summary>
        /// Subnet
        /// </summary>
        public static readonly Key Subnet = "Subnet";

        /// <summary>
        /// Sh2
        /// </summary>
        public static readonly Key Sh2 = "Sh2";

        /// <summary>
        /// Sbp2
        /// </summary>
        public static readonly Key Sbp2 = "Sbp2";

        /// <summary>
        /// Dug
        /// </summary>
        public static readonly Key Dug = "Dug";

        /// <summary>
        /// WiN
        /// </summary>
        public static readonly Key WiN = "WiN";

        /// <summary>
        /// UwpMl1
        /// </summary>
        public static readonly Key UwpMl1 = "UwpMl1";

        /// <summary>
        /// UwpMl2
        /// </summary>
        public static readonly Key UwpMl2 = "UwpMl2";

        /// <summary>
        /// Com1
        /// </summary>
        public static readonly Key Com1 = "Com1";

        /// <summary>
        /// Com2
        /// </summary>
        public static readonly Key Com2 = "Com2";

        /// <summary>
        /// Dali
        /// </summary>
        public static readonly Key Dali = "Dali";
    }

    /// <summary>
    /// ExcelIn and ExcelOut are two distinct keys next to Excel, so each of the three has its own
    /// text entry.
    /// </summary>
    public static class Import
    {
        /// <summary>
        /// Title
        /// </summary>
        public static readonly Key Title = "Title";

        /// <summary>
        /// Lora
        /// </summary>
        public static readonly Key Lora = "Lora";

        /// <summary>
        /// Excel
        /// </summary>
        public static readonly Key Excel = "Excel";

        /// <summary>
        /// ExcelIn
        /// </summary>
        public static readonly Key ExcelIn = "ExcelIn";

        /// <summary>
        /// ExcelOut
        /// </summary>
        public static readonly Key ExcelOut = "ExcelOut";
    }

    /// <summary>
    /// Tcp and OverTcp are distinct keys, so each can be given a different text.
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// Title
        /// </summary>
        public static readonly Key Title = "Title";

        /// <summary>
        /// Tcp
        /// </summary>
        public static readonly Key Tcp = "Tcp";

        /// <summary>
        /// OverTcp
        /// </summary>
        public static readonly Key OverTcp = "OverTcp";
    }

    /// <summary>
    /// HsBusFull and HsBusQuick are two separate keys, so each variant can carry its own text.
    /// </summary>
    public static class Discovery
    {
        /// <summary>
        /// Title
        /// </summary>
        public static readonly Key Title = "Title";

        /// <summary>
        /// HsBusFull
        /// </summary>
        public static readonly Key HsBusFull = "HsBusFull";

        /// <summary>
        /// HsBusQuick
        /// </summary>
        public static readonly Key HsBusQuick = "HsBusQuick";

        /// <summary>
        /// Dali2
        /// </summary>
        public static readonly Key Dali2 = "Dali2";
    }

    /// <summary>
    /// LiveOn and LiveOff are two separate keys, one text for each state. Removing either one
    /// leaves that state without a key of its own.
    /// </summary>
    public static class Cmd
    {
        /// <summary>
        /// ProjectCompile
        /// </summary>
        public static readonly Key ProjectCompile = "ProjectCompile";

        /// <summary>
        /// ProjectSend
        /// </summary>
        public static readonly Key ProjectSend = "ProjectSend";

        /// <summary>
        /// ProjectGet
        /// </summary>
        public static readonly Key ProjectGet = "ProjectGet";

        /// <summary>
        /// CpySend
        /// </summary>
        public static readonly Key CpySend = "CpySend";

        /// <summary>
        /// CtrlFind
        /// </summary>
        public static readonly Key CtrlFind = "CtrlFind";

        /// <summary>
        /// Module
        /// </summary>
        public static readonly Key Module = "Module";

        /// <summary>
        /// About
        /// </summary>
        public static readonly Key About = "About";

        /// <summary>
        /// Update
        /// </summary>
        public static readonly Key Update = "Update";

        /// <summary>
        /// Settings
        /// </summary>
        public static readonly Key Settings = "Settings";

        /// <summary>
        /// LiveOn
        /// </summary>
        public static readonly Key LiveOn = "LiveOn";

        /// <summary>
        /// LiveOff
        /// </summary>
        public static readonly Key LiveOff = "LiveOff";

        /// <summary>
        /// Help
        /// </summary>
        public static readonly Key Help = "Help";
    }

    /// <summary>
    /// Holds its own Title and nests the Bacnet and Modbus groups. Nested Key fields are reached as
    /// Ribbon.Gateway.Bacnet.Title, so renaming a group changes every path that goes through it.
    /// </summary>
    public static class Gateway
    {
        /// <summary>
        /// Title
        /// </summary>
        public static readonly Key Title = "Title";

        /// <summary>
        /// Bacnet and Modbus both declare Title, Actions, Check, Reports and Pdf with the same
        /// strings, and so does Gateway itself for Title. Only the nesting path tells these keys
        /// apart, since the assigned string carries no group name. Moving a field to another nested
        /// class changes which group it belongs to even though its string stays the same.
        /// </summary>
        public static class Bacnet
        {
            /// <summary>
            /// Title
            /// </summary>
            public static readonly Key Title = "Title";

            /// <summary>
            /// Actions
            /// </summary>
            public static readonly Key Actions = "Actions";

            /// <summary>
            /// Check
            /// </summary>
            public static readonly Key Check = "Check";

            /// <summary>
            /// Reports
            /// </summary>
            public static readonly Key Reports = "Reports";

            /// <summary>
            /// Pdf
            /// </summary>
            public static readonly Key Pdf = "Pdf";

            /// <summary>
            /// Ede
            /// </summary>
            public static readonly Key Ede = "Ede";
        }

        /// <summary>
        /// Holds the same Title, Actions, Check, Reports and Pdf strings as Bacnet, plus entries of
        /// its own. Keep each name equal to its string, as everywhere else in this file, so a
        /// lookup by name and a lookup by value find the same entry.
        /// </summary>
        public static class Modbus
        {
            /// <summary>
            /// Title
            /// </summary>
            public static readonly Key Title = "Title";

            /// <summary>
            /// Actions
            /// </summary>
            public static readonly Key Actions = "Actions";

            /// <summary>
            /// Check
            /// </summary>
            public static readonly Key Check = "Check";

            /// <summary>
            /// Regenerate
            /// </summary>
            public static readonly Key Regenerate = "Regenerate";

            /// <summary>
            /// Reports
            /// </summary>
            public static readonly Key Reports = "Reports";

            /// <summary>
            /// Pdf
            /// </summary>
            public static readonly Key Pdf = "Pdf";

            /// <summary>
            /// Csv
            /// </summary>
            public static readonly Key Csv = "Csv";

            /// <summary>
            /// DriverA
            /// </summary>
            public static readonly Key DriverA = "DriverA";

            /// <summary>
            /// DriverB
            /// </summary>
            public static readonly Key DriverB = "DriverB";

            /// <summary>
            /// DriverC
            /// </summary>
            public static readonly Key DriverC = "DriverC";

            /// <summary>
            /// ResetSlaveAddress
            /// </summary>
            public static readonly Key ResetSlaveAddress = "ResetSlaveAddress";
        }
    }

    /// <summary>
    /// Name and Path here hold the same strings as Recovery.Name and Recent.Path. Each field is a
    /// separate static readonly Key, so changing one string leaves the others as they are.
    /// </summary>
    public static class Function
    {
        /// <summary>
        /// Title
        /// </summary>
        public static readonly Key Title = "Title";

        /// <summary>
        /// Name
        /// </summary>
        public static readonly Key Name = "Name";

        /// <summary>
        /// Path
        /// </summary>
        public static readonly Key Path = "Path";

        /// <summary>
        /// List
        /// </summary>
        public static readonly Key List = "List";

        /// <summary>
        /// LocationHide
        /// </summary>
        public static readonly Key LocationHide = "LocationHide";

        /// <summary>
        /// LocationShow
        /// </summary>
        public static readonly Key LocationShow = "LocationShow";

        /// <summary>
        /// UserNoteHide
        /// </summary>
        public static readonly Key UserNoteHide = "UserNoteHide";

        /// <summary>
        /// UserNoteShow
        /// </summary>
        public static readonly Key UserNoteShow = "UserNoteShow";
    }

    /// <summary>
    /// Path repeats the string used by Function.Path. Max is only a key name here and holds no
    /// numeric limit.
    /// </summary>
    public static class Recent
    {
        /// <summary>
        /// Title
        /// </summary>
        public static readonly Key Title = "Title";

        /// <summary>
        /// File
        /// </summary>
        public static readonly Key File = "File";

        /// <summary>
        /// Path
        /// </summary>
        public static readonly Key Path = "Path";

        /// <summary>
        /// Max
        /// </summary>
        public static readonly Key Max = "Max";
    }
}
