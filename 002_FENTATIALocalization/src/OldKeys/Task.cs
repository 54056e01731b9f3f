/*
 * Declares one top-level Key, Selection, and thirteen nested static classes, each holding its own
 * read-only Key constants, Key type and AllKeys object. Every key is built from a string equal to
 * its field name through its class's implicit conversion, which passes a null oldResxKey. Inside a
 * nested class the names Key and AllKey resolve to that class's own types, so each group's keys
 * have a distinct type. Each nested class initializes its own static fields no later than the
 * first access to one of them, independently of Task's own initialization.
 */
namespace FENTATIA.Localization.OldKeys
{
    /// <summary>
    /// Inside namespace FENTATIA.Localization.OldKeys, this class is found before
    /// System.Threading.Tasks.Task even where that namespace is imported. Code there must qualify
    /// the name to reach the library type.
    /// </summary>
    public static class Task
    {
        /// <summary>
        /// Typed as Task.Key, which is declared at the end of this class; member order does not
        /// affect type lookup.
        /// </summary>
        public static readonly Key Selection = "Selection";

        /// <summary>
        /// An instance of Task.AllKey. Each nested class declares a separate AllKeys field of its
        /// own AllKey type, and touching this one does not initialize theirs.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        /// <summary>
        /// Holds twelve keys. The string ACT_Inizializing_Structure also appears in
        /// CpySendConfiguration, but the two fields have different Key types and are separate
        /// objects.
        /// </summary>
        public static class CompileProject
        {
            public static readonly Key ACT_CalculatingChannels = "ACT_CalculatingChannels";
            public static readonly Key ACT_Calculating_BacnetMap = "ACT_Calculating_BacnetMap";
            public static readonly Key ACT_Calculating_DctMessages = "ACT_Calculating_DctMessages";
            public static readonly Key ACT_Calculating_Groups = "ACT_Calculating_Groups";
            public static readonly Key ACT_Calculating_ModbusMap = "ACT_Calculating_ModbusMap";
            public static readonly Key ACT_Calculating_Sb2Cpy24Data = "ACT_Calculating_Sb2Cpy24Data";
            public static readonly Key ACT_Calculating_WirelessParameters = "ACT_Calculating_WirelessParameters";
            public static readonly Key ACT_CompilingModulesEEprom = "ACT_CompilingModulesEEprom";
            public static readonly Key ACT_Inizializing_Structure = "ACT_Inizializing_Structure";
            public static readonly Key ACT_Saving_Configuration_File = "ACT_Saving_Configuration_File";
            public static readonly Key ACT_UpdatingConsumption = "ACT_UpdatingConsumption";
            public static readonly Key ACT_Validate_Configuration = "ACT_Validate_Configuration";

            /// <summary>
            /// Follows the twelve keys, so they are assigned before this AllKey is constructed;
            /// moving it above them would change that order.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Hides Task.Key inside CompileProject, so the fields above are CompileProject.Key and
            /// cannot be passed where Task.Key is expected.
            /// </summary>
            public class Key : Keys.BaseKey
            {
                public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}
        
                /// <summary>
                /// For example, ACT_Validate_Configuration above becomes new
                /// Key("ACT_Validate_Configuration", null).
                /// </summary>
                public static implicit operator Key(string key)
                {
                    return new Key(key, null);
                }
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Five keys. ACTRunning repeats a string in ConfigurationUpload, and ACTDownload repeats
        /// one in FirmwareUpdate; each pair is two separate fields of different Key types.
        /// </summary>
        public static class ConfigurationDownload
        {
            public static readonly Key ACTDownload = "ACTDownload";
            public static readonly Key ACTExtendedProgramming = "ACTExtendedProgramming";
            public static readonly Key ACTGathering = "ACTGathering";
            public static readonly Key ACTNetworkProgramming = "ACTNetworkProgramming";
            public static readonly Key ACTRunning = "ACTRunning";

            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// A separate type from the other groups' Key classes, even though all derive from
            /// Keys.BaseKey and have identical bodies.
            /// </summary>
            public class Key : Keys.BaseKey
            {
                public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}
        
                public static implicit operator Key(string key)
                {
                    return new Key(key, null);
                }
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Five keys, including Title, which nine of the nested classes declare with the same
        /// string. ACTUpload is also declared in DatabaseUpload.
        /// </summary>
        public static class ConfigurationUpload
        {
            public static readonly Key ACTLoading = "ACTLoading";
            public static readonly Key ACTRunning = "ACTRunning";
            public static readonly Key ACTUpload = "ACTUpload";
            public static readonly Key ACTUpdateView = "ACTUpdateView";
            public static readonly Key Title = "Title";

            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Because of this nested type, the expression ConfigurationUpload.Title has the type
            /// ConfigurationUpload.Key, not that of any other Title field.
            /// </summary>
            public class Key : Keys.BaseKey
            {
                public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}
        
                public static implicit operator Key(string key)
                {
                    return new Key(key, null);
                }
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Only two keys, both prefixed ACT_. Its AllKeys is still a separate AllKey instance.
        /// </summary>
        public static class CpySendConfiguration
        {
            public static readonly Key ACT_Downloading_Configuration = "ACT_Downloading_Configuration";
            public static readonly Key ACT_Inizializing_Structure = "ACT_Inizializing_Structure";

            public static readonly AllKey AllKeys = new AllKey();

            public class Key : Keys.BaseKey
            {
                public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}
        
                public static implicit operator Key(string key)
                {
                    return new Key(key, null);
                }
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Two keys, EDEFiles and File, and unlike most groups here it has no Title.
        /// </summary>
        public static class Creating
        {
            public static readonly Key EDEFiles = "EDEFiles";
            public static readonly Key File = "File";

            public static readonly AllKey AllKeys = new AllKey();

            public class Key : Keys.BaseKey
            {
                public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}
        
                public static implicit operator Key(string key)
                {
                    return new Key(key, null);
                }
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Two keys, ACTDeleting and Title, with the same structure as DatabaseReset below.
        /// </summary>
        public static class DatabaseDelete
        {
            public static readonly Key ACTDeleting = "ACTDeleting";
            public static readonly Key Title = "Title";

            public static readonly AllKey AllKeys = new AllKey();

            public class Key : Keys.BaseKey
            {
                public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}
        
                public static implicit operator Key(string key)
                {
                    return new Key(key, null);
                }
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Two keys, ACTResetting and Title. Only the action key's string differs from
        /// DatabaseDelete.
        /// </summary>
        public static class DatabaseReset
        {
            public static readonly Key ACTResetting = "ACTResetting";
            public static readonly Key Title = "Title";

            public static readonly AllKey AllKeys = new AllKey();

            public class Key : Keys.BaseKey
            {
                public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}
        
                public static implicit operator Key(string key)
                {
                    return new Key(key, null);
                }
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Six keys. NotifyNavigateToExportData is the only one here without the ACT or Title
        /// pattern.
        /// </summary>
        public static class DatabaseUpload
        {
            public static readonly Key ACTCreatingFile = "ACTCreatingFile";
            public static readonly Key ACTSelectDestination = "ACTSelectDestination";
            public static readonly Key ACTSelectTimeInterval = "ACTSelectTimeInterval";
            public static readonly Key ACTUpload = "ACTUpload";
            public static readonly Key NotifyNavigateToExportData = "NotifyNavigateToExportData";
            public static readonly Key Title = "Title";

            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Converting a string into this type gives DatabaseUpload.Key, which is unrelated to
            /// the identically shaped Key of ConfigurationUpload.
            /// </summary>
            public class Key : Keys.BaseKey
            {
                public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}
        
                public static implicit operator Key(string key)
                {
                    return new Key(key, null);
                }
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Five keys, four with the ACT_ prefix and one Title.
        /// </summary>
        public static class ExportDriver
        {
            public static readonly Key ACT_CheckCompiledConfiguration = "ACT_CheckCompiledConfiguration";
            public static readonly Key ACT_ExportingDriver = "ACT_ExportingDriver";
            public static readonly Key ACT_SaveFile = "ACT_SaveFile";
            public static readonly Key ACT_SetFileNameDestination = "ACT_SetFileNameDestination";
            public static readonly Key Title = "Title";

            public static readonly AllKey AllKeys = new AllKey();

            public class Key : Keys.BaseKey
            {
                public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}
        
                public static implicit operator Key(string key)
                {
                    return new Key(key, null);
                }
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Nine keys, the largest group after CompileProject. RequiredTransitionVersion and
        /// DescriptionLink follow Title in declaration order, and that order is also their
        /// initialization order.
        /// </summary>
        public static class FirmwareUpdate
        {
            public static readonly Key ACTCleanBeforeUpdate = "ACTCleanBeforeUpdate";
            public static readonly Key ACTDownload = "ACTDownload";
            public static readonly Key ACTImageSelection = "ACTImageSelection";
            public static readonly Key ACTProjectSelection = "ACTProjectSelection";
            public static readonly Key ACTReboot = "ACTReboot";
            public static readonly Key ACTUpdate = "ACTUpdate";
            public static readonly Key Title = "Title";
            public static readonly Key RequiredTransitionVersion = "RequiredTransitionVersion";
            public static readonly Key DescriptionLink = "DescriptionLink";

            /// <summary>
            /// Declared after all nine keys, so they are set before this AllKey runs its base
            /// constructor.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            public class Key : Keys.BaseKey
            {
                public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}
        
                public static implicit operator Key(string key)
                {
                    return new Key(key, null);
                }
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Seven keys. Every one except Title starts with ACT_Scc.
        /// </summary>
        public static class ImportSccFile
        {
            public static readonly Key ACT_SccFileParsing = "ACT_SccFileParsing";
            public static readonly Key ACT_SccFileSelection = "ACT_SccFileSelection";
            public static readonly Key ACT_SccFillBuffers = "ACT_SccFillBuffers";
            public static readonly Key ACT_SccSearchInstallation = "ACT_SccSearchInstallation";
            public static readonly Key ACT_SccUpdateInstallation = "ACT_SccUpdateInstallation";
            public static readonly Key ACT_SccUserSelection = "ACT_SccUserSelection";
            public static readonly Key Title = "Title";

            public static readonly AllKey AllKeys = new AllKey();

            public class Key : Keys.BaseKey
            {
                public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}
        
                public static implicit operator Key(string key)
                {
                    return new Key(key, null);
                }
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Holds a single key, Title. It still declares its own Key and AllKey types like the
        /// larger groups.
        /// </summary>
        public static class LoadFile
        {
            public static readonly Key Title = "Title";

            /// <summary>
            /// With only one key before it, this AllKey is constructed right after Title is
            /// assigned.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            public class Key : Keys.BaseKey
            {
                public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}
        
                public static implicit operator Key(string key)
                {
                    return new Key(key, null);
                }
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Six keys, five prefixed ACT and one Title.
        /// </summary>
        public static class PasteSpecial
        {
            public static readonly Key ACTAskUserParameters = "ACTAskUserParameters";
            public static readonly Key ACTPasteFunctions = "ACTPasteFunctions";
            public static readonly Key ACTPasteLocationTree = "ACTPasteLocationTree";
            public static readonly Key ACTPasteModules = "ACTPasteModules";
            public static readonly Key ACTPasteModulesFunctionLinks = "ACTPasteModulesFunctionLinks";
            public static readonly Key Title = "Title";

            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Shadows Task.Key for all PasteSpecial members, including its AllKey declaration
            /// context.
            /// </summary>
            public class Key : Keys.BaseKey
            {
                public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}
        
                public static implicit operator Key(string key)
                {
                    return new Key(key, null);
                }
            }

            public class AllKey : AllKeysBase
            {
                public AllKey() : base(false)
                {
                }
            }
        }

        /// <summary>
        /// The Task-level Key type. In this class only Selection uses it, because each nested class
        /// resolves Key to its own nested type.
        /// </summary>
        public class Key : Keys.BaseKey
        {
            public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) {}

            /// <summary>
            /// Selection's literal "Selection" passes through here and becomes new Key("Selection",
            /// null).
            /// </summary>
            public static implicit operator Key(string key)
            {
                return new Key(key, null);
            }
        }

        /// <summary>
        /// Constructed for Task.AllKeys during Task's static initialization, after Selection has
        /// been assigned.
        /// </summary>
        public class AllKey : AllKeysBase
        {
            public AllKey() : base(false)
            {
            }
        }
    }
}
