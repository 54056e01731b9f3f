/*
 * Declares localization keys as a tree of nested static classes, so a key is reached by a path
 * such as Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromCtrl.SendStop. Most nested classes
 * declare their own trio of types: a Key derived from BaseKey, a StringKey derived from
 * BaseStringKey (both can be built from a plain string through an implicit conversion) and an
 * AllKey derived from AllKeysBase. Constants are written as string literals, which the conversion
 * turns into Key instances with no old resx key. Each class that holds constants also has one
 * AllKeys field of its own AllKey type, declared after those constants.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        
        public static partial class Carpark
        {
        
            public static partial class ManagerWindow
            {
        
                public static partial class UserMessages
                {
        
                    /// <summary>
                    /// One AllKey for the UserMessages level, built when UserMessages is
                    /// initialized. UserMessages has no constants of its own here. Warnings is a
                    /// nested class and has its own type initialization, so using Warnings.AllKeys
                    /// does not need this initializer to run.
                    /// </summary>
                    public static readonly UserMessages.AllKey AllKeys = new UserMessages.AllKey();
        
                    public static partial class Warnings
                    {
        
                        /// <summary>
                        /// Assigning the literal goes through Warnings.Key's implicit operator, so
                        /// this equals new Warnings.Key("TimeoutConfigIpKeyAndMac") with oldResxKey
                        /// null. Only the literal, not the field name, reaches the constructor, so
                        /// renaming the field leaves the key string unchanged.
                        /// </summary>
                        public static readonly Warnings.Key TimeoutConfigIpKeyAndMac = "TimeoutConfigIpKeyAndMac";
        
                        /// <summary>
                        /// Key type scoped to Warnings. It derives from BaseKey, not from
                        /// UserMessages.Key or ManagerWindow.Key, and no conversion between these
                        /// types is declared. A Warnings.Key is therefore only accepted where
                        /// Warnings.Key or BaseKey is expected.
                        /// </summary>
                        public class Key : BaseKey
                        {
        
                            /// <summary>
                            /// Passes both arguments to BaseKey unchanged. oldResxKey defaults to
                            /// null, and every string-literal constant in this file ends up with
                            /// null because the implicit operator passes only the key.
                            /// </summary>
                            public Key( string key, BaseKey oldResxKey = null ) : base( key, oldResxKey )
                            {
                            }
        
                            /// <summary>
                            /// Lets a string literal stand where a Warnings.Key is expected, as in
                            /// the field above. It always builds a new instance, so converting the
                            /// same text twice gives two separate objects.
                            /// </summary>
                            public static implicit operator Key( string key )
                            {
                                return new Key( key );
                            }
                        }
        
                        /// <summary>
                        /// String-key variant for Warnings, built on BaseStringKey instead of
                        /// BaseKey; it carries an optional second string next to the key.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
        
                            /// <summary>
                            /// str defaults to null and is passed to BaseStringKey as is, together
                            /// with key.
                            /// </summary>
                            public StringKey( string key, string str = null ) : base( key, str )
                            {
                            }
        
                            /// <summary>
                            /// Converting from a string supplies only the key, so str stays null;
                            /// to set str, call the constructor directly.
                            /// </summary>
                            public static implicit operator StringKey( string key )
                            {
                                return new StringKey( key );
                            }
                        }
        
                        /// <summary>
                        /// Static field initializers run in textual order, and this field comes
                        /// after TimeoutConfigIpKeyAndMac, so that constant is already assigned
                        /// when this AllKey is constructed. Moving this line above the constants
                        /// would reverse that order.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
        
                        public class AllKey : AllKeysBase
                        {
        
                            /// <summary>
                            /// Passes false to AllKeysBase, as every AllKey constructor in this
                            /// file does; the body adds nothing.
                            /// </summary>
                            public AllKey() : base( false )
                            {
                            }
                        }
                    }
        
                    /// <summary>
                    /// Key type for the UserMessages level itself. Inside Warnings an unqualified
                    /// Key means the inner Warnings.Key, because the nearest enclosing declaration
                    /// wins when the same name repeats down the tree.
                    /// </summary>
                    public class Key : BaseKey
                    {
        
                        public Key( string key, BaseKey oldResxKey = null ) : base( key, oldResxKey )
                        {
                        }
        
                        public static implicit operator Key( string key )
                        {
                            return new Key( key );
                        }
                    }
        
                    /// <summary>
                    /// Same shape as the Warnings StringKey but a separate type, bound to the
                    /// UserMessages level.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
        
                        public StringKey( string key, string str = null ) : base( key, str )
                        {
                        }
        
                        public static implicit operator StringKey( string key )
                        {
                            return new StringKey( key );
                        }
                    }
        
                    /// <summary>
                    /// Type of UserMessages.AllKeys; its constructor body is empty, so any set-up
                    /// happens in AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
        
                        public AllKey() : base( false )
                        {
                        }
                    }
                }
        
                public static partial class Actions
                {
        
                    /// <summary>
                    /// Built from the literal "Open" through Actions.Key's operator. The type comes
                    /// from the field declaration, not from the string, so the same text declared
                    /// under another class would produce that class's Key type instead.
                    /// </summary>
                    public static readonly Actions.Key Open = "Open";
        
                    /// <summary>
                    /// Like Open, this is assigned before AllKeys below, following declaration
                    /// order.
                    /// </summary>
                    public static readonly Actions.Key UpdateEthAddresses = "UpdateEthAddresses";
        
                    /// <summary>
                    /// Comes after Open and UpdateEthAddresses, so both are set when this AllKey is
                    /// built. This instance belongs to Actions and is separate from
                    /// Configuration.AllKeys.
                    /// </summary>
                    public static readonly Actions.AllKey AllKeys = new Actions.AllKey();
        
                    public static partial class Configuration
                    {
        
                        /// <summary>
                        /// Typed Configuration.Key, not Actions.Key, even though Configuration sits
                        /// inside Actions. The explicit Configuration prefix names the same type an
                        /// unqualified Key would resolve to here.
                        /// </summary>
                        public static readonly Configuration.Key Add = "Add";
        
                        /// <summary>
                        /// Converted like Add; the two fields hold separate Key objects built from
                        /// different literals.
                        /// </summary>
                        public static readonly Configuration.Key Remove = "Remove";
        
                        /// <summary>
                        /// Same constructor and conversion as the other Key types. Configuration's
                        /// static fields are initialized apart from those of Actions, because a
                        /// nested class has its own type initialization.
                        /// </summary>
                        public class Key : BaseKey
                        {
        
                            public Key( string key, BaseKey oldResxKey = null ) : base( key, oldResxKey )
                            {
                            }
        
                            public static implicit operator Key( string key )
                            {
                                return new Key( key );
                            }
                        }
        
                        public class StringKey : BaseStringKey
                        {
        
                            public StringKey( string key, string str = null ) : base( key, str )
                            {
                            }
        
                            public static implicit operator StringKey( string key )
                            {
                                return new StringKey( key );
                            }
                        }
        
                        /// <summary>
                        /// Follows Add and Remove, keeping the rule that constants come before
                        /// AllKeys.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
        
                        public class AllKey : AllKeysBase
                        {
        
                            public AllKey() : base( false )
                            {
                            }
                        }
                    }
        
                    /// <summary>
                    /// Actions-level Key, the type of Open and UpdateEthAddresses; Configuration's
                    /// constants use the inner Configuration.Key instead.
                    /// </summary>
                    public class Key : BaseKey
                    {
        
                        public Key( string key, BaseKey oldResxKey = null ) : base( key, oldResxKey )
                        {
                        }
        
                        public static implicit operator Key( string key )
                        {
                            return new Key( key );
                        }
                    }
        
                    /// <summary>
                    /// StringKey for Actions; from a string it is built with str left null, and the
                    /// constructor takes str directly.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
        
                        public StringKey( string key, string str = null ) : base( key, str )
                        {
                        }
        
                        public static implicit operator StringKey( string key )
                        {
                            return new StringKey( key );
                        }
                    }
        
                    public class AllKey : AllKeysBase
                    {
        
                        public AllKey() : base( false )
                        {
                        }
                    }
                }
        
                /// <summary>
                /// Outermost Key type in this file. The classes nested below ManagerWindow declare
                /// their own Key, so inside them this type must be written as ManagerWindow.Key.
                /// </summary>
                public class Key : BaseKey
                {
        
                    public Key( string key, BaseKey oldResxKey = null ) : base( key, oldResxKey )
                    {
                    }
        
                    public static implicit operator Key( string key )
                    {
                        return new Key( key );
                    }
                }
        
                public class StringKey : BaseStringKey
                {
        
                    public StringKey( string key, string str = null ) : base( key, str )
                    {
                    }
        
                    public static implicit operator StringKey( string key )
                    {
                        return new StringKey( key );
                    }
                }
        
                /// <summary>
                /// AllKey for the ManagerWindow level, constructed with false like the others.
                /// </summary>
                public class AllKey : AllKeysBase
                {
        
                    public AllKey() : base( false )
                    {
                    }
                }
            }
        }
        
        public static partial class Dali
        {
        
            public static partial class Type8SetupWindow
            {
        
                /// <summary>
                /// Title key placed directly on Type8SetupWindow, ahead of its AllKeys field, so it
                /// is assigned first during that class's initialization.
                /// </summary>
                public static readonly Type8SetupWindow.Key WindowTitle = "WindowTitle";
        
                /// <summary>
                /// The Type8SetupWindow-level AllKeys, separate from the AllKeys instances of
                /// Panels and LiveLog nested below.
                /// </summary>
                public static readonly Type8SetupWindow.AllKey AllKeys = new Type8SetupWindow.AllKey();
        
                public static partial class Panels
                {
        
                    /// <summary>
                    /// Panels holds no constants of its own, only this AllKeys field and the nested
                    /// LiveLog class.
                    /// </summary>
                    public static readonly Panels.AllKey AllKeys = new Panels.AllKey();
        
                    public static partial class LiveLog
                    {
        
                        /// <summary>
                        /// LiveLog has no constants directly; they live in its nested FromCtrl,
                        /// FromTool and StatusString classes, and each of those has its own
                        /// AllKeys.
                        /// </summary>
                        public static readonly LiveLog.AllKey AllKeys = new LiveLog.AllKey();
        
                        /// <summary>
                        /// LiveLog-level Key; the nested classes below declare their own Key types,
                        /// which hide this one inside them.
                        /// </summary>
                        public class Key : BaseKey
                        {
        
                            public Key( string key, BaseKey oldResxKey = null ) : base( key, oldResxKey )
                            {
                            }
        
                            public static implicit operator Key( string key )
                            {
                                return new Key( key );
                            }
                        }
        
                        public class StringKey : BaseStringKey
                        {
        
                            public StringKey( string key, string str = null ) : base( key, str )
                            {
                            }
        
                            public static implicit operator StringKey( string key )
                            {
                                return new StringKey( key );
                            }
                        }
        
                        public class AllKey : AllKeysBase
                        {
        
                            public AllKey() : base( false )
                            {
                            }
                        }
        
                        public static partial class FromCtrl
                        {
        
                            /// <summary>
                            /// In FromCtrl each literal repeats its field name exactly, spelling
                            /// included, for example "SendStop". Keep the field and the literal in
                            /// step, because only the literal reaches the Key constructor.
                            /// </summary>
                            public static readonly FromCtrl.Key SendStop = "SendStop";
        
                            public static readonly FromCtrl.Key SendStopAck = "SendStopAck";
        
                            public static readonly FromCtrl.Key ErroOnSendStopAck = "ErroOnSendStopAck";
        
                            public static readonly FromCtrl.Key SendDiscoveryCommand = "SendDiscoveryCommand";
        
                            public static readonly FromCtrl.Key SendNewDiscoveryCommand = "SendNewDiscoveryCommand";
        
                            public static readonly FromCtrl.Key SentDiscoveryCommandAck = "SentDiscoveryCommandAck";
        
                            public static readonly FromCtrl.Key ErronOnSendDiscoveryCommandNoAck = "ErronOnSendDiscoveryCommandNoAck";
        
                            public static readonly FromCtrl.Key DiscoveryCompleted = "DiscoveryCompleted";
        
                            public static readonly FromCtrl.Key DiscoveryStatus = "DiscoveryStatus";
        
                            public static readonly FromCtrl.Key Tab3record = "Tab3record";
        
                            public static readonly FromCtrl.Key QuerySaFromSIN = "QuerySaFromSIN";
        
                            public static readonly FromCtrl.Key ValidSaFound = "ValidSaFound";
        
                            public static readonly FromCtrl.Key ErrorOnQuerySaFromSin = "ErrorOnQuerySaFromSin";
        
                            public static readonly FromCtrl.Key SetTemporarySA = "SetTemporarySA";
        
                            public static readonly FromCtrl.Key SaTemporaryProgrammed = "SaTemporaryProgrammed";
        
                            public static readonly FromCtrl.Key ErrorOnSetSaFromSin = "ErrorOnSetSaFromSin";
        
                            public static readonly FromCtrl.Key SendWriteGroups = "SendWriteGroups";
        
                            public static readonly FromCtrl.Key WriteGroupAckOk = "WriteGroupAckOk";
        
                            public static readonly FromCtrl.Key WriteGroupsCompleted = "WriteGroupsCompleted";
        
                            /// <summary>
                            /// AckOk, AckNotOk and AckUnexpected are three distinct keys, and each
                            /// conversion creates its own Key object.
                            /// </summary>
                            public static readonly FromCtrl.Key AckOk = "AckOk";
        
                            public static readonly FromCtrl.Key AckNotOk = "AckNotOk";
        
                            public static readonly FromCtrl.Key AckUnexpected = "AckUnexpected";
        
                            public static readonly FromCtrl.Key SendSetLevel = "SendSetLevel";
        
                            public static readonly FromCtrl.Key SendSetColour = "SendSetColour";
        
                            public static readonly FromCtrl.Key SendSetFlash = "SendSetFlash";
        
                            public static readonly FromCtrl.Key SendLevelOk = "SendLevelOk";
        
                            public static readonly FromCtrl.Key SendLevelNotOk = "SendLevelNotOk";
        
                            public static readonly FromCtrl.Key ErronOnSendLevel = "ErronOnSendLevel";
        
                            public static readonly FromCtrl.Key SendColourOk = "SendColourOk";
        
                            public static readonly FromCtrl.Key ErronOnSendColour = "ErronOnSendColour";
        
                            public static readonly FromCtrl.Key SendReadData = "SendReadData";
        
                            public static readonly FromCtrl.Key SendRestoreFactorySettings = "SendRestoreFactorySettings";
        
                            public static readonly FromCtrl.Key SendWriteData = "SendWriteData";
        
                            public static readonly FromCtrl.Key SendSetSa = "SendSetSa";
        
                            public static readonly FromCtrl.Key TaskStatus = "TaskStatus";
        
                            /// <summary>
                            /// SubnetNotValid, SinNotValid and IndexNotValid are separate keys with
                            /// literals that match their names.
                            /// </summary>
                            public static readonly FromCtrl.Key SubnetNotValid = "SubnetNotValid";
        
                            public static readonly FromCtrl.Key SinNotValid = "SinNotValid";
        
                            public static readonly FromCtrl.Key IndexNotValid = "IndexNotValid";
        
                            public static readonly FromCtrl.Key SmartDuplineFrameNotAccepted = "SmartDuplineFrameNotAccepted";
        
                            public static readonly FromCtrl.Key NotSupportedCommand = "NotSupportedCommand";
        
                            public static readonly FromCtrl.Key InvalidCommand = "InvalidCommand";
        
                            public static readonly FromCtrl.Key SendResetRecordsIntoMaster = "SendResetRecordsIntoMaster";
        
                            public static readonly FromCtrl.Key ResetAllRecordsAckReceived = "ResetAllRecordsAckReceived";
        
                            public static readonly FromCtrl.Key ResetAllRecordsDone = "ResetAllRecordsDone";
        
                            public static readonly FromCtrl.Key ErronOnResetAllRecordsAck = "ErronOnResetAllRecordsAck";
        
                            public static readonly FromCtrl.Key AllRecordsCopied = "AllRecordsCopied";
        
                            public static readonly FromCtrl.Key Tab3recordCopied = "Tab3recordCopied";
        
                            public static readonly FromCtrl.Key ErronCopyRecordsAck = "ErronCopyRecordsAck";
        
                            public static readonly FromCtrl.Key WriteRecordDone = "WriteRecordDone";
        
                            public static readonly FromCtrl.Key WriteAckOk = "WriteAckOk";
        
                            public static readonly FromCtrl.Key QueryStatus = "QueryStatus";
        
                            /// <summary>
                            /// Comes after all 51 FromCtrl constants, so every one of them is
                            /// assigned when this AllKey is constructed.
                            /// </summary>
                            public static readonly FromCtrl.AllKey AllKeys = new FromCtrl.AllKey();
        
                            /// <summary>
                            /// FromCtrl's Key, the type of every constant above; built only through
                            /// this constructor or the string conversion below.
                            /// </summary>
                            public class Key : BaseKey
                            {
        
                                public Key( string key, BaseKey oldResxKey = null ) : base( key, oldResxKey )
                                {
                                }
        
                                public static implicit operator Key( string key )
                                {
                                    return new Key( key );
                                }
                            }
        
                            public class StringKey : BaseStringKey
                            {
        
                                public StringKey( string key, string str = null ) : base( key, str )
                                {
                                }
        
                                public static implicit operator StringKey( string key )
                                {
                                    return new StringKey( key );
                                }
                            }
        
                            public class AllKey : AllKeysBase
                            {
        
                                public AllKey() : base( false )
                                {
                                }
                            }
                        }
        
                        public static partial class FromTool
                        {
        
                            /// <summary>
                            /// FromTool keys follow the same pattern as FromCtrl, but they are
                            /// typed FromTool.Key, so they do not mix with FromCtrl keys at compile
                            /// time.
                            /// </summary>
                            public static readonly FromTool.Key NewCommandTitle = "NewCommandTitle";
        
                            public static readonly FromTool.Key SetModuleNetSettingsCommand = "SetModuleNetSettingsCommand";
        
                            public static readonly FromTool.Key StopDiscoveryCommand = "StopDiscoveryCommand";
        
                            public static readonly FromTool.Key StartNewDiscoveryCommand = "StartNewDiscoveryCommand";
        
                            public static readonly FromTool.Key StartDiscoveryCommand = "StartDiscoveryCommand";
        
                            public static readonly FromTool.Key UpdateParametersCommand = "UpdateParametersCommand";
        
                            public static readonly FromTool.Key WriteGroupsCommand = "WriteGroupsCommand";
        
                            public static readonly FromTool.Key SetModuleParametersCommand = "SetModuleParametersCommand";
        
                            public static readonly FromTool.Key IdentifyFlashONRowCommand = "IdentifyFlashONRowCommand";
        
                            public static readonly FromTool.Key IdentifyFlashOFFRowCommand = "IdentifyFlashOFFRowCommand";
        
                            public static readonly FromTool.Key IdentifyValueRowCommand = "IdentifyValueRowCommand";
        
                            public static readonly FromTool.Key IdentifyColourValueRowCommand = "IdentifyColourValueRowCommand";
        
                            public static readonly FromTool.Key ReadDataRowCommand = "ReadDataRowCommand";
        
                            public static readonly FromTool.Key RestoreFactoryRowCommand = "RestoreFactoryRowCommand";
        
                            public static readonly FromTool.Key ResetAllRecordsCommand = "ResetAllRecordsCommand";
        
                            public static readonly FromTool.Key SetSaAddressRowCommand = "SetSaAddressRowCommand";
        
                            public static readonly FromTool.Key WriteDataRowCommand = "WriteDataRowCommand";
        
                            public static readonly FromTool.Key CopyDataRowCommand = "CopyDataRowCommand";
        
                            public static readonly FromTool.Key UnknownCommand = "UnknownCommand";
        
                            /// <summary>
                            /// Follows all 19 FromTool constants in declaration order, so they are
                            /// assigned before this AllKey is built.
                            /// </summary>
                            public static readonly FromTool.AllKey AllKeys = new FromTool.AllKey();
        
                            public class Key : BaseKey
                            {
        
                                public Key( string key, BaseKey oldResxKey = null ) : base( key, oldResxKey )
                                {
                                }
        
                                public static implicit operator Key( string key )
                                {
                                    return new Key( key );
                                }
                            }
        
                            public class StringKey : BaseStringKey
                            {
        
                                public StringKey( string key, string str = null ) : base( key, str )
                                {
                                }
        
                                public static implicit operator StringKey( string key )
                                {
                                    return new StringKey( key );
                                }
                            }
        
                            public class AllKey : AllKeysBase
                            {
        
                                public AllKey() : base( false )
                                {
                                }
                            }
                        }
        
                        public static partial class StatusString
                        {
        
                            /// <summary>
                            /// Title here is a StatusString.Key and a different type from
                            /// Type8SetupWindow.WindowTitle, even though both are titles.
                            /// </summary>
                            public static readonly StatusString.Key Title = "Title";
        
                            public static readonly StatusString.Key DiscoveredItems = "DiscoveredItems";
        
                            public static readonly StatusString.Key FullUpdatedItems = "FullUpdatedItems";
        
                            public static readonly StatusString.Key NotifiedItems = "NotifiedItems";
        
                            public static readonly StatusString.Key WaitingStatus = "WaitingStatus";
        
                            /// <summary>
                            /// All five StatusString constants come before this field, so they are
                            /// set before the AllKey is created.
                            /// </summary>
                            public static readonly StatusString.AllKey AllKeys = new StatusString.AllKey();
        
                            public class Key : BaseKey
                            {
        
                                public Key( string key, BaseKey oldResxKey = null ) : base( key, oldResxKey )
                                {
                                }
        
                                public static implicit operator Key( string key )
                                {
                                    return new Key( key );
                                }
                            }
        
                            public class StringKey : BaseStringKey
                            {
        
                                public StringKey( string key, string str = null ) : base( key, str )
                                {
                                }
        
                                public static implicit operator StringKey( string key )
                                {
                                    return new StringKey( key );
                                }
                            }
        
                            public class AllKey : AllKeysBase
                            {
        
                                /// <summary>
                                /// Last AllKey in the file; like the others, its empty body leaves
                                /// construction to AllKeysBase with the argument false.
                                /// </summary>
                                public AllKey() : base( false )
                                {
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
