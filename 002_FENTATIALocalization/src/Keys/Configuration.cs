/*
 * Declares a tree of static classes whose nesting spells out the lookup paths of localization
 * keys. Each public static readonly field is a key made from a string literal by an implicit
 * conversion. Almost every level repeats three helper classes: Key, derived from BaseKey;
 * StringKey, derived from BaseStringKey; and AllKey, derived from AllKeysBase and instantiated
 * once per level in an AllKeys field. BaseKey builds a key's path from the runtime type name of
 * its class, so the level that declares a field's Key type fixes the path prefix. The string
 * literal supplies the last segment.
 */
namespace FENTATIA.Localization.Keys {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    public static class Configuration {
        
        /// <summary>
        /// Assigning a string runs Configuration.Key's implicit operator, so this field is new
        /// Key("ProjectName") with OldResxKey null, and LastLinkedKey returns the key itself; its
        /// path is Configuration.ProjectName.
        /// </summary>
        public static readonly Configuration.Key ProjectName = "ProjectName";
        
        public static readonly Configuration.Key CurrentConfiguration = "CurrentConfiguration";
        
        /// <summary>
        /// Resolves to Configuration.FileNotSaved, or Configuration_FileNotSaved in BaseKey's
        /// underscore form.
        /// </summary>
        public static readonly Configuration.Key FileNotSaved = "FileNotSaved";
        
        public static readonly Configuration.Key WarningWindowsTitle = "WarningWindowsTitle";
        
        public static readonly Configuration.Key WarningWindowsMessage = "WarningWindowsMessage";
        
        public static readonly Configuration.Key ConfigDimensionWarning = "ConfigDimensionWarning";
        
        /// <summary>
        /// Field name and literal match here as everywhere in this file, but only the literal
        /// reaches InnerKey, so renaming a field leaves its path unchanged while editing the
        /// literal changes it.
        /// </summary>
        public static readonly Configuration.Key ConfigDimensionError = "ConfigDimensionError";
        
        /// <summary>
        /// Static field initializers run in textual order, so every key field above already holds
        /// its Key when this AllKey is constructed; the AllKey class it names is declared further
        /// down, which C# allows for nested types.
        /// </summary>
        public static readonly Configuration.AllKey AllKeys = new Configuration.AllKey();
        
        /// <summary>
        /// Its name becomes the second segment of every path below it, for example
        /// Configuration.UserMessages.Infos.CompileLoRa.
        /// </summary>
        public static class UserMessages {
            
            /// <summary>
            /// UserMessages itself holds no key fields; its own Key class, declared near its end,
            /// can still make paths of the form Configuration.UserMessages.X from any string.
            /// </summary>
            public static readonly Configuration.UserMessages.AllKey AllKeys = new Configuration.UserMessages.AllKey();
            
            /// <summary>
            /// ActionResults holds no key fields; converting a string to its Key, as in
            /// Configuration.UserMessages.ActionResults.Key k = "Done", gives the path
            /// Configuration.UserMessages.ActionResults.Done.
            /// </summary>
            public static class ActionResults {
                
                public static readonly Configuration.UserMessages.ActionResults.AllKey AllKeys = new Configuration.UserMessages.ActionResults.AllKey();
                
                /// <summary>
                /// Every level declares its own Key type so that the runtime type name, here
                /// FENTATIA.Localization.Keys.Configuration+UserMessages+ActionResults+Key, carries
                /// that level's path; a key made from another level's Key gets that level's path
                /// instead.
                /// </summary>
                public class Key : BaseKey {
                    
                    /// <summary>
                    /// oldResxKey is passed through to BaseKey, which stores it in OldResxKey; the
                    /// string conversions in this file never supply it, so it stays null for them.
                    /// </summary>
                    public Key(string key, BaseKey oldResxKey = null): 
                            base(key, oldResxKey) {
                    }
                    
                    /// <summary>
                    /// Wraps a bare string in a Key of this level, which is what lets field
                    /// initializers of the form = "Name" compile; every call creates a new
                    /// instance, so two conversions of the same string give distinct objects with
                    /// the same path.
                    /// </summary>
                    public static implicit operator Key(string key) {
                        return new Key(key);
                    }
                }
                
                /// <summary>
                /// The BaseStringKey counterpart of Key: it takes a key and an optional string and
                /// hands both unchanged to the base constructor.
                /// </summary>
                public class StringKey : BaseStringKey {
                    
                    public StringKey(string key, string str = null): 
                            base(key, str) {
                    }
                    
                    /// <summary>
                    /// Converts with a null second argument, so a StringKey made from a literal
                    /// carries only its key.
                    /// </summary>
                    public static implicit operator StringKey(string key) {
                        return new StringKey(key);
                    }
                }
                
                /// <summary>
                /// Passes false to the AllKeysBase constructor, as every AllKey in this file does;
                /// the AllKeys field of this level holds the one instance created here.
                /// </summary>
                public class AllKey : AllKeysBase {
                    
                    public AllKey(): 
                            base(false) {
                    }
                }
            }
            
            /// <summary>
            /// Its five nested classes each add one more segment, for example
            /// Configuration.UserMessages.CompileSteps.Saving.ConfigurationFile.
            /// </summary>
            public static class CompileSteps {
                
                public static readonly Configuration.UserMessages.CompileSteps.AllKey AllKeys = new Configuration.UserMessages.CompileSteps.AllKey();
                
                /// <summary>
                /// The class name is spelled Inizializing and that spelling is part of the path
                /// Configuration.UserMessages.CompileSteps.Inizializing.InternalStructures, so
                /// renaming the class changes the path of every key inside it.
                /// </summary>
                public static class Inizializing {
                    
                    public static readonly Configuration.UserMessages.CompileSteps.Inizializing.Key InternalStructures = "InternalStructures";
                    
                    public static readonly Configuration.UserMessages.CompileSteps.Inizializing.AllKey AllKeys = new Configuration.UserMessages.CompileSteps.Inizializing.AllKey();
                    
                    /// <summary>
                    /// The type name Configuration+UserMessages+CompileSteps+Inizializing+Key, once
                    /// the namespace is dropped and +Key is cut off, yields four dotted segments
                    /// before the key.
                    /// </summary>
                    public class Key : BaseKey {
                        
                        public Key(string key, BaseKey oldResxKey = null): 
                                base(key, oldResxKey) {
                        }
                        
                        public static implicit operator Key(string key) {
                            return new Key(key);
                        }
                    }
                    
                    public class StringKey : BaseStringKey {
                        
                        public StringKey(string key, string str = null): 
                                base(key, str) {
                        }
                        
                        public static implicit operator StringKey(string key) {
                            return new StringKey(key);
                        }
                    }
                    
                    public class AllKey : AllKeysBase {
                        
                        public AllKey(): 
                                base(false) {
                        }
                    }
                }
            
                /// <summary>
                /// Keys here resolve to Configuration.UserMessages.CompileSteps.Creating.X; their
                /// underscore form begins with Configuration_, so BaseKey's Task_Creating_ rewrite
                /// never applies to them.
                /// </summary>
                public static class Creating {
                
                    /// <summary>
                    /// Resolves to Configuration.UserMessages.CompileSteps.Creating.BacnetMaps; the
                    /// literal's capitalisation is kept as written.
                    /// </summary>
                    public static readonly Configuration.UserMessages.CompileSteps.Creating.Key BacnetMaps = "BacnetMaps";
                    
                    public static readonly Configuration.UserMessages.CompileSteps.Creating.Key LoRa = "LoRa";
                    
                    public static readonly Configuration.UserMessages.CompileSteps.Creating.Key CarparkData = "CarparkData";
                    
                    public static readonly Configuration.UserMessages.CompileSteps.Creating.Key DctMessages = "DctMessages";
                    
                    public static readonly Configuration.UserMessages.CompileSteps.Creating.Key ModbusMaps = "ModbusMaps";
                    
                    public static readonly Configuration.UserMessages.CompileSteps.Creating.Key ModuleEEproms = "ModuleEEproms";
                    
                    public static readonly Configuration.UserMessages.CompileSteps.Creating.Key WirelessParameters = "WirelessParameters";
                    
                    /// <summary>
                    /// Declared after the seven key fields of Creating, so all of them are set
                    /// before this AllKey is built.
                    /// </summary>
                    public static readonly Configuration.UserMessages.CompileSteps.Creating.AllKey AllKeys = new Configuration.UserMessages.CompileSteps.Creating.AllKey();
                    
                    public class Key : BaseKey {
                        
                        public Key(string key, BaseKey oldResxKey = null): 
                                base(key, oldResxKey) {
                        }
                        
                        public static implicit operator Key(string key) {
                            return new Key(key);
                        }
                    }
                    
                    public class StringKey : BaseStringKey {
                        
                        public StringKey(string key, string str = null): 
                                base(key, str) {
                        }
                        
                        public static implicit operator StringKey(string key) {
                            return new StringKey(key);
                        }
                    }
                    
                    public class AllKey : AllKeysBase {
                        
                        public AllKey(): 
                                base(false) {
                        }
                    }
                }
            
                public static class Calculating {
                
                    /// <summary>
                    /// Resolves to Configuration.UserMessages.CompileSteps.Calculating.Channels.
                    /// </summary>
                    public static readonly Configuration.UserMessages.CompileSteps.Calculating.Key Channels = "Channels";
                    
                    public static readonly Configuration.UserMessages.CompileSteps.Calculating.Key Groups = "Groups";
                    
                    public static readonly Configuration.UserMessages.CompileSteps.Calculating.Key CurrentConsumption = "CurrentConsumption";
                    
                    /// <summary>
                    /// The word Calculating appears twice in the resulting path,
                    /// Configuration.UserMessages.CompileSteps.Calculating.CalculatingDatabaseSignal,
                    /// because the class name and the literal each contribute it.
                    /// </summary>
                    public static readonly Configuration.UserMessages.CompileSteps.Calculating.Key CalculatingDatabaseSignal = "CalculatingDatabaseSignal";
                    
                    public static readonly Configuration.UserMessages.CompileSteps.Calculating.AllKey AllKeys = new Configuration.UserMessages.CompileSteps.Calculating.AllKey();
                    
                    public class Key : BaseKey {
                        
                        public Key(string key, BaseKey oldResxKey = null): 
                                base(key, oldResxKey) {
                        }
                        
                        public static implicit operator Key(string key) {
                            return new Key(key);
                        }
                    }
                    
                    public class StringKey : BaseStringKey {
                        
                        public StringKey(string key, string str = null): 
                                base(key, str) {
                        }
                        
                        public static implicit operator StringKey(string key) {
                            return new StringKey(key);
                        }
                    }
                    
                    public class AllKey : AllKeysBase {
                        
                        public AllKey(): 
                                base(false) {
                        }
                    }
                }
            
                public static class Validating {
                
                    /// <summary>
                    /// A field named Configuration sits beside type names that begin with
                    /// Configuration; the declarations still compile because a name in a type
                    /// position, such as after new or before a field name, is looked up only among
                    /// types and namespaces. The key's path is
                    /// Configuration.UserMessages.CompileSteps.Validating.Configuration.
                    /// </summary>
                    public static readonly Configuration.UserMessages.CompileSteps.Validating.Key Configuration = "Configuration";
                    
                    public static readonly Configuration.UserMessages.CompileSteps.Validating.AllKey AllKeys = new Configuration.UserMessages.CompileSteps.Validating.AllKey();
                    
                    public class Key : BaseKey {
                        
                        public Key(string key, BaseKey oldResxKey = null): 
                                base(key, oldResxKey) {
                        }
                        
                        public static implicit operator Key(string key) {
                            return new Key(key);
                        }
                    }
                    
                    public class StringKey : BaseStringKey {
                        
                        public StringKey(string key, string str = null): 
                                base(key, str) {
                        }
                        
                        public static implicit operator StringKey(string key) {
                            return new StringKey(key);
                        }
                    }
                    
                    public class AllKey : AllKeysBase {
                        
                        public AllKey(): 
                                base(false) {
                        }
                    }
                }
            
                public static class Saving {
                
                    /// <summary>
                    /// Resolves to
                    /// Configuration.UserMessages.CompileSteps.Saving.ConfigurationFile, or
                    /// Configuration_UserMessages_CompileSteps_Saving_ConfigurationFile in the
                    /// underscore form.
                    /// </summary>
                    public static readonly Configuration.UserMessages.CompileSteps.Saving.Key ConfigurationFile = "ConfigurationFile";
                    
                    public static readonly Configuration.UserMessages.CompileSteps.Saving.AllKey AllKeys = new Configuration.UserMessages.CompileSteps.Saving.AllKey();
                    
                    public class Key : BaseKey {
                        
                        public Key(string key, BaseKey oldResxKey = null): 
                                base(key, oldResxKey) {
                        }
                        
                        public static implicit operator Key(string key) {
                            return new Key(key);
                        }
                    }
                    
                    public class StringKey : BaseStringKey {
                        
                        public StringKey(string key, string str = null): 
                                base(key, str) {
                        }
                        
                        public static implicit operator StringKey(string key) {
                            return new StringKey(key);
                        }
                    }
                    
                    public class AllKey : AllKeysBase {
                        
                        public AllKey(): 
                                base(false) {
                        }
                    }
                }
                
                /// <summary>
                /// No field in this file uses CompileSteps.Key; converting a string to it gives
                /// paths of the form Configuration.UserMessages.CompileSteps.X.
                /// </summary>
                public class Key : BaseKey {
                    
                    public Key(string key, BaseKey oldResxKey = null): 
                            base(key, oldResxKey) {
                    }
                    
                    public static implicit operator Key(string key) {
                        return new Key(key);
                    }
                }
                
                public class StringKey : BaseStringKey {
                    
                    public StringKey(string key, string str = null): 
                            base(key, str) {
                    }
                    
                    public static implicit operator StringKey(string key) {
                        return new StringKey(key);
                    }
                }
                
                public class AllKey : AllKeysBase {
                    
                    public AllKey(): 
                            base(false) {
                    }
                }
            }
            
            public static class Errors {
                
                public static readonly Configuration.UserMessages.Errors.Key SubnetFull = "SubnetFull";
                
                /// <summary>
                /// Resolves to Configuration.UserMessages.Errors.InvalidChannel, or
                /// Configuration_UserMessages_Errors_InvalidChannel in the underscore form.
                /// </summary>
                public static readonly Configuration.UserMessages.Errors.Key InvalidChannel = "InvalidChannel";
                
                public static readonly Configuration.UserMessages.Errors.Key DuplicatedFrequencyLora = "DuplicatedFrequencyLora";
                
                public static readonly Configuration.UserMessages.Errors.Key DuplicatedDevAddrLora = "DuplicatedDevAddrLora";
                
                public static readonly Configuration.UserMessages.Errors.Key NonUniqueDataRate = "NonUniqueDataRate";
                
                public static readonly Configuration.UserMessages.Errors.Key NoLoRaFrequencyBase = "NoLoRaFrequencyBase";
                
                public static readonly Configuration.UserMessages.Errors.Key MixLoRaRegion = "MixLoRaRegion";
                
                public static readonly Configuration.UserMessages.Errors.Key InvalidPasswordWebServer = "InvalidPasswordWebServer";
                
                public static readonly Configuration.UserMessages.Errors.AllKey AllKeys = new Configuration.UserMessages.Errors.AllKey();
                
                /// <summary>
                /// File sits under Errors, so NotFound here resolves to
                /// Configuration.UserMessages.Errors.File.NotFound; a NotFound key made with
                /// Errors.Key would resolve to Configuration.UserMessages.Errors.NotFound instead.
                /// </summary>
                public static class File {
                
                    public static readonly Configuration.UserMessages.Errors.File.Key NotFound = "NotFound";
                    
                    /// <summary>
                    /// Resolves to Configuration.UserMessages.Errors.File.FileCorruptedCantBeSaved.
                    /// </summary>
                    public static readonly Configuration.UserMessages.Errors.File.Key FileCorruptedCantBeSaved = "FileCorruptedCantBeSaved";
                    
                    public static readonly Configuration.UserMessages.Errors.File.AllKey AllKeys = new Configuration.UserMessages.Errors.File.AllKey();
                    
                    public class Key : BaseKey {
                        
                        public Key(string key, BaseKey oldResxKey = null): 
                                base(key, oldResxKey) {
                        }
                        
                        public static implicit operator Key(string key) {
                            return new Key(key);
                        }
                    }
                    
                    public class StringKey : BaseStringKey {
                        
                        public StringKey(string key, string str = null): 
                                base(key, str) {
                        }
                        
                        public static implicit operator StringKey(string key) {
                            return new StringKey(key);
                        }
                    }
                    
                    public class AllKey : AllKeysBase {
                        
                        public AllKey(): 
                                base(false) {
                        }
                    }
                }
                
                /// <summary>
                /// Errors' own Key class, used by the Errors fields above although it is declared
                /// after them; File.Key is a separate type and does not serve those fields.
                /// </summary>
                public class Key : BaseKey {
                    
                    public Key(string key, BaseKey oldResxKey = null): 
                            base(key, oldResxKey) {
                    }
                    
                    public static implicit operator Key(string key) {
                        return new Key(key);
                    }
                }
                
                public class StringKey : BaseStringKey {
                    
                    public StringKey(string key, string str = null): 
                            base(key, str) {
                    }
                    
                    public static implicit operator StringKey(string key) {
                        return new StringKey(key);
                    }
                }
                
                public class AllKey : AllKeysBase {
                    
                    public AllKey(): 
                            base(false) {
                    }
                }
            }
            
            public static class Infos {
                
                /// <summary>
                /// Resolves to Configuration.UserMessages.Infos.ProjectFileNotFound; Infos has no
                /// nested level, so each of its paths has three segments before the key.
                /// </summary>
                public static readonly Configuration.UserMessages.Infos.Key ProjectFileNotFound = "ProjectFileNotFound";
                
                public static readonly Configuration.UserMessages.Infos.Key NoMoreAvailableSubmasters = "NoMoreAvailableSubmasters";
                
                public static readonly Configuration.UserMessages.Infos.Key CompileLoRa = "CompileLoRa";
                
                public static readonly Configuration.UserMessages.Infos.AllKey AllKeys = new Configuration.UserMessages.Infos.AllKey();
                
                public class Key : BaseKey {
                    
                    public Key(string key, BaseKey oldResxKey = null): 
                            base(key, oldResxKey) {
                    }
                    
                    public static implicit operator Key(string key) {
                        return new Key(key);
                    }
                }
                
                public class StringKey : BaseStringKey {
                    
                    public StringKey(string key, string str = null): 
                            base(key, str) {
                    }
                    
                    public static implicit operator StringKey(string key) {
                        return new StringKey(key);
                    }
                }
                
                public class AllKey : AllKeysBase {
                    
                    public AllKey(): 
                            base(false) {
                    }
                }
            }
            
            public static class Questions {
                
                /// <summary>
                /// Resolves to Configuration.UserMessages.Questions.SaveProjectChanges.
                /// </summary>
                public static readonly Configuration.UserMessages.Questions.Key SaveProjectChanges = "SaveProjectChanges";
                
                public static readonly Configuration.UserMessages.Questions.Key NoMasterGeneratorAddOne = "NoMasterGeneratorAddOne";
                
                public static readonly Configuration.UserMessages.Questions.Key ResetActionCantBeStopped = "ResetActionCantBeStopped";
                
                public static readonly Configuration.UserMessages.Questions.AllKey AllKeys = new Configuration.UserMessages.Questions.AllKey();
                
                public class Key : BaseKey {
                    
                    public Key(string key, BaseKey oldResxKey = null): 
                            base(key, oldResxKey) {
                    }
                    
                    public static implicit operator Key(string key) {
                        return new Key(key);
                    }
                }
                
                public class StringKey : BaseStringKey {
                    
                    public StringKey(string key, string str = null): 
                            base(key, str) {
                    }
                    
                    public static implicit operator StringKey(string key) {
                        return new StringKey(key);
                    }
                }
                
                public class AllKey : AllKeysBase {
                    
                    public AllKey(): 
                            base(false) {
                    }
                }
            }
            
            public static class Warnings {
                
                public static readonly Configuration.UserMessages.Warnings.Key SinAddedIsAlreadyPresent = "SinAddedIsAlreadyPresent";
                
                public static readonly Configuration.UserMessages.Warnings.Key ChangeWillAffectOtherFunctions = "ChangeWillAffectOtherFunctions";
                
                /// <summary>
                /// The literal is kept whole, giving
                /// Configuration.UserMessages.Warnings.ResetActionShouldNotBeStoppedDoYouWantProcede
                /// with its spelling as written.
                /// </summary>
                public static readonly Configuration.UserMessages.Warnings.Key ResetActionShouldNotBeStoppedDoYouWantProcede = "ResetActionShouldNotBeStoppedDoYouWantProcede";
                
                public static readonly Configuration.UserMessages.Warnings.AllKey AllKeys = new Configuration.UserMessages.Warnings.AllKey();
                
                public static class Signal {
                
                    public static readonly Configuration.UserMessages.Warnings.Signal.Key MaxNumberReached = "MaxNumberReached";
                    
                    /// <summary>
                    /// The literal is used exactly as written as the last segment, so any edit to
                    /// it changes the path
                    /// Configuration.UserMessages.Warnings.Signal.NoSignalAvaliable.
                    /// </summary>
                    public static readonly Configuration.UserMessages.Warnings.Signal.Key NoSignalAvaliable = "NoSignalAvaliable";
                    
                    public static readonly Configuration.UserMessages.Warnings.Signal.AllKey AllKeys = new Configuration.UserMessages.Warnings.Signal.AllKey();
                    
                    /// <summary>
                    /// Signal.Key yields the prefix Configuration.UserMessages.Warnings.Signal,
                    /// four segments deep.
                    /// </summary>
                    public class Key : BaseKey {
                        
                        public Key(string key, BaseKey oldResxKey = null): 
                                base(key, oldResxKey) {
                        }
                        
                        public static implicit operator Key(string key) {
                            return new Key(key);
                        }
                    }
                    
                    public class StringKey : BaseStringKey {
                        
                        public StringKey(string key, string str = null): 
                                base(key, str) {
                        }
                        
                        public static implicit operator StringKey(string key) {
                            return new StringKey(key);
                        }
                    }
                    
                    public class AllKey : AllKeysBase {
                        
                        public AllKey(): 
                                base(false) {
                        }
                    }
                }
                
                public class Key : BaseKey {
                    
                    public Key(string key, BaseKey oldResxKey = null): 
                            base(key, oldResxKey) {
                    }
                    
                    public static implicit operator Key(string key) {
                        return new Key(key);
                    }
                }
                
                public class StringKey : BaseStringKey {
                    
                    public StringKey(string key, string str = null): 
                            base(key, str) {
                    }
                    
                    public static implicit operator StringKey(string key) {
                        return new StringKey(key);
                    }
                }
                
                public class AllKey : AllKeysBase {
                    
                    public AllKey(): 
                            base(false) {
                    }
                }
            }
            
            /// <summary>
            /// The UserMessages-level Key; converting a string to it gives
            /// Configuration.UserMessages.X.
            /// </summary>
            public class Key : BaseKey {
                
                public Key(string key, BaseKey oldResxKey = null): 
                        base(key, oldResxKey) {
                }
                
                public static implicit operator Key(string key) {
                    return new Key(key);
                }
            }
            
            public class StringKey : BaseStringKey {
                
                public StringKey(string key, string str = null): 
                        base(key, str) {
                }
                
                public static implicit operator StringKey(string key) {
                    return new StringKey(key);
                }
            }
            
            public class AllKey : AllKeysBase {
                
                public AllKey(): 
                        base(false) {
                }
            }
        }
        
        public static class Actions {
            
            /// <summary>
            /// Actions keys resolve to Configuration.Actions.X, here Configuration.Actions.Open.
            /// </summary>
            public static readonly Configuration.Actions.Key Open = "Open";
            
            public static readonly Configuration.Actions.Key Save = "Save";
            
            public static readonly Configuration.Actions.Key SaveAs = "SaveAs";
            
            public static readonly Configuration.Actions.Key New = "New";
            
            public static readonly Configuration.Actions.Key Reset = "Reset";
            
            public static readonly Configuration.Actions.Key Compile = "Compile";
            
            public static readonly Configuration.Actions.Key CompileDuplicateId = "CompileDuplicateId";
            
            /// <summary>
            /// In the underscore form this becomes Configuration_Actions_SendToController.
            /// </summary>
            public static readonly Configuration.Actions.Key SendToController = "SendToController";
            
            public static readonly Configuration.Actions.Key ReadFromController = "ReadFromController";
            
            public static readonly Configuration.Actions.Key ImportSccFile = "ImportSccFile";
            
            public static readonly Configuration.Actions.Key ImportSxWebFile = "ImportSxWebFile";
            
            public static readonly Configuration.Actions.Key SendToCarparkServer = "SendToCarparkServer";
            
            public static readonly Configuration.Actions.AllKey AllKeys = new Configuration.Actions.AllKey();
            
            public class Key : BaseKey {
                
                public Key(string key, BaseKey oldResxKey = null): 
                        base(key, oldResxKey) {
                }
                
                public static implicit operator Key(string key) {
                    return new Key(key);
                }
            }
            
            public class StringKey : BaseStringKey {
                
                public StringKey(string key, string str = null): 
                        base(key, str) {
                }
                
                public static implicit operator StringKey(string key) {
                    return new StringKey(key);
                }
            }
            
            public class AllKey : AllKeysBase {
                
                public AllKey(): 
                        base(false) {
                }
            }
        }
        
        /// <summary>
        /// The Key type behind the top-level fields such as ProjectName; with the namespace dropped
        /// its type name is Configuration+Key, and cutting the trailing +Key leaves just
        /// Configuration as the prefix.
        /// </summary>
        public class Key : BaseKey {
            
            public Key(string key, BaseKey oldResxKey = null): 
                    base(key, oldResxKey) {
            }
            
            public static implicit operator Key(string key) {
                return new Key(key);
            }
        }
        
        /// <summary>
        /// StringKey for the top level, built like the StringKey classes at every nested level.
        /// </summary>
        public class StringKey : BaseStringKey {
            
            public StringKey(string key, string str = null): 
                    base(key, str) {
            }
            
            public static implicit operator StringKey(string key) {
                return new StringKey(key);
            }
        }
        
        /// <summary>
        /// Instantiated by the AllKeys field near the top of Configuration.
        /// </summary>
        public class AllKey : AllKeysBase {
            
            public AllKey(): 
                    base(false) {
            }
        }
        
        /// <summary>
        /// Deserialization declares no Key, StringKey, AllKey or AllKeys of its own, so in this
        /// file all of its keys come from DriverDctVersioning.
        /// </summary>
        public static class Deserialization {
            
            public static class DriverDctVersioning {
                
                /// <summary>
                /// Resolves to
                /// Configuration.Deserialization.DriverDctVersioning.SignalNoLongerAvailable; the
                /// path skips UserMessages because Deserialization hangs directly under
                /// Configuration.
                /// </summary>
                public static readonly Configuration.Deserialization.DriverDctVersioning.Key SignalNoLongerAvailable = "SignalNoLongerAvailable";
                
                public static readonly Configuration.Deserialization.DriverDctVersioning.Key ModuleNoLongerAvailable = "ModuleNoLongerAvailable";
                
                public static readonly Configuration.Deserialization.DriverDctVersioning.Key GroupNoLongerAvailable = "GroupNoLongerAvailable";
                
                public static readonly Configuration.Deserialization.DriverDctVersioning.Key NewVersionDriver = "NewVersionDriver";
                
                public static readonly Configuration.Deserialization.DriverDctVersioning.AllKey AllKeys = new Configuration.Deserialization.DriverDctVersioning.AllKey();
                
                /// <summary>
                /// Its type name Configuration+Deserialization+DriverDctVersioning+Key becomes the
                /// prefix Configuration.Deserialization.DriverDctVersioning.
                /// </summary>
                public class Key : BaseKey {
                    
                    public Key(string key, BaseKey oldResxKey = null): 
                            base(key, oldResxKey) {
                    }
                    
                    public static implicit operator Key(string key) {
                        return new Key(key);
                    }
                }
                
                public class StringKey : BaseStringKey {
                    
                    public StringKey(string key, string str = null): 
                            base(key, str) {
                    }
                    
                    public static implicit operator StringKey(string key) {
                        return new StringKey(key);
                    }
                }
                
                /// <summary>
                /// Built by the AllKeys field above, after the four key fields of this class are
                /// set.
                /// </summary>
                public class AllKey : AllKeysBase {
                    
                    public AllKey(): 
                            base(false) {
                    }
                }
            }
        }
    }
}
