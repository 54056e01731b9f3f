/*
 * Declares the English default text for the module manager's messages, tooltips, column headers
 * and command labels, and exposes each one as a static readonly Key. Every field is set by calling
 * DefaultLang.Add with a dotted key string and the default text, and the field holds the value
 * that call returns, sometimes after further NewLine or Add calls on it. The key strings are built
 * almost entirely from nameof over the chain of enclosing classes plus the field name, so the
 * class nesting is the key namespace, and renaming or moving a class or field changes the key. No
 * state is shared beyond these fields. Each nested static class has its own type initializer,
 * which the runtime runs at or before the first read of one of its fields, and that is when its
 * texts go through DefaultLang.Add.
 */
namespace FENTATIA.Localization.Keys;

using FENTATIA.Localization.Lang;
using ResourceLoader.Keys;

#nullable enable annotations

/// <summary>
/// Project manager
/// </summary>
public static class ModuleManager
{
    /// <summary>
    /// Estado Marcado selectivo.
    /// { 0 }= Estado(Habilitado | Deshabilitado).
    /// </summary>
    public static readonly Key GroupEnable = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(GroupEnable)}", $"Module(s) selected {{0}}");

    /// <summary>
    /// Tooltip.
    /// </summary>
    public static class Tooltip
    {
        /// <summary>
        /// Aplicar en modulos marcados.
        /// </summary>
        public static readonly Key ApplyModuleMarked = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Tooltip)}.{nameof(ApplyModuleMarked)}", "Apply, to selected modules");

        /// <summary>
        /// Aplicar en modulos seleccionados.
        /// </summary>
        public static readonly Key ApplyModuleSelected = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Tooltip)}.{nameof(ApplyModuleSelected)}", "Apply, to selected module");
    }

    /// <summary>
    /// Delete
    /// </summary>
    public static class Delete
    {
        /// <summary>
        /// Borrar => Tiene hijos.
        /// </summary>
        public static readonly Key HasChildren = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Delete)}.{nameof(HasChildren)}", $"Delete => The module selected, has {{0}} child(s)");

        /// <summary>
        /// Borrar => En instalación.
        /// </summary>
        public static readonly Key InInstallation = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Delete)}.{nameof(InInstallation)}", "Delete => The module selected, has the status: In installation");

        /// <summary>
        /// Borrar => Antes de borrar.
        /// </summary>
        public static readonly Key BeforeDeleting = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Delete)}.{nameof(BeforeDeleting)}", "Before deleting, please delete the location from the control panel View.");

        /// <summary>
        /// Borrar => Confirmar borrado.
        /// </summary>
        public static readonly Key ConfirmDelete = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Delete)}.{nameof(ConfirmDelete)}", "Do you want to delete this module?\nThe action cannot be undone");

        /// <summary>
        /// Borrar => Confirmar borrado seleccion multipe.
        /// </summary>
        public static readonly Key ConfirmDeleteSelected = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Delete)}.{nameof(ConfirmDeleteSelected)}", "Do you want to delete the selected modules?\nThe action cannot be undone");

        /// <summary>
        /// Borrar => No puede borrar un modulo de sistema.
        /// </summary>
        public static readonly Key CantDeleteSystemFunction = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Delete)}.{nameof(CantDeleteSystemFunction)}", $"The: \"{{0}}\" cannot be removed, because is a system module");

        /// <summary>
        /// Delete Location.
        /// </summary>
        public static class Location
        {
            /// <summary>
            /// Only one location used. The module must be deleted from the system.
            /// </summary>
            public static readonly Key OnlyOne = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Delete)}.{nameof(Location)}.{nameof(OnlyOne)}", "Only one location is used, By deleting it, the module is removed from the system.\nDo you want to delete the module?");

            /// <summary>
            /// Location has child
            /// </summary>
            public static readonly Key HasChildren = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Delete)}.{nameof(Location)}.{nameof(HasChildren)}", $"The location has \"{{0}}\" object(s) dependent");

            /// <summary>
            /// Location is used.
            /// </summary>
            public static readonly Key IsUsed = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Delete)}.{nameof(Location)}.{nameof(IsUsed)}", $"Location \"{{1}}\" is included in:\n\"{{0}}\"\nBefore deleting, remove them");

            /// <summary>
            /// Main panel
            /// </summary>
            public static readonly Key IsUsedMainPanel = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Delete)}.{nameof(Location)}.{nameof(IsUsedMainPanel)}", "Main Panel");
        }
    }

    /// <summary>
    /// Groups keys under the prefix ModuleManager.LogSettings. Its own fields and each nested class
    /// (InputAnalog, InputCounter, Used and the rest) are initialized separately. Reading
    /// LogSettings.Title does not by itself run a nested class's initializer, so a nested class
    /// whose fields are never read may never pass its texts to DefaultLang.Add.
    /// </summary>
    public static class LogSettings
    {
        /// <summary>
        /// Resolves to the key ModuleManager.LogSettings.Title. The field name Title is reused by
        /// many nested classes below, and only the class segments in the path keep those keys
        /// apart. For example, InputAnalog's Title becomes
        /// ModuleManager.LogSettings.InputAnalog.Title.
        /// </summary>
        public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(Title)}", "Log Settings");

        /// <summary>
        /// The default text is a lowercase fragment with no placeholder. Any number displayed next
        /// to it is placed by the caller and is not substituted through this key.
        /// </summary>
        public static readonly Key LogAvgTime = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(LogAvgTime)}", "time(s) for averaging");

        /// <summary>
        /// The brackets and their inner spaces are part of the stored default text, so they come
        /// back with the text wherever this key is shown.
        /// </summary>
        public static readonly Key LogEvent = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(LogEvent)}", "[ Float point value has changed ]");

        /// <summary>
        /// Key ModuleManager.LogSettings.LogDelta. The bracketed text follows the same pattern as
        /// LogEvent just above, but the two keys are separate and can be given different texts.
        /// </summary>
        public static readonly Key LogDelta = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(LogDelta)}", "[ Delta value exceeded ]");

        /// <summary>
        /// This key is separate from ProjectItems.ApplyToCheckedModules and the Tooltip Apply keys,
        /// even where the wording is close. Changing this text affects only lookups that use
        /// ModuleManager.LogSettings.Apply.
        /// </summary>
        public static readonly Key Apply = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(Apply)}", "Apply");

        /// <summary>
        /// Has the same field name as Used.RealTime further down, but the key
        /// (ModuleManager.LogSettings.RealTime) and the default text ("Value recorded now" versus
        /// "real time") both differ.
        /// </summary>
        public static readonly Key RealTime = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(RealTime)}", "Value recorded now");

        /// <summary>
        /// Inside the interpolated string the doubled braces produce a literal {0} in the stored
        /// text, and nothing is substituted here. If a caller fills it positionally, like
        /// string.Format, with the argument 30, the message reads "The Log interval cannot be less
        /// than 30 seconds, because the channel has the LoRa property".
        /// </summary>
        public static readonly Key MsgLora = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(MsgLora)}", $"The Log interval cannot be less than {{0}} seconds, because the channel has the LoRa property");

        /// <summary>
        /// The keys here are ModuleManager.LogSettings.InputAnalog.Title and
        /// ModuleManager.LogSettings.InputAnalog.Avg. The same Title/Avg pair recurs in
        /// InputCounter and InputDmd.
        /// </summary>
        public static class InputAnalog
        {
            /// <summary>
            /// Default text "Analog Input". Its full key includes InputAnalog, so it cannot collide
            /// with the other Title fields in this class tree.
            /// </summary>
            public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(InputAnalog)}.{nameof(Title)}", "Analog Input");

            /// <summary>
            /// InputCounter.Avg and InputDmd.Avg share the default text "Average". They are still
            /// three distinct keys, so a translation can word each one differently.
            /// </summary>
            public static readonly Key Avg = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(InputAnalog)}.{nameof(Avg)}", "Average");
        }

        /// <summary>
        /// A counter variant with the same two members as InputAnalog. Only the InputCounter path
        /// segment separates its keys.
        /// </summary>
        public static class InputCounter
        {
            /// <summary>
            /// Key ModuleManager.LogSettings.InputCounter.Title, with default text "Counter Input".
            /// </summary>
            public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(InputCounter)}.{nameof(Title)}", "Counter Input");

            /// <summary>
            /// Same default text as the other two Avg keys, registered under its own InputCounter
            /// path.
            /// </summary>
            public static readonly Key Avg = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(InputCounter)}.{nameof(Avg)}", "Average");
        }

        /// <summary>
        /// The third class with the Title/Avg pair. Its title text contains "DMD", which the class
        /// name spells as Dmd.
        /// </summary>
        public static class InputDmd
        {
            /// <summary>
            /// Key ModuleManager.LogSettings.InputDmd.Title, with default text "DMD Analog Input".
            /// </summary>
            public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(InputDmd)}.{nameof(Title)}", "DMD Analog Input");

            /// <summary>
            /// Key ModuleManager.LogSettings.InputDmd.Avg. The default text "Average" is shared
            /// with the other two Avg keys.
            /// </summary>
            public static readonly Key Avg = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(InputDmd)}.{nameof(Avg)}", "Average");
        }

        /// <summary>
        /// Holds only a Title, with no Avg member, so no averaging label exists under this path.
        /// </summary>
        public static class InputDigital
        {
            /// <summary>
            /// The default text reads "Binary Input" while the path segment is InputDigital, so
            /// searching the key names for "Binary" will not find this entry.
            /// </summary>
            public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(InputDigital)}.{nameof(Title)}", "Binary Input");
        }

        /// <summary>
        /// Like InputDigital, this class has a Title key and nothing else.
        /// </summary>
        public static class InputEnum
        {
            /// <summary>
            /// Key ModuleManager.LogSettings.InputEnum.Title, with default text "Enum Input".
            /// </summary>
            public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(InputEnum)}.{nameof(Title)}", "Enum Input");
        }

        /// <summary>
        /// The class name is OutputAnalog, while its title text says "DMD Analog Output". Going by
        /// the text, this matches InputDmd rather than InputAnalog.
        /// </summary>
        public static class OutputAnalog
        {
            /// <summary>
            /// Key ModuleManager.LogSettings.OutputAnalog.Title.
            /// </summary>
            public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(OutputAnalog)}.{nameof(Title)}", "DMD Analog Output");
        }

        /// <summary>
        /// An output counterpart to InputDigital, again with only a Title.
        /// </summary>
        public static class OutputDigital
        {
            /// <summary>
            /// Key ModuleManager.LogSettings.OutputDigital.Title, with default text "Binary
            /// Output".
            /// </summary>
            public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(OutputDigital)}.{nameof(Title)}", "Binary Output");
        }

        /// <summary>
        /// Holds a single title key, like the other output classes.
        /// </summary>
        public static class OutputEnum
        {
            /// <summary>
            /// Key ModuleManager.LogSettings.OutputEnum.Title, with default text "Enum Output".
            /// </summary>
            public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(OutputEnum)}.{nameof(Title)}", "Enum Output");
        }

        /// <summary>
        /// Ten keys under ModuleManager.LogSettings.Used. Each default text is a short lowercase
        /// fragment that a caller can place inside a longer sentence or list.
        /// </summary>
        public static class Used
        {
            /// <summary>
            /// Same field name as LogSettings.RealTime above, with a different key and the shorter
            /// text "real time".
            /// </summary>
            public static readonly Key RealTime = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(Used)}.{nameof(RealTime)}", "real time");

            /// <summary>
            /// AnalogAvg, AnalogMax and AnalogMin form a trio of analog labels, and CounterAvg adds
            /// a counter one. Each is its own key, so each can be translated independently.
            /// </summary>
            public static readonly Key AnalogAvg = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(Used)}.{nameof(AnalogAvg)}", "analog Average");

            /// <summary>
            /// Key ModuleManager.LogSettings.Used.AnalogMax.
            /// </summary>
            public static readonly Key AnalogMax = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(Used)}.{nameof(AnalogMax)}", "analog Max");

            /// <summary>
            /// Key ModuleManager.LogSettings.Used.AnalogMin.
            /// </summary>
            public static readonly Key AnalogMin = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(Used)}.{nameof(AnalogMin)}", "analog Min");

            /// <summary>
            /// The only counter label in Used. Its text mirrors AnalogAvg with "counter" in place
            /// of "analog".
            /// </summary>
            public static readonly Key CounterAvg = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(Used)}.{nameof(CounterAvg)}", "counter Average");

            /// <summary>
            /// Key ModuleManager.LogSettings.Used.Event, with default text "event".
            /// </summary>
            public static readonly Key Event = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(Used)}.{nameof(Event)}", "event");

            /// <summary>
            /// Key ModuleManager.LogSettings.Used.Linked, with default text "linked".
            /// </summary>
            public static readonly Key Linked = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(Used)}.{nameof(Linked)}", "linked");

            /// <summary>
            /// Protocol labels are kept in lowercase like the other Used fragments. The casing
            /// "Modbus" exists only in the field name.
            /// </summary>
            public static readonly Key Modbus = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(Used)}.{nameof(Modbus)}", "modbus");

            /// <summary>
            /// Key ModuleManager.LogSettings.Used.Bacnet, with default text "bacnet".
            /// </summary>
            public static readonly Key Bacnet = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(Used)}.{nameof(Bacnet)}", "bacnet");

            /// <summary>
            /// The last of the ten Used keys, with default text "only read".
            /// </summary>
            public static readonly Key OnlyRead = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(LogSettings)}.{nameof(Used)}.{nameof(OnlyRead)}", "only read");
        }
    }

    /// <summary>
    /// Keys under ModuleManager.Excel: a title, the CmdAddAll and CmdCheck command labels, and a
    /// Status class of thirteen numbered status messages.
    /// </summary>
    public static class Excel
    {
        /// <summary>
        /// Key ModuleManager.Excel.Title, with default text "Excel".
        /// </summary>
        public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(Title)}", "Excel");

        /// <summary>
        /// Add All
        /// </summary>
        public static readonly Key CmdAddAll = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(CmdAddAll)}", "Add All");

        /// <summary>
        /// Check
        /// </summary>
        public static readonly Key CmdCheck = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(CmdCheck)}", "Check");

        /// <summary>
        /// Its thirteen field names carry a two-digit prefix from S01 to S13, and that prefix is
        /// part of each key string. Renumbering or reordering a field therefore changes its key,
        /// while moving a line without renaming it changes nothing.
        /// </summary>
        public static class Status
        {
            /// <summary>
            /// Key ModuleManager.Excel.Status.S01PnErr, the message for a PN that is not found in
            /// the product catalog.
            /// </summary>
            public static readonly Key S01PnErr = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(Status)}.{nameof(S01PnErr)}", "PN doesn't exist on the product catalog");

            /// <summary>
            /// S02 and S03 both concern the serial number: S02 covers a wrongly formatted value and
            /// S03 an empty one. The S03 text adds that no MAC can be determined.
            /// </summary>
            public static readonly Key S02SinErr = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(Status)}.{nameof(S02SinErr)}", "Serial number is in the wrong format");

            /// <summary>
            /// Key ModuleManager.Excel.Status.S03SinNull.
            /// </summary>
            public static readonly Key S03SinNull = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(Status)}.{nameof(S03SinNull)}", "Serial number is empty, cannot determin a MAC");

            /// <summary>
            /// S04 reports a serial number already present in the file. S08 covers a new serial
            /// number duplicated within the file, and S06/S07 cover matches in the project.
            /// </summary>
            public static readonly Key S04SinExistExcel = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(Status)}.{nameof(S04SinExistExcel)}", "Serial number already exists in the file, no data copied");

            /// <summary>
            /// Key ModuleManager.Excel.Status.S05SinNew, reporting a new serial number with nothing
            /// to copy.
            /// </summary>
            public static readonly Key S05SinNew = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(Status)}.{nameof(S05SinNew)}", "New serial number, no copy to do");

            /// <summary>
            /// S06 reports a serial number already in the project, with nothing to copy. S07
            /// reports a duplicate in the project that needs correcting.
            /// </summary>
            public static readonly Key S06SinExist = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(Status)}.{nameof(S06SinExist)}", "Serial number already exists in the project, no copying to do");

            /// <summary>
            /// Key ModuleManager.Excel.Status.S07SinExistDiff.
            /// </summary>
            public static readonly Key S07SinExistDiff = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(Status)}.{nameof(S07SinExistDiff)}", "Duplicate serial number in project, correct project");

            /// <summary>
            /// Key ModuleManager.Excel.Status.S08SinDuplicated.
            /// </summary>
            public static readonly Key S08SinDuplicated = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(Status)}.{nameof(S08SinDuplicated)}", "New duplicate serial number in the file, cannot copy data");

            /// <summary>
            /// S09 starts the signal-name messages. Its text asks whether the row is blank, so one
            /// message covers that case too.
            /// </summary>
            public static readonly Key S09Sig = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(Status)}.{nameof(S09Sig)}", "Error in signal name: blank row?");

            /// <summary>
            /// Key ModuleManager.Excel.Status.S10SigNew, reporting a new signal name with nothing
            /// to copy.
            /// </summary>
            public static readonly Key S10SigNew = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(Status)}.{nameof(S10SigNew)}", "New signal name, no copy to do");

            /// <summary>
            /// Key ModuleManager.Excel.Status.S11SigExist.
            /// </summary>
            public static readonly Key S11SigExist = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(Status)}.{nameof(S11SigExist)}", "Signal name already exists in the project, no copying to do");

            /// <summary>
            /// S12 differs from S11 in that the name matches but the properties differ.
            /// </summary>
            public static readonly Key S12SigExistDiff = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(Status)}.{nameof(S12SigExistDiff)}", "The signal name is correct in the project, but the properties are different");

            /// <summary>
            /// The last numbered status. Its text says the signal can be neither checked nor
            /// copied.
            /// </summary>
            public static readonly Key S13SigErr = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Excel)}.{nameof(Status)}.{nameof(S13SigErr)}", "The signal cannot be checked or copied");
        }
    }

    /// <summary>
    /// Keys under ModuleManager.Lora. The field names CmdAddAll and CmdCheck repeat Excel's, but
    /// the keys differ by the Lora segment, and CmdAddAll's text is "Copy All" rather than "Add
    /// All".
    /// </summary>
    public static class Lora
    {
        /// <summary>
        /// Key ModuleManager.Lora.Title. Its default text names the Excel file as the source of the
        /// EUIs.
        /// </summary>
        public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Lora)}.{nameof(Title)}", "Copy EUI's from the Excel file");

        /// <summary>
        /// Copy All
        /// </summary>
        public static readonly Key CmdAddAll = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Lora)}.{nameof(CmdAddAll)}", "Copy All");

        /// <summary>
        /// Shares the default text "Check" with Excel.CmdCheck and Hsbus.Cmd.Check as a separate
        /// key.
        /// </summary>
        public static readonly Key CmdCheck = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Lora)}.{nameof(CmdCheck)}", "Check");

        /// <summary>
        /// The key segment is DevEUi, with that exact casing, while the default text is "No signal
        /// to check". Lookups must use the field's spelling.
        /// </summary>
        public static readonly Key DevEUi = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Lora)}.{nameof(DevEUi)}", "No signal to check");
    }

    /// <summary>
    /// menu This App => Edit => Items Selected
    /// </summary>
    public static class ProjectItems
    {
        /// <summary>
        /// Add New as Clone
        /// </summary>
        public static readonly Key AddNewAsClone = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(ProjectItems)}.{nameof(AddNewAsClone)}", "Add New as Clone");

        /// <summary>
        /// Apply To Checked Modules
        /// </summary>
        public static readonly Key ApplyToCheckedModules = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(ProjectItems)}.{nameof(ApplyToCheckedModules)}", "Apply To Checked Modules");

        /// <summary>
        /// Set Log Configuration
        /// </summary>
        public static readonly Key SetLogConfiguration = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(ProjectItems)}.{nameof(SetLogConfiguration)}", "Set Log Configuration");

        /// <summary>
        /// Apply paste on checked items
        /// </summary>
        public static readonly Key PastePropOnCheckItems = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(ProjectItems)}.{nameof(PastePropOnCheckItems)}", "Apply paste on checked items");
        
        /// <summary>
        /// Modbus Add Settings
        /// </summary>
        public static readonly Key ModbusAddSettings = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(ProjectItems)}.{nameof(ModbusAddSettings)}", "Modbus Add");

        /// <summary>
        /// Add select
        /// </summary>
        public static readonly Key AddModuleFromSelected = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(ProjectItems)}.{nameof(AddModuleFromSelected)}", "Add select module");

        /// <summary>
        /// Copy Paste properties
        /// </summary>
        public static readonly Key CopyPasteProp = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(ProjectItems)}.{nameof(CopyPasteProp)}", "Copy / Paste properties");

        /// <summary>
        /// Add
        /// </summary>
        public static readonly Key Add = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(ProjectItems)}.{nameof(Add)}", "Add");

        /// <summary>
        /// Applay Paste
        /// </summary>
        public static readonly Key ApplayPaste = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(ProjectItems)}.{nameof(ApplayPaste)}", "Applay Paste");

        /// <summary>
        /// Clone
        /// </summary>
        public static readonly Key Clone = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(ProjectItems)}.{nameof(Clone)}", "Clone");

        /// <summary>
        /// Paste
        /// </summary>
        public static readonly Key Paste = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(ProjectItems)}.{nameof(Paste)}", "Paste");
    }

    /// <summary>
    /// Keys under ModuleManager.Warnings. Of these, only Dali2ComConflictRtu contains a
    /// placeholder.
    /// </summary>
    public static class Warnings
    {
        /// <summary>
        /// The doubled braces store a literal {0}, written inside escaped quotes. Filled
        /// positionally with "COM2", the text reads: Both Modbus RTU and DALI-2 COM Gateway are set
        /// to the same serial port "COM2". They can't share the same port.
        /// </summary>
        public static readonly Key Dali2ComConflictRtu = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Warnings)}.{nameof(Dali2ComConflictRtu)}", $"Both Modbus RTU and DALI-2 COM Gateway are set to the same serial port \"{{0}}\". They can't share the same port.");

        /// <summary>
        /// Dali2ComConflictModbus
        /// </summary>
        public static readonly Key Dali2ComConflictModbus = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Warnings)}.{nameof(Dali2ComConflictModbus)}", "Both Modbus RTU and DALI-2 COM Gateway share the same serial port. They can't share the same port.");

        /// <summary>
        /// Dali2TooManyGateways
        /// </summary>
        public static readonly Key Dali2TooManyGateways = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Warnings)}.{nameof(Dali2TooManyGateways)}", "Maximum 1 DALI-2 Gateway supported.");

        /// <summary>
        /// Com1UsedByDali
        /// </summary>
        public static readonly Key Com1UsedByDali = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Warnings)}.{nameof(Com1UsedByDali)}", $"Con1 is already used by a DALI-2 COM gateway.");

        /// <summary>
        /// Com1AlreadyUsed
        /// </summary>
        public static readonly Key Com1AlreadyUsed = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Warnings)}.{nameof(Com1AlreadyUsed)}", "Con1 is already used by a Modbus RTU gateway.");

        /// <summary>
        /// Com2AlreadyUsed
        /// </summary>
        public static readonly Key Com2AlreadyUsed = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Warnings)}.{nameof(Com2AlreadyUsed)}", "Con2 is already used by a Modbus RTU gateway.");

        /// <summary>
        /// SubnetLimit
        /// </summary>
        public static readonly Key SubnetLimit = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Warnings)}.{nameof(SubnetLimit)}", "The subnet for LON I/O modules does not fit for more than 3 DMD controls.");

        /// <summary>
        /// Revision nor supported.
        /// </summary>
        public static readonly Key RevisionNotSupported = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Warnings)}.{nameof(RevisionNotSupported)}", "The module does not support the revision number configured.");
    }

    /// <summary>
    /// The largest group, under ModuleManager.DaliT8. It nests Msg, Header (with Header.Groups),
    /// Diag, Source, Booked, Cmd (with Tab, Gateway, Groups) and Device (with Cmd, Field). The
    /// names Cmd, Groups and Booked each appear at more than one level, and only the full dotted
    /// key tells them apart.
    /// </summary>
    public static class DaliT8
    {
        /// <summary>
        /// Wait messages, one per long operation: discovery, read, write, reset and short-address
        /// changes, for all devices, selected devices or a single device. Each is a separate key
        /// under ModuleManager.DaliT8.Msg.
        /// </summary>
        public static class Msg
        {
            /// <summary>
            /// Messages
            /// </summary>
            public static readonly Key DiscoveryFull = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Msg)}.{nameof(DiscoveryFull)}", "Full discovery will take some time. Please wait for the process to complete.");

            /// <summary>
            /// Messages
            /// </summary>
            public static readonly Key DiscoveryNew = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Msg)}.{nameof(DiscoveryNew)}", "Discover new devices will take some time. Please wait for the process to complete.");

            /// <summary>
            /// Messages
            /// </summary>
            public static readonly Key DiscoverySa = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Msg)}.{nameof(DiscoverySa)}", "Search gateway by short address takes a little while. Please wait for the process to complete.");

            /// <summary>
            /// ModuleManager.DaliT8.Msg.ReadGateway
            /// </summary>
            public static readonly Key ReadGateway = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Msg)}.{nameof(ReadGateway)}", "Read the properties of all devices, this will take some time. Please wait for the process to complete.");

            /// <summary>
            /// ModuleManager.DaliT8.Msg.WriteAll
            /// </summary>
            public static readonly Key WriteAll = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Msg)}.{nameof(WriteAll)}", "Write all properties to devices, this will take some time. Please wait for the process to complete.");

            /// <summary>
            /// ModuleManager.DaliT8.Msg.ResetGateway
            /// </summary>
            public static readonly Key ResetGateway = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Msg)}.{nameof(ResetGateway)}", "Reset all devices will take some time. Please wait for the process to complete.");
            
            /// <summary>
            /// ModuleManager.DaliT8.Msg.NotWrite
            /// </summary>
            public static readonly Key NotWrite = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Msg)}.{nameof(NotWrite)}", "Can't write properties at gateway, checks the software version and the constraints of the DALI bus\nElements not written:");
            
            /// <summary>
            /// ModuleManager.DaliT8.Msg.SelWrite
            /// </summary>
            public static readonly Key SelWrite = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Msg)}.{nameof(SelWrite)}", "Write all properties to selected devices, this will take some time. Please wait for the process to complete.");

            /// <summary>
            /// ModuleManager.DaliT8.Msg.SelReset
            /// </summary>
            public static readonly Key SelReset = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Msg)}.{nameof(SelReset)}", "Reset selected devices will take some time. Please wait for the process to complete.");

            /// <summary>
            /// ModuleManager.DaliT8.Msg.SelDeleteSa
            /// </summary>
            public static readonly Key SelDeleteSa = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Msg)}.{nameof(SelDeleteSa)}", "Delete selected Short Addresses will take some time. Please wait for the process to complete.");

            /// <summary>
            /// ModuleManager.DaliT8.Msg.DevWrite
            /// </summary>
            public static readonly Key DevWrite = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Msg)}.{nameof(DevWrite)}", "Write all properties to device, this will take some time. Please wait for the process to complete.");

            /// <summary>
            /// ModuleManager.DaliT8.Msg.DevReset
            /// </summary>
            public static readonly Key DevReset = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Msg)}.{nameof(DevReset)}", "Reset device will take some time. Please wait for the process to complete.");

            /// <summary>
            /// ModuleManager.DaliT8.Msg.DevSetSa
            /// </summary>
            public static readonly Key DevSetSa = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Msg)}.{nameof(DevSetSa)}", "Set short address will take some time. Please wait for the process to complete.");

            /// <summary>
            /// ModuleManager.DaliT8.Msg.DevDeleteSa
            /// </summary>
            public static readonly Key DevDeleteSa = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Msg)}.{nameof(DevDeleteSa)}", "Delete short address will take some time. Please wait for the process to complete.");
        }

        /// <summary>
        /// Header data
        /// </summary>
        public static class Header
        {
            /// <summary>
            /// Header data
            /// </summary>
            public static readonly Key Index = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Index)}", "Index");

            /// <summary>
            /// Header data
            /// </summary>
            public static readonly Key Name = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Name)}", "Name");

            /// <summary>
            /// Header data
            /// </summary>
            public static readonly Key Booked = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Booked)}", "Booked");

            /// <summary>
            /// The \n escapes split the default text into three lines, headed "Not", "Standard" and
            /// "Tc". The short labels shown in cells come from DaliT8.Booked, whose Standard text
            /// is "Std".
            /// </summary>
            public static readonly Key BookedTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(BookedTooltip)}", "Not: Not booked short address\nStandard: Lamp or actuator device, standard DALI Type 0 (254 states)\nTc: Tunable White Light Control Device, DALI Type 8 (1000 states)");

            /// <summary>
            /// Header data
            /// </summary>
            public static readonly Key Sa = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Sa)}", "SA");

            /// <summary>
            /// Link, Lock, FieldSa, Type, LastCmd, Diag, Source and the level and Tc columns each
            /// pair a header label with a separate ...Tooltip key. Changing one does not change the
            /// other.
            /// </summary>
            public static readonly Key Link = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Link)}", "Link");

            /// <summary>
            /// The escaped \" characters put literal double quotes around Remove locks in the
            /// stored text, and the \n escapes break it into three lines.
            /// </summary>
            public static readonly Key LinkTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(LinkTooltip)}", "Define the group of devices that will be linked to the master device, one device configured as master is required\nNot linked: Devices that do not share any group\nUse one group selector or all. To not link, use the option \"Remove locks\"");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.Lock. Its tooltip, the next key, describes lock as
            /// the inverse of link.
            /// </summary>
            public static readonly Key Lock = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Lock)}", "Lock");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.LockTooltip.
            /// </summary>
            public static readonly Key LockTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(LockTooltip)}", "To block the response to the group command, same as linked but inversely");

            /// <summary>
            /// A header label distinct from Device.Field.Sa and Header.Sa, which both read "SA".
            /// </summary>
            public static readonly Key FieldSa = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(FieldSa)}", "Field SA");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.FieldSaTooltip.
            /// </summary>
            public static readonly Key FieldSaTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(FieldSaTooltip)}", "Short address on the bus is the correct one");

            /// <summary>
            /// Header data
            /// </summary>
            public static readonly Key Type = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Type)}", "Type");

            /// <summary>
            /// The tooltip for the Type header, a single line of default text.
            /// </summary>
            public static readonly Key TypeTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TypeTooltip)}", "Correct type at field");

            /// <summary>
            /// The field is LastCmd, but the default text is "Last SEL". The key follows the field
            /// name, not the text.
            /// </summary>
            public static readonly Key LastCmd = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(LastCmd)}", "Last SEL");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.LastCmdTooltip.
            /// </summary>
            public static readonly Key LastCmdTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(LastCmdTooltip)}", "Valid last command: OFF, ON or arc level");

            /// <summary>
            /// Inside Header, the simple name Diag refers to this field and hides the DaliT8.Diag
            /// class. Code written inside Header must qualify that class to reach it.
            /// </summary>
            public static readonly Key Diag = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Diag)}", "Diag");

            /// <summary>
            /// Mentions bits 0 to 3. The labels for Bit0 through Bit3 are the keys of the
            /// DaliT8.Diag class.
            /// </summary>
            public static readonly Key DiagTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(DiagTooltip)}", "Bit0 - bit3: Diag information");

            /// <summary>
            /// Inside Header this field hides the DaliT8.Source class for simple-name lookup.
            /// nameof still yields "Source", so the key is ModuleManager.DaliT8.Header.Source.
            /// </summary>
            public static readonly Key Source = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Source)}", "Source");

            /// <summary>
            /// Names the three sources Field, Gateway and Project. Their short labels are the keys
            /// in DaliT8.Source.
            /// </summary>
            public static readonly Key SourceTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(SourceTooltip)}", "Field: Instant value at bus. Gateway: Value in the device properties. Project: Configured value");

            /// <summary>
            /// The $ prefix here has no interpolation holes, so the stored text is exactly "Physic
            /// Min". The same applies to Min and Max below.
            /// </summary>
            public static readonly Key PhyMin = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(PhyMin)}", $"Physic Min");

            /// <summary>
            /// Three \n-separated lines of default text.
            /// </summary>
            public static readonly Key PhyMinTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(PhyMinTooltip)}", "The value stored in the device\nThe lowest value it can store\nWhen start increasing from 0, the lamp will jump to this alue");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.Min.
            /// </summary>
            public static readonly Key Min = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Min)}", $"Min");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.MinTooltip.
            /// </summary>
            public static readonly Key MinTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(MinTooltip)}", "Digital limit and threshold value. When start increasing from 0, the lamp will jump to this value");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.Max.
            /// </summary>
            public static readonly Key Max = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Max)}", $"Max");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.MaxTooltip.
            /// </summary>
            public static readonly Key MaxTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(MaxTooltip)}", "Digital limit value");

            /// <summary>
            /// The field is PowerOn, but the default text is "Button". Device.Field.PowerOn does
            /// the same.
            /// </summary>
            public static readonly Key PowerOn = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(PowerOn)}", "Button");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.PowerOnTooltip.
            /// </summary>
            public static readonly Key PowerOnTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(PowerOnTooltip)}", "Level when the power is applied");

            /// <summary>
            /// The default text is "Error" while the key ends in System. Inside Header, the simple
            /// name System now binds to this field and not to the System namespace, so code added
            /// here must write global::System to reach framework types.
            /// </summary>
            public static readonly Key System = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(System)}", "Error");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.SystemTooltip.
            /// </summary>
            public static readonly Key SystemTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(SystemTooltip)}", "Level when the system is activated");

            /// <summary>
            /// Short labels "Fade T" and "Fade R". Device.Field has fields of the same names with
            /// the same texts, registered as separate keys.
            /// </summary>
            public static readonly Key FadeTime = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(FadeTime)}", "Fade T");

            /// <summary>
            /// The \n splits the default text into two lines.
            /// </summary>
            public static readonly Key FadeTimeTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(FadeTimeTooltip)}", "Time from the off to the on state\nLevel change speed from one level to another when a command arrives");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.FadeRate.
            /// </summary>
            public static readonly Key FadeRate = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(FadeRate)}", "Fade R");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.FadeRateTooltip.
            /// </summary>
            public static readonly Key FadeRateTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(FadeRateTooltip)}", "Rate of the level change (Light level units per second)");

            /// <summary>
            /// The Tc header keys come in label/tooltip pairs: TcPhyMin, TcPhyMax, TcMin, TcMax,
            /// TcPowerOn and TcSystem.
            /// </summary>
            public static readonly Key TcPhyMin = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TcPhyMin)}", "PhyTc min");

            /// <summary>
            /// TcPhyMinTooltip and TcPhyMaxTooltip end with the same second line of default text.
            /// </summary>
            public static readonly Key TcPhyMinTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TcPhyMinTooltip)}", "Lower phy limit at the device\nClamp value for increment and decrement the Tc by 1,2 or 3");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.TcPhyMax.
            /// </summary>
            public static readonly Key TcPhyMax = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TcPhyMax)}", "PhyTc max");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.TcPhyMaxTooltip.
            /// </summary>
            public static readonly Key TcPhyMaxTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TcPhyMaxTooltip)}", "Upper phy limit at the device\nClamp value for increment and decrement the Tc by 1,2 or 3");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.TcMin.
            /// </summary>
            public static readonly Key TcMin = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TcMin)}", "Tc min");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.TcMinTooltip.
            /// </summary>
            public static readonly Key TcMinTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TcMinTooltip)}", "Lowest Tc value when the Warm - Cold direction has been reached");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.TcMax.
            /// </summary>
            public static readonly Key TcMax = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TcMax)}", "Tc max");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.TcMaxTooltip.
            /// </summary>
            public static readonly Key TcMaxTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TcMaxTooltip)}", "Highest Tc value when the Cold - Warm direction has been reached");

            /// <summary>
            /// The default text is "Button Tc", following PowerOn's "Button" label.
            /// </summary>
            public static readonly Key TcPowerOn = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TcPowerOn)}", "Button Tc");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.TcPowerOnTooltip.
            /// </summary>
            public static readonly Key TcPowerOnTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TcPowerOnTooltip)}", "Lowest Tc value when the Cold - Warm direction has been reached");

            /// <summary>
            /// The default text is "Error Tc", following System's "Error" label.
            /// </summary>
            public static readonly Key TcSystem = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TcSystem)}", "Error Tc");

            /// <summary>
            /// A three-line default text joined by \n.
            /// </summary>
            public static readonly Key TcSystemTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TcSystemTooltip)}", "Lowest Tc value when the warm - cold point to cold - warm point when enable\nFault value for mixing color bulbs and producing undesirable colour \nThis value shall not exceed the physical minimums or maximum ones - invalid level effect");

            /// <summary>
            /// TabGroups, TabDevice and TabCmd are tab captions, kept under Header alongside the
            /// column keys.
            /// </summary>
            public static readonly Key TabGroups = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TabGroups)}", "Groups Description");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.TabDevice.
            /// </summary>
            public static readonly Key TabDevice = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TabDevice)}", "Device view");

            /// <summary>
            /// Key ModuleManager.DaliT8.Header.TabCmd.
            /// </summary>
            public static readonly Key TabCmd = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(TabCmd)}", "Commands");

            /// <summary>
            /// A Groups class nested in Header, separate from DaliT8.Cmd.Groups. Its fields Name,
            /// Booked, Min, Max, TcMin and TcMax reuse Header's field names, and inside this class
            /// they hide them. The extra Groups segment keeps the keys apart, for example
            /// ModuleManager.DaliT8.Header.Groups.Min.
            /// </summary>
            public static class Groups
            {
                /// <summary>
                /// Key ModuleManager.DaliT8.Header.Groups.Status.
                /// </summary>
                public static readonly Key Status = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Groups)}.{nameof(Status)}", "Status");

                /// <summary>
                /// One of two tooltip keys for the Status column. This one is for the header.
                /// </summary>
                public static readonly Key StatusTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Groups)}.{nameof(StatusTooltip)}", "On/Off state determined by the group states");

                /// <summary>
                /// The cell-level tooltip. Several tooltips in this class end with the same
                /// sentence.
                /// </summary>
                public static readonly Key StatusTooltipCell = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Groups)}.{nameof(StatusTooltipCell)}", "Changing the content will add symbol to the device");

                /// <summary>
                /// Key ModuleManager.DaliT8.Header.Groups.Name.
                /// </summary>
                public static readonly Key Name = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Groups)}.{nameof(Name)}", "Name");

                /// <summary>
                /// The default text begins with a space, which is stored as part of it.
                /// </summary>
                public static readonly Key NameTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Groups)}.{nameof(NameTooltip)}", " Content saved to the project properties");

                /// <summary>
                /// Header data
                /// </summary>
                public static readonly Key Booked = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Groups)}.{nameof(Booked)}", "Booked");

                /// <summary>
                /// The group-level tooltip for Booked, separate from Header.BookedTooltip.
                /// </summary>
                public static readonly Key BookedTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Groups)}.{nameof(BookedTooltip)}", "Not booked, booked standard or booked Tc\nChanging the content will add symbol to the device");

                /// <summary>
                /// Key ModuleManager.DaliT8.Header.Groups.Min.
                /// </summary>
                public static readonly Key Min = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Groups)}.{nameof(Min)}", "Min");

                /// <summary>
                /// A two-line default text joined by \n.
                /// </summary>
                public static readonly Key MinTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Groups)}.{nameof(MinTooltip)}", "Digital limit and Threshold value. When the group goes from 0 to > 0, the device will jump to this value\nChanging the content will add symbol to the device");

                /// <summary>
                /// Key ModuleManager.DaliT8.Header.Groups.Max.
                /// </summary>
                public static readonly Key Max = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Groups)}.{nameof(Max)}", "Max");

                /// <summary>
                /// Key ModuleManager.DaliT8.Header.Groups.MaxTooltip.
                /// </summary>
                public static readonly Key MaxTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Groups)}.{nameof(MaxTooltip)}", "Digital limit value\nChanging the content will add symbol to the device");

                /// <summary>
                /// Key ModuleManager.DaliT8.Header.Groups.TcMin.
                /// </summary>
                public static readonly Key TcMin = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Groups)}.{nameof(TcMin)}", "Tc Min");

                /// <summary>
                /// Key ModuleManager.DaliT8.Header.Groups.TcMinTooltip.
                /// </summary>
                public static readonly Key TcMinTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Groups)}.{nameof(TcMinTooltip)}", "Lowest Tc value when the Warm - Cold direction has been reached\nChanging the content will add symbol to the device");

                /// <summary>
                /// Key ModuleManager.DaliT8.Header.Groups.TcMax.
                /// </summary>
                public static readonly Key TcMax = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Groups)}.{nameof(TcMax)}", "Tc Max");

                /// <summary>
                /// The last Groups key. Like its siblings, it ends with the shared "Changing the
                /// content" line.
                /// </summary>
                public static readonly Key TcMaxTooltip = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Header)}.{nameof(Groups)}.{nameof(TcMaxTooltip)}", "Highest Tc value when the Cold - Warm direction has been reached\nChanging the content will add symbol to the device");
            }
        }

        /// <summary>
        /// Four labels whose names follow bits 0 to 3 of the Diag column, as named in
        /// Header.DiagTooltip.
        /// </summary>
        public static class Diag
        {
            /// <summary>
            /// Key ModuleManager.DaliT8.Diag.Bit0, with default text "OK".
            /// </summary>
            public static readonly Key Bit0 = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Diag)}.{nameof(Bit0)}", "OK");

            /// <summary>
            /// Key ModuleManager.DaliT8.Diag.Bit1.
            /// </summary>
            public static readonly Key Bit1 = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Diag)}.{nameof(Bit1)}", "Needs replacement");

            /// <summary>
            /// Key ModuleManager.DaliT8.Diag.Bit2.
            /// </summary>
            public static readonly Key Bit2 = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Diag)}.{nameof(Bit2)}", "Check function");

            /// <summary>
            /// Key ModuleManager.DaliT8.Diag.Bit3, with default text "Fail".
            /// </summary>
            public static readonly Key Bit3 = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Diag)}.{nameof(Bit3)}", "Fail");
        }

        /// <summary>
        /// Labels for the three values listed in Header.SourceTooltip. This is a class, unlike the
        /// Header.Source field.
        /// </summary>
        public static class Source
        {
            /// <summary>
            /// Key ModuleManager.DaliT8.Source.Field.
            /// </summary>
            public static readonly Key Field = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Source)}.{nameof(Field)}", "Field");

            /// <summary>
            /// Key ModuleManager.DaliT8.Source.Gateway.
            /// </summary>
            public static readonly Key Gateway = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Source)}.{nameof(Gateway)}", "Gateway");

            /// <summary>
            /// Key ModuleManager.DaliT8.Source.Project.
            /// </summary>
            public static readonly Key Project = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Source)}.{nameof(Project)}", "Project");
        }

        /// <summary>
        /// Short cell labels for the states listed in Header.BookedTooltip. Standard's text is
        /// abbreviated to "Std".
        /// </summary>
        public static class Booked
        {
            /// <summary>
            /// Header data
            /// </summary>
            public static readonly Key Not = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Booked)}.{nameof(Not)}", "Not");

            /// <summary>
            /// Header data
            /// </summary>
            public static readonly Key Standard = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Booked)}.{nameof(Standard)}", "Std");

            /// <summary>
            /// Header data
            /// </summary>
            public static readonly Key Tc = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Booked)}.{nameof(Tc)}", "Tc");
        }

        /// <summary>
        /// Command texts under ModuleManager.DaliT8.Cmd. It is a separate class from
        /// DaliT8.Device.Cmd, and the Device segment keeps the two sets of keys apart.
        /// </summary>
        public static class Cmd
        {
            /// <summary>
            /// Several fields here chain NewLine onto the value DefaultLang.Add returns. Those
            /// fields hold the result of the whole chain, so the last call decides what the field
            /// holds.
            /// </summary>
            public static class Tab
            {
                /// <summary>
                /// The first segment is passed to DefaultLang.Add, and the second ("Long
                /// Address\"") to NewLine on its result. The string therefore opens a quote that
                /// closes only in the second segment.
                /// </summary>
                public static readonly Key IndexBefore = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Tab)}.{nameof(IndexBefore)}", "Before telegram import, the devices were sorted as:\n\"short address").NewLine("Long Address\"");

                /// <summary>
                /// Built like IndexBefore, with the same second segment passed to NewLine.
                /// </summary>
                public static readonly Key IndexAfter = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Tab)}.{nameof(IndexAfter)}", "The devices are sorted by telegram import order:\n\"short address").NewLine("Long Address\"");

                /// <summary>
                /// The \n and escaped quotes sit inside the first segment. The second segment goes
                /// through NewLine.
                /// </summary>
                public static readonly Key SaBefore = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Tab)}.{nameof(SaBefore)}", "Before telegram import, devices where organized as:\nnew devices: \"random address\".").NewLine("devices with short address: \"short adddress\"");

                /// <summary>
                /// The second segment passed to NewLine itself starts with \n.
                /// </summary>
                public static readonly Key SaAfter = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Tab)}.{nameof(SaAfter)}", "After telegram import, devices are organized by:\nshort address, \"short adddress/random address\"").NewLine("\nnew devices \"random address\"");

                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Tab.AllLink. The next three keys cover the
                /// all/selected and link/unlink combinations.
                /// </summary>
                public static readonly Key AllLink = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Tab)}.{nameof(AllLink)}", "Set link for all devices");

                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Tab.AllUnlink.
                /// </summary>
                public static readonly Key AllUnlink = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Tab)}.{nameof(AllUnlink)}", "Remove link for al devices");

                /// <summary>
                /// The second line of the default text names the SHIFT and CTRL keys for selecting.
                /// </summary>
                public static readonly Key SelectedLink = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Tab)}.{nameof(SelectedLink)}", "Apply link to selected devices\nUse <SHIFT or CTRL> keys for selection");

                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Tab.SelectedUnlink.
                /// </summary>
                public static readonly Key SelectedUnlink = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Tab)}.{nameof(SelectedUnlink)}", "Remove link from selected devices\nUse <SHIFT or CTRL> keys for selection");

                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Tab.CheckLink.
                /// </summary>
                public static readonly Key CheckLink = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Tab)}.{nameof(CheckLink)}", "Check link to all devices: every device of the column is set to line colour");

                /// <summary>
                /// A two-line default text. The second line says the action cannot be restored.
                /// </summary>
                public static readonly Key RemoveLock = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Tab)}.{nameof(RemoveLock)}", "Remove links and blocks of all devices\nCannot be restored");

                /// <summary>
                /// Another two-part text, with the second part passed to NewLine.
                /// </summary>
                public static readonly Key EnableDragDrop = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Tab)}.{nameof(EnableDragDrop)}", "Rows and columns can be draged and dropped").NewLine("Not compatible with group link/unlink features");

                /// <summary>
                /// A single key whose default text spans two lines via \n.
                /// </summary>
                public static readonly Key BestFit = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Tab)}.{nameof(BestFit)}", "The control has 80 columns, where the device groups and module descriptions are set\nSet to default browser window size");
            }

            /// <summary>
            /// Gateway-wide commands and progress labels, plus nested Broadcast, Group, Selected
            /// and Set classes, all under ModuleManager.DaliT8.Cmd.Gateway.
            /// </summary>
            public static class Gateway
            {
                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Gateway.Title.
                /// </summary>
                public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Title)}", "Gateway");

                /// <summary>
                /// Discovery
                /// </summary>
                public static readonly Key DiscoveryFull = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(DiscoveryFull)}", "Full discovery");

                /// <summary>
                /// The button labels DiscoveryFull, DiscoveryNew and DiscoverySa share their field
                /// names with keys in DaliT8.Msg, but those keys hold the wait messages.
                /// </summary>
                public static readonly Key DiscoveryNew = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(DiscoveryNew)}", "Discover new devices");

                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Gateway.DiscoverySa.
                /// </summary>
                public static readonly Key DiscoverySa = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(DiscoverySa)}", "Search by short address");

                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Gateway.Read.
                /// </summary>
                public static readonly Key Read = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Read)}", "Read all devices data");

                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Gateway.WriteAll.
                /// </summary>
                public static readonly Key WriteAll = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(WriteAll)}", "Write all properties to all devices");

                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Gateway.Restore.
                /// </summary>
                public static readonly Key Restore = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Restore)}", "Restore project properties from main panel view");

                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Gateway.Reset.
                /// </summary>
                public static readonly Key Reset = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Reset)}", "Reset all devices");

                /// <summary>
                /// Test and Stop form a pair of labels, "Test first device" and "STOP test".
                /// </summary>
                public static readonly Key Test = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Test)}", "Test first device");

                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Gateway.Stop.
                /// </summary>
                public static readonly Key Stop = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Stop)}", "STOP test");

                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Gateway.Fw.
                /// </summary>
                public static readonly Key Fw = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Fw)}", "Fw");

                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Gateway.LastMsg.
                /// </summary>
                public static readonly Key LastMsg = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(LastMsg)}", "Last message");

                /// <summary>
                /// The four Progress keys label counters. Their texts carry no placeholder, so any
                /// counts are shown separately.
                /// </summary>
                public static readonly Key ProgressCycles = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(ProgressCycles)}", "Modbus sends successful");

                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Gateway.ProgressDevices.
                /// </summary>
                public static readonly Key ProgressDevices = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(ProgressDevices)}", "Devices in the bus");

                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Gateway.ProgressDataRead.
                /// </summary>
                public static readonly Key ProgressDataRead = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(ProgressDataRead)}", "Devices checked");

                /// <summary>
                /// Key ModuleManager.DaliT8.Cmd.Gateway.ProgressDataReceived.
                /// </summary>
                public static readonly Key ProgressDataReceived = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(ProgressDataReceived)}", "Data readed from the devices");

                /// <summary>
                /// Holds only a title, under ModuleManager.DaliT8.Cmd.Gateway.Broadcast.
                /// </summary>
                public static class Broadcast
                {
                    /// <summary>
                    /// Key ModuleManager.DaliT8.Cmd.Gateway.Broadcast.Title.
                    /// </summary>
                    public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Broadcast)}.{nameof(Title)}", "Brodcast");
                }

                /// <summary>
                /// Named Group in the singular, unlike the Groups classes elsewhere. The key path
                /// uses this exact spelling.
                /// </summary>
                public static class Group
                {
                    /// <summary>
                    /// Key ModuleManager.DaliT8.Cmd.Gateway.Group.Title.
                    /// </summary>
                    public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Group)}.{nameof(Title)}", "Set all groups");

                    /// <summary>
                    /// Key ModuleManager.DaliT8.Cmd.Gateway.Group.Select.
                    /// </summary>
                    public static readonly Key Select = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Group)}.{nameof(Select)}", "Select Group(s) to send command");
                }

                /// <summary>
                /// Read, Write, Reset and DeleteSa reuse field names from DaliT8.Device.Cmd, and
                /// three of the default texts are the same. They remain separate keys under the
                /// Gateway.Selected path.
                /// </summary>
                public static class Selected
                {
                    /// <summary>
                    /// Key ModuleManager.DaliT8.Cmd.Gateway.Selected.Title.
                    /// </summary>
                    public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Selected)}.{nameof(Title)}", "Set selected");

                    /// <summary>
                    /// Key ModuleManager.DaliT8.Cmd.Gateway.Selected.Undo.
                    /// </summary>
                    public static readonly Key Undo = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Selected)}.{nameof(Undo)}", "Undo selection");

                    /// <summary>
                    /// Key ModuleManager.DaliT8.Cmd.Gateway.Selected.Read.
                    /// </summary>
                    public static readonly Key Read = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Selected)}.{nameof(Read)}", "Read all properties");

                    /// <summary>
                    /// Key ModuleManager.DaliT8.Cmd.Gateway.Selected.Write.
                    /// </summary>
                    public static readonly Key Write = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Selected)}.{nameof(Write)}", "Write all properties");

                    /// <summary>
                    /// Key ModuleManager.DaliT8.Cmd.Gateway.Selected.Reset.
                    /// </summary>
                    public static readonly Key Reset = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Selected)}.{nameof(Reset)}", "Restore to factory settings");

                    /// <summary>
                    /// Key ModuleManager.DaliT8.Cmd.Gateway.Selected.DeleteSa.
                    /// </summary>
                    public static readonly Key DeleteSa = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Selected)}.{nameof(DeleteSa)}", "Delete SA");
                }

                /// <summary>
                /// Level and Tc labels, plus combined command labels, under
                /// ModuleManager.DaliT8.Cmd.Gateway.Set.
                /// </summary>
                public static class Set
                {
                    /// <summary>
                    /// Key ModuleManager.DaliT8.Cmd.Gateway.Set.SetCustom.
                    /// </summary>
                    public static readonly Key SetCustom = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Set)}.{nameof(SetCustom)}", "Set level to all devices");

                    /// <summary>
                    /// One key holds both words, separated by " | ". Any split into separate
                    /// captions is left to the code that reads the text.
                    /// </summary>
                    public static readonly Key Level = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Set)}.{nameof(Level)}", "Level | Blink");

                    /// <summary>
                    /// Key ModuleManager.DaliT8.Cmd.Gateway.Set.Tc.
                    /// </summary>
                    public static readonly Key Tc = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Set)}.{nameof(Tc)}", "Tc");

                    /// <summary>
                    /// Key ModuleManager.DaliT8.Cmd.Gateway.Set.SetBlinking.
                    /// </summary>
                    public static readonly Key SetBlinking = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Set)}.{nameof(SetBlinking)}", "Blink | Restart blink");

                    /// <summary>
                    /// Four pipe-separated labels are stored as one default text under a single
                    /// key.
                    /// </summary>
                    public static readonly Key SetMax = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Set)}.{nameof(SetMax)}", "Max | Inc +254 | << +32 | Up Max");

                    /// <summary>
                    /// Mirrors SetMax with four pipe-separated labels in one string.
                    /// </summary>
                    public static readonly Key SetMin = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Set)}.{nameof(SetMin)}", "Min | Dec -254 | >> -32 | Down Min");

                    /// <summary>
                    /// Two pipe-separated labels in one key.
                    /// </summary>
                    public static readonly Key SetOff = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Gateway)}.{nameof(Set)}.{nameof(SetOff)}", "Off | Recall Min");
                }
            }

            /// <summary>
            /// Groups
            /// </summary>
            public static class Groups
            {
                /// <summary>
                /// Three segments: one to DefaultLang.Add, then two successive NewLine calls. The
                /// field keeps whatever the last NewLine returns.
                /// </summary>
                public static readonly Key IndexBefore = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Groups)}.{nameof(IndexBefore)}", "Before telegram import, the devices were sorted as:\n\"Groups description").NewLine("short address").NewLine("long address\"");

                /// <summary>
                /// Unlike IndexBefore, the middle segment is passed to an Add method called on the
                /// returned value, not to NewLine. This is an instance call on that value, separate
                /// from DefaultLang.Add.
                /// </summary>
                public static readonly Key IndexAfter = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Cmd)}.{nameof(Groups)}.{nameof(IndexAfter)}", "The devices are sorted by telegram import order:\n\"").Add("short address").NewLine("long Address\"");
            }
        }

        /// <summary>
        /// Per-device keys under ModuleManager.DaliT8.Device, split into command labels (Cmd) and
        /// field column labels (Field).
        /// </summary>
        public static class Device
        {
            /// <summary>
            /// Commands
            /// </summary>
            public static class Cmd
            {
                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Cmd.Title.
                /// </summary>
                public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Cmd)}.{nameof(Title)}", "Device");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Cmd.Read.
                /// </summary>
                public static readonly Key Read = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Cmd)}.{nameof(Read)}", "Read all properties");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Cmd.Write.
                /// </summary>
                public static readonly Key Write = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Cmd)}.{nameof(Write)}", "Write all properties");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Cmd.Reset.
                /// </summary>
                public static readonly Key Reset = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Cmd)}.{nameof(Reset)}", "Restore to factory settings");

                /// <summary>
                /// SetSa and DeleteSa form the pair of short-address command labels.
                /// </summary>
                public static readonly Key SetSa = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Cmd)}.{nameof(SetSa)}", "Set short address");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Cmd.DeleteSa.
                /// </summary>
                public static readonly Key DeleteSa = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Cmd)}.{nameof(DeleteSa)}", "Delete short address");

                /// <summary>
                /// DeleteGear and DeleteDev differ only in the word in parentheses, "Level" versus
                /// "Device".
                /// </summary>
                public static readonly Key DeleteGear = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Cmd)}.{nameof(DeleteGear)}", "Delete section (Level)");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Cmd.DeleteDev.
                /// </summary>
                public static readonly Key DeleteDev = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Cmd)}.{nameof(DeleteDev)}", "Delete section (Device)");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Cmd.Undo.
                /// </summary>
                public static readonly Key Undo = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Cmd)}.{nameof(Undo)}", "Undo");
            }

            /// <summary>
            /// Field labels. Inside this class, the members Type and System hide System.Type and
            /// the System namespace for simple-name lookup.
            /// </summary>
            public static class Field
            {
                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.Title.
                /// </summary>
                public static readonly Key Title = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(Title)}", "Field");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.Status.
                /// </summary>
                public static readonly Key Status = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(Status)}", "Status");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.CntErr.
                /// </summary>
                public static readonly Key CntErr = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(CntErr)}", "CntErr");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.Sa.
                /// </summary>
                public static readonly Key Sa = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(Sa)}", "SA");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.Rna.
                /// </summary>
                public static readonly Key Rna = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(Rna)}", "RNA");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.Type.
                /// </summary>
                public static readonly Key Type = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(Type)}", "Type");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.PhyMin.
                /// </summary>
                public static readonly Key PhyMin = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(PhyMin)}", "Phy Min");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.Min.
                /// </summary>
                public static readonly Key Min = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(Min)}", "Min");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.Max.
                /// </summary>
                public static readonly Key Max = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(Max)}", "Max");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.FadeRate.
                /// </summary>
                public static readonly Key FadeRate = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(FadeRate)}", "Fade R");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.FadeTime.
                /// </summary>
                public static readonly Key FadeTime = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(FadeTime)}", "Fade T");

                /// <summary>
                /// Like Header.PowerOn, the default text is "Button" under a PowerOn key.
                /// </summary>
                public static readonly Key PowerOn = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(PowerOn)}", "Button");

                /// <summary>
                /// The default text is "Error" under a System key.
                /// </summary>
                public static readonly Key System = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(System)}", "Error");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.TcTitle.
                /// </summary>
                public static readonly Key TcTitle = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(TcTitle)}", "Tc");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.TcMinPhy.
                /// </summary>
                public static readonly Key TcMinPhy = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(TcMinPhy)}", "Tc Phy Min");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.TcMaxPhy.
                /// </summary>
                public static readonly Key TcMaxPhy = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(TcMaxPhy)}", "Tc Phy Max");

                /// <summary>
                /// The last key segment is the literal PhyTcMin, not nameof(TcMin), so the key is
                /// ModuleManager.DaliT8.Device.Field.PhyTcMin. Renaming this field leaves the key
                /// unchanged, and lookups by string must use PhyTcMin.
                /// </summary>
                public static readonly Key TcMin = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.PhyTcMin", "Tc Min");

                /// <summary>
                /// Likewise, this key ends in the literal PhyTcMax, not the field name TcMax.
                /// </summary>
                public static readonly Key TcMax = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.PhyTcMax", "Tc Max");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.TcPowerOn.
                /// </summary>
                public static readonly Key TcPowerOn = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(TcPowerOn)}", "Tc Button");

                /// <summary>
                /// Key ModuleManager.DaliT8.Device.Field.TcSystem.
                /// </summary>
                public static readonly Key TcSystem = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DaliT8)}.{nameof(Device)}.{nameof(Field)}.{nameof(TcSystem)}", "Tc Error");
            }
        }
    }

    /// <summary>
    /// Keys under ModuleManager.Hsbus, split into State texts and Cmd labels.
    /// </summary>
    public static class Hsbus
    {
        /// <summary>State in console</summary>
        public static class State
        {
            /// <summary>
            /// Devices added successfully.
            /// </summary>
            public static readonly Key AddedOk = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Hsbus)}.{nameof(State)}.{nameof(AddedOk)}", "Added");

            /// <summary>
            /// State in console
            /// </summary>
            public static readonly Key SinMultiple = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Hsbus)}.{nameof(State)}.{nameof(SinMultiple)}", "Serial repetead");

            /// <summary>
            /// Key ModuleManager.Hsbus.State.PartNumberError.
            /// </summary>
            public static readonly Key PartNumberError = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Hsbus)}.{nameof(State)}.{nameof(PartNumberError)}", "PN incorrect");

            /// <summary>
            /// Key ModuleManager.Hsbus.State.FullSlot.
            /// </summary>
            public static readonly Key FullSlot = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Hsbus)}.{nameof(State)}.{nameof(FullSlot)}", "Slot full");

            /// <summary>
            /// Key ModuleManager.Hsbus.State.ReadyToAdd.
            /// </summary>
            public static readonly Key ReadyToAdd = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Hsbus)}.{nameof(State)}.{nameof(ReadyToAdd)}", "Ready");

            /// <summary>
            /// The three Submaster keys have default texts that do not repeat their field names
            /// ("Chained", "original", "available"). Keys follow the field names.
            /// </summary>
            public static readonly Key SubmasterError = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Hsbus)}.{nameof(State)}.{nameof(SubmasterError)}", "Submaster Chained");

            /// <summary>
            /// Key ModuleManager.Hsbus.State.SubmasterNotAdded.
            /// </summary>
            public static readonly Key SubmasterNotAdded = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Hsbus)}.{nameof(State)}.{nameof(SubmasterNotAdded)}", "Submaster original");

            /// <summary>
            /// Key ModuleManager.Hsbus.State.SubmasterNotAddressed.
            /// </summary>
            public static readonly Key SubmasterNotAddressed = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Hsbus)}.{nameof(State)}.{nameof(SubmasterNotAddressed)}", "Submaster available");

            /// <summary>
            /// Key ModuleManager.Hsbus.State.Discovered. The default text here is Spanish, unlike
            /// the surrounding entries.
            /// </summary>
            public static readonly Key Discovered = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Hsbus)}.{nameof(State)}.{nameof(Discovered)}", "Ya instalado");
        }

        /// <summary>
        /// Commands in console
        /// </summary>
        public static class Cmd
        {
            /// <summary>
            /// Key ModuleManager.Hsbus.Cmd.RemoveFilter.
            /// </summary>
            public static readonly Key RemoveFilter = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Hsbus)}.{nameof(Cmd)}.{nameof(RemoveFilter)}", "Remove filter");

            /// <summary>
            /// Key ModuleManager.Hsbus.Cmd.ApplySin.
            /// </summary>
            public static readonly Key ApplySin = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Hsbus)}.{nameof(Cmd)}.{nameof(ApplySin)}", "Serial number validation");

            /// <summary>
            /// Key ModuleManager.Hsbus.Cmd.AddAll.
            /// </summary>
            public static readonly Key AddAll = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Hsbus)}.{nameof(Cmd)}.{nameof(AddAll)}", "Add all");

            /// <summary>
            /// Key ModuleManager.Hsbus.Cmd.Check.
            /// </summary>
            public static readonly Key Check = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Hsbus)}.{nameof(Cmd)}.{nameof(Check)}", "Check");

            /// <summary>
            /// ResetLlp and SelectLlp form a pair. SelectLlp's default text is "Set LLP".
            /// </summary>
            public static readonly Key ResetLlp = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Hsbus)}.{nameof(Cmd)}.{nameof(ResetLlp)}", "Reset LLP");

            /// <summary>
            /// Key ModuleManager.Hsbus.Cmd.SelectLlp.
            /// </summary>
            public static readonly Key SelectLlp = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(Hsbus)}.{nameof(Cmd)}.{nameof(SelectLlp)}", "Set LLP");
        }
    }

    /// <summary>
    /// Holds one confirmation text, under ModuleManager.DriverEditor.Add.
    /// </summary>
    public static class DriverEditor
    {
        /// <summary>
        /// The class is named Add. Its initializer still calls DefaultLang.Add because that call is
        /// qualified with DefaultLang, and nameof(Add) here yields the segment "Add".
        /// </summary>
        public static class Add
        {
            /// <summary>
            /// Key ModuleManager.DriverEditor.Add.NameAlreadyExistsConfirm. The default text is a
            /// yes/no question.
            /// </summary>
            public static readonly Key NameAlreadyExistsConfirm = DefaultLang.Add($"{nameof(ModuleManager)}.{nameof(DriverEditor)}.{nameof(Add)}.{nameof(NameAlreadyExistsConfirm)}", "Name already exists. Do you want to proceed?");
        }
    }
}
