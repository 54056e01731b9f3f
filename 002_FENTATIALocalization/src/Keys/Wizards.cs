/*
 * Defines a tree of static classes whose static readonly fields are localization key objects, each
 * built from a string that equals the field's own simple name, produced by nameof or, in three
 * places, by a string literal. Many group classes nest their own Key, StringKey and AllKey types,
 * and a field's declared Key type resolves by C# name lookup to the nearest enclosing class that
 * defines one, so keys of different groups cannot be assigned to each other even when their
 * strings match. Most groups also build one AllKey instance, declared after their key fields so
 * that C#'s top-to-bottom static initialization has already assigned those fields. Each nested
 * static class has its own type initializer, so reading a field in one group does not build the
 * keys of its parent or child groups.
 */
namespace FENTATIA.Localization.Keys
{

    /// <summary>
    /// Root group for wizard keys; its three direct fields use Wizards.Key, declared near the end
    /// of the class, and every other key sits in a nested group with its own types.
    /// </summary>
    public static class Wizards
    {
        /// <summary>
        /// Key resolves to Wizards.Key because Wizards declares one; the assignment runs that
        /// class's implicit string operator, which hands BaseKey the text WindowTitle and leaves
        /// oldResxKey null.
        /// </summary>
        public static readonly Key WindowTitle = nameof(WindowTitle);
        /// <summary>
        /// nameof is evaluated at compile time, so renaming this field also renames the key text
        /// BaseKey receives, and any resource entry keyed by the old text would no longer match.
        /// </summary>
        public static readonly Key PagesMenuTitle = nameof(PagesMenuTitle);
        /// <summary>
        /// Last of the three Wizards-level keys, so all of them are assigned before the AllKeys
        /// initializer below runs.
        /// </summary>
        public static readonly Key AdvancedSteps = nameof(AdvancedSteps);

        /// <summary>
        /// C# runs static field initializers in textual order, so placing this above the key fields
        /// would run the AllKey constructor while those fields are still null. This instance
        /// belongs to the Wizards level only; nested groups such as Function keep their own
        /// AllKeys.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        /// <summary>
        /// Groups the keys of the function wizards and holds no key fields of its own. Within this
        /// file the only field typed as Function.Key is AstronomicalClock.Pages.LuxSensors, which
        /// reaches it by name lookup because neither AstronomicalClock nor its Pages class declares
        /// a Key.
        /// </summary>
        public static class Function
        {
            /// <summary>
            /// Function has no key fields ahead of this one, so this AllKey is built whenever
            /// Function's type initializer runs, with nothing at this level assigned before it.
            /// </summary>
            public static readonly Function.AllKey AllKeys = new Function.AllKey();

            /// <summary>
            /// Keys for the add-function wizard. Its only key, WizardTitle, carries the same text
            /// as EditFunction.WizardTitle, and only the two distinct Key classes keep them apart
            /// at compile time.
            /// </summary>
            public static class AddFunction
            {
                /// <summary>
                /// Spelled out as Function.AddFunction.Key, although plain Key would resolve to the
                /// same nested class from here; the string operator of that class turns the text
                /// WizardTitle into the key.
                /// </summary>
                public static readonly Function.AddFunction.Key WizardTitle = nameof(WizardTitle);

                /// <summary>
                /// Comes after WizardTitle, so that field is set by the time the AllKey constructor
                /// runs.
                /// </summary>
                public static readonly Function.AddFunction.AllKey AllKeys = new Function.AddFunction.AllKey();

                /// <summary>
                /// Key type for AddFunction; it adds only a forwarding constructor and a conversion
                /// from string to BaseKey, so how a key is looked up or compared is decided in
                /// BaseKey.
                /// </summary>
                public class Key : BaseKey
                {
                    /// <summary>
                    /// Forwards both arguments unchanged to BaseKey. oldResxKey defaults to null,
                    /// and no field in this file passes a second argument, so every key here
                    /// reaches BaseKey with a null oldResxKey.
                    /// </summary>
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    /// <summary>
                    /// Lets each field be written as an assignment from a string; the compiler
                    /// picks this operator because it is declared on the target type, and it calls
                    /// the constructor with the key text only.
                    /// </summary>
                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for AddFunction; it forwards a key and an optional str to
                /// BaseStringKey without storing anything itself.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    /// <summary>
                    /// Conversion from a plain string fills only the key, so str stays at its
                    /// default null; passing str needs the constructor.
                    /// </summary>
                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type behind AddFunction.AllKeys; it passes false to AllKeysBase and
                /// declares no members of its own.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Counterpart of AddFunction for the edit-function wizard, with its own Key, StringKey
            /// and AllKey so its WizardTitle is a separate type despite holding the same text.
            /// </summary>
            public static class EditFunction
            {
                /// <summary>
                /// Same text as AddFunction.WizardTitle, yet a parameter typed AddFunction.Key will
                /// not accept this field, because the two Key classes are unrelated siblings under
                /// BaseKey.
                /// </summary>
                public static readonly Function.EditFunction.Key WizardTitle = nameof(WizardTitle);

                /// <summary>
                /// Built after WizardTitle, keeping the rule that key fields come before the
                /// AllKeys initializer.
                /// </summary>
                public static readonly Function.EditFunction.AllKey AllKeys = new Function.EditFunction.AllKey();

                /// <summary>
                /// Key type for EditFunction; identical in shape to AddFunction.Key, but a separate
                /// class, so the compiler keeps keys of the two wizards apart.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    /// <summary>
                    /// The string conversion here builds an EditFunction.Key; assigning a string to
                    /// a field of this type always goes through this operator, never through
                    /// AddFunction's.
                    /// </summary>
                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for EditFunction; str is passed to BaseStringKey only when the
                /// constructor is called with it.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for EditFunction.AllKeys, constructed once when EditFunction's
                /// static fields initialize; it passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Function-level Key. Since AstronomicalClock.Pages declares no Key, its LuxSensors
            /// field resolves here, making it a Function.Key, while the LuxSensors under
            /// Light.Smart.Pages resolves to Light.Key.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey)
                {
                }

                /// <summary>
                /// Converts the text of a field initializer into a Function.Key; the
                /// AstronomicalClock LuxSensors field is built through this operator.
                /// </summary>
                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// Function-level string key; it forwards key and the optional str to BaseStringKey and
            /// adds no state.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str)
                {
                }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// Collection type for Function.AllKeys; like the other AllKey classes in this file, it
            /// passes false to its base and adds nothing.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey()
                    : base(false)
                {
                }
            }

            /// <summary>
            /// Keys for the light function wizard. Light declares Key itself, so a field in Smart
            /// or Smart.Pages written with plain Key becomes a Light.Key, while the deeper page
            /// classes declare their own.
            /// </summary>
            public static class Light
            {
                /// <summary>
                /// Light holds no key fields before this initializer; the instance is created when
                /// Light's type initializer runs, independently of the nested CommonEntries and
                /// Smart groups.
                /// </summary>
                public static readonly Light.AllKey AllKeys = new Light.AllKey();

                /// <summary>
                /// Keys shared inside the light wizard, holding only Scenario. It is a separate
                /// class from Rollerblind.CommonEntries, Temperature.CommonEntries,
                /// Zone.Pages.CommonEntries and the top-level Wizards.CommonEntries.
                /// </summary>
                public static class CommonEntries
                {
                    /// <summary>
                    /// Written as Light.CommonEntries.Key to make the owner explicit; the text
                    /// handed to BaseKey is Scenario.
                    /// </summary>
                    public static readonly Light.CommonEntries.Key Scenario = nameof(Scenario);

                    /// <summary>
                    /// Follows Scenario so that field is assigned when this collection is
                    /// constructed.
                    /// </summary>
                    public static readonly Light.CommonEntries.AllKey AllKeys = new Light.CommonEntries.AllKey();

                    /// <summary>
                    /// Key type for Light.CommonEntries; fields typed with it do not convert to
                    /// Light.Key even though Light encloses this class.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        /// <summary>
                        /// Builds a Light.CommonEntries.Key from the field's text, with no
                        /// oldResxKey.
                        /// </summary>
                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-backed key for Light.CommonEntries; both constructor arguments go
                    /// straight to BaseStringKey.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Collection type for Light.CommonEntries.AllKeys, passing false to
                    /// AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Besides explicit uses, plain Key resolves to this class from Smart and
                /// Smart.Pages, neither of which declares a Key, which is how
                /// Smart.Pages.LuxSensors gets its type.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    /// <summary>
                    /// Used implicitly by the LuxSensors field under Smart.Pages, which names plain
                    /// Key and is assigned a string.
                    /// </summary>
                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// Light-level string key; it carries key and the optional str to BaseStringKey.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for Light.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }

                /// <summary>
                /// Holds only the Pages class; Smart declares no keys, no Key types and no AllKeys.
                /// </summary>
                public static class Smart
                {
                    /// <summary>
                    /// Page keys for the smart light wizard. Its one direct field is a Light.Key,
                    /// and it has no AllKeys field of its own, unlike the two page classes nested
                    /// in it.
                    /// </summary>
                    public static class Pages
                    {
                        /// <summary>
                        /// Plain Key resolves to Light.Key, the nearest enclosing declaration; the
                        /// text LuxSensors matches AstronomicalClock.Pages.LuxSensors, but that
                        /// field is a Function.Key, so the two are different types.
                        /// </summary>
                        public static readonly Key LuxSensors = nameof(LuxSensors);

                        /// <summary>
                        /// Six keys for the light signal sequences page. Start, Stop and Pause
                        /// repeat texts used in Sequence.Pages.SignalCommandsPage and
                        /// Program.Pages.Rtc, but each field is typed by its own page class.
                        /// </summary>
                        public static class SignalSequencesPage
                        {
                            /// <summary>
                            /// The field is named Action, so nameof gives the text Action, and
                            /// inside this class the simple name Action refers to this field.
                            /// </summary>
                            public static readonly SignalSequencesPage.Key Action = nameof(Action);

                            public static readonly SignalSequencesPage.Key Start = nameof(Start);

                            public static readonly SignalSequencesPage.Key Stop = nameof(Stop);

                            public static readonly SignalSequencesPage.Key Pause = nameof(Pause);

                            /// <summary>
                            /// Release is a separate key; nothing here derives it from Stop or
                            /// Pause.
                            /// </summary>
                            public static readonly SignalSequencesPage.Key Release = nameof(Release);

                            /// <summary>
                            /// StartStop is one key with its own text, not a combination built from
                            /// Start and Stop.
                            /// </summary>
                            public static readonly SignalSequencesPage.Key StartStop = nameof(StartStop);

                            /// <summary>
                            /// Declared after all six keys so every one of them is assigned before
                            /// this AllKey is built.
                            /// </summary>
                            public static readonly SignalSequencesPage.AllKey AllKeys = new SignalSequencesPage.AllKey();

                            /// <summary>
                            /// Key type for SignalSequencesPage; its fields cannot be passed where
                            /// a Sequence.Pages.SignalCommandsPage.Key is expected, even for the
                            /// same text.
                            /// </summary>
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                /// <summary>
                                /// Builds the page's keys from their names; the explicit
                                /// page-qualified field types above make the compiler choose this
                                /// operator.
                                /// </summary>
                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }
                            }

                            /// <summary>
                            /// String-backed key for SignalSequencesPage, forwarding key and str to
                            /// BaseStringKey.
                            /// </summary>
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null)
                                    : base(key, str)
                                {
                                }

                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }
                            }

                            /// <summary>
                            /// Collection type for SignalSequencesPage.AllKeys; passes false to
                            /// AllKeysBase.
                            /// </summary>
                            public class AllKey : AllKeysBase
                            {
                                public AllKey()
                                    : base(false)
                                {
                                }
                            }
                        }

                        /// <summary>
                        /// Twelve keys for the light signal commands page, covering level, colour,
                        /// mode and scene adjustments; scene keys run from S1 to S5, and mode keys
                        /// include an UpDown variant beside Up and Down.
                        /// </summary>
                        public static class SignalCommandsPage
                        {
                            /// <summary>
                            /// First of four general adjustment keys; AdjustLevel, AdjustColour,
                            /// AdjustMode and AdjustScene each carry their own text.
                            /// </summary>
                            public static readonly SignalCommandsPage.Key AdjustLevel = nameof(AdjustLevel);

                            public static readonly SignalCommandsPage.Key AdjustColour = nameof(AdjustColour);

                            public static readonly SignalCommandsPage.Key AdjustMode = nameof(AdjustMode);

                            public static readonly SignalCommandsPage.Key AdjustScene = nameof(AdjustScene);

                            /// <summary>
                            /// The five scene keys differ only in the trailing S1 to S5. Code that
                            /// built one of these names from a scene number would need, for scene
                            /// 3, the text AdjustSceneS3; a number outside 1 to 5 matches no field
                            /// here.
                            /// </summary>
                            public static readonly SignalCommandsPage.Key AdjustSceneS1 = nameof(AdjustSceneS1);

                            public static readonly SignalCommandsPage.Key AdjustSceneS2 = nameof(AdjustSceneS2);

                            public static readonly SignalCommandsPage.Key AdjustSceneS3 = nameof(AdjustSceneS3);

                            public static readonly SignalCommandsPage.Key AdjustSceneS4 = nameof(AdjustSceneS4);

                            public static readonly SignalCommandsPage.Key AdjustSceneS5 = nameof(AdjustSceneS5);

                            /// <summary>
                            /// AdjustModeUpDown stands beside AdjustModeUp and AdjustModeDown as a
                            /// third key rather than being built from them.
                            /// </summary>
                            public static readonly SignalCommandsPage.Key AdjustModeUpDown = nameof(AdjustModeUpDown);

                            public static readonly SignalCommandsPage.Key AdjustModeUp = nameof(AdjustModeUp);

                            public static readonly SignalCommandsPage.Key AdjustModeDown = nameof(AdjustModeDown);

                            /// <summary>
                            /// Placed after all twelve keys, so the scene and mode fields are
                            /// already assigned when this collection is created.
                            /// </summary>
                            public static readonly SignalCommandsPage.AllKey AllKeys = new SignalCommandsPage.AllKey();

                            /// <summary>
                            /// Key type for the light signal commands page; it is distinct from the
                            /// Key types of the Program, DelayTimer, Sequence and Switch
                            /// SignalCommandsPage classes, which share the class name
                            /// SignalCommandsPage but not the type.
                            /// </summary>
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                /// <summary>
                                /// Turns each field's name into a key of this page's type, with
                                /// oldResxKey left null.
                                /// </summary>
                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }
                            }

                            /// <summary>
                            /// String-backed key for this page; str is forwarded only when the
                            /// constructor is called directly.
                            /// </summary>
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null)
                                    : base(key, str)
                                {
                                }

                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }
                            }

                            /// <summary>
                            /// Collection type for this page's AllKeys; passes false to
                            /// AllKeysBase.
                            /// </summary>
                            public class AllKey : AllKeysBase
                            {
                                public AllKey()
                                    : base(false)
                                {
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Keys for the roller blind wizard. Its CommonEntries holds HighThreshold,
            /// LowThreshold and Delay, the same three texts as Temperature.CommonEntries, but each
            /// group has its own Key type.
            /// </summary>
            public static class Rollerblind
            {
                /// <summary>
                /// Rollerblind has no key fields before this, so constructing it depends on nothing
                /// else at this level.
                /// </summary>
                public static readonly Rollerblind.AllKey AllKeys = new Rollerblind.AllKey();

                /// <summary>
                /// Threshold and delay keys for the roller blind wizard.
                /// </summary>
                public static class CommonEntries
                {
                    /// <summary>
                    /// Same text as Temperature.CommonEntries.HighThreshold; the field types keep
                    /// them apart, while the string itself does not.
                    /// </summary>
                    public static readonly Rollerblind.CommonEntries.Key HighThreshold = nameof(HighThreshold);

                    /// <summary>
                    /// Paired with HighThreshold above; the two are independent keys with no
                    /// ordering rule between their values here.
                    /// </summary>
                    public static readonly Rollerblind.CommonEntries.Key LowThreshold = nameof(LowThreshold);

                    /// <summary>
                    /// Delay appears with the same text under Temperature.CommonEntries; renaming
                    /// this field changes only this group's key text.
                    /// </summary>
                    public static readonly Rollerblind.CommonEntries.Key Delay = nameof(Delay);

                    /// <summary>
                    /// Follows the three threshold and delay fields, so all of them are set when
                    /// this AllKey is built.
                    /// </summary>
                    public static readonly Rollerblind.CommonEntries.AllKey AllKeys = new Rollerblind.CommonEntries.AllKey();

                    /// <summary>
                    /// Key type for Rollerblind.CommonEntries; fields here convert from string
                    /// through its operator.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-backed key for Rollerblind.CommonEntries, forwarding key and str to
                    /// BaseStringKey.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Collection type for Rollerblind.CommonEntries.AllKeys; passes false to
                    /// AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Rollerblind-level Key; plain Key written anywhere in Rollerblind outside
                /// CommonEntries would resolve to this class.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// Rollerblind-level string key; it adds no state beyond what BaseStringKey
                /// receives.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for Rollerblind.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Keys for the temperature wizard. Apart from CommonEntries, all keys sit under
            /// Zone.Pages, where each page class declares its own Key type and qualifies its fields
            /// with it.
            /// </summary>
            public static class Temperature
            {
                /// <summary>
                /// Temperature holds no key fields before this; its AllKey is built when
                /// Temperature's type initializer runs.
                /// </summary>
                public static readonly Temperature.AllKey AllKeys = new Temperature.AllKey();

                /// <summary>
                /// Threshold and delay keys for the temperature wizard, mirroring
                /// Rollerblind.CommonEntries in text but not in type.
                /// </summary>
                public static class CommonEntries
                {
                    /// <summary>
                    /// Same text as Rollerblind.CommonEntries.HighThreshold; a parameter typed with
                    /// one group's Key rejects the other's field at compile time.
                    /// </summary>
                    public static readonly Temperature.CommonEntries.Key HighThreshold = nameof(HighThreshold);

                    public static readonly Temperature.CommonEntries.Key LowThreshold = nameof(LowThreshold);

                    /// <summary>
                    /// Delay is the last of the three keys, so all three are assigned before
                    /// AllKeys below.
                    /// </summary>
                    public static readonly Temperature.CommonEntries.Key Delay = nameof(Delay);

                    public static readonly Temperature.CommonEntries.AllKey AllKeys = new Temperature.CommonEntries.AllKey();

                    /// <summary>
                    /// Key type for Temperature.CommonEntries; the Zone.Pages.CommonEntries class
                    /// further down has its own, separate Key.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-backed key for Temperature.CommonEntries.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Collection type for Temperature.CommonEntries.AllKeys; passes false to
                    /// AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Temperature-level Key; plain Key written inside Zone or Zone.Pages, which
                /// declare none, would resolve here.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// Temperature-level string key, forwarding key and str to BaseStringKey.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for Temperature.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }

                /// <summary>
                /// Container holding only Pages; Zone declares no keys, Key types or AllKeys.
                /// </summary>
                public static class Zone
                {
                    /// <summary>
                    /// Container for the zone page groups; like Zone it has no fields or Key type
                    /// of its own.
                    /// </summary>
                    public static class Pages
                    {
                        /// <summary>
                        /// Tab and field keys shared by the zone pages: cooling, heating and
                        /// TemdisTab tabs plus Offset and RemoteControl. Inside this class the name
                        /// CommonEntries means this class, not Temperature.CommonEntries, because
                        /// lookup checks Pages' members before Temperature's.
                        /// </summary>
                        public static class CommonEntries
                        {
                            /// <summary>
                            /// CommonEntries.Key here resolves to Zone.Pages.CommonEntries.Key by
                            /// the lookup rule in the class comment.
                            /// </summary>
                            public static readonly CommonEntries.Key CoolingTab = nameof(CoolingTab);

                            public static readonly CommonEntries.Key HeatingTab = nameof(HeatingTab);

                            public static readonly CommonEntries.Key TemdisTab = nameof(TemdisTab);

                            /// <summary>
                            /// Offset is a plain key; no value or unit is attached to it here.
                            /// </summary>
                            public static readonly CommonEntries.Key Offset = nameof(Offset);

                            /// <summary>
                            /// Last of the five zone keys; AllKeys below depends on it being
                            /// assigned first.
                            /// </summary>
                            public static readonly CommonEntries.Key RemoteControl = nameof(RemoteControl);

                            /// <summary>
                            /// Built after the five zone keys so each is already set.
                            /// </summary>
                            public static readonly CommonEntries.AllKey AllKeys = new CommonEntries.AllKey();

                            /// <summary>
                            /// Key type for the zone pages' shared entries, separate from both
                            /// Temperature.CommonEntries.Key and Rollerblind.CommonEntries.Key.
                            /// </summary>
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }
                            }

                            /// <summary>
                            /// String-backed key for the zone pages' shared entries.
                            /// </summary>
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null)
                                    : base(key, str)
                                {
                                }

                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }
                            }

                            /// <summary>
                            /// Collection type for Zone.Pages.CommonEntries.AllKeys; passes false
                            /// to AllKeysBase.
                            /// </summary>
                            public class AllKey : AllKeysBase
                            {
                                public AllKey()
                                    : base(false)
                                {
                                }
                            }
                        }

                        /// <summary>
                        /// Single-key group for the external temperature page, holding its tab
                        /// title.
                        /// </summary>
                        public static class ExternalTempPage
                        {
                            /// <summary>
                            /// The text ExternalTempTab is the field name; the page class name adds
                            /// nothing to it.
                            /// </summary>
                            public static readonly ExternalTempPage.Key ExternalTempTab = nameof(ExternalTempTab);

                            /// <summary>
                            /// Follows ExternalTempTab, the group's only key.
                            /// </summary>
                            public static readonly ExternalTempPage.AllKey AllKeys = new ExternalTempPage.AllKey();

                            /// <summary>
                            /// Key type for ExternalTempPage.
                            /// </summary>
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }
                            }

                            /// <summary>
                            /// String-backed key for ExternalTempPage.
                            /// </summary>
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null)
                                    : base(key, str)
                                {
                                }

                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }
                            }

                            /// <summary>
                            /// Collection type for ExternalTempPage.AllKeys; passes false to
                            /// AllKeysBase.
                            /// </summary>
                            public class AllKey : AllKeysBase
                            {
                                public AllKey()
                                    : base(false)
                                {
                                }
                            }
                        }

                        /// <summary>
                        /// Keys for the auxiliary temperature page: a page title and a tab title,
                        /// plus a ChildPages group with a Settings page.
                        /// </summary>
                        public static class AuxiliaryTempPage
                        {
                            /// <summary>
                            /// PageTitle also appears in ChildPages.Settings, InputsPage's
                            /// SystemTemperature and SetPoint with the same text, each with a
                            /// different Key type.
                            /// </summary>
                            public static readonly AuxiliaryTempPage.Key PageTitle = nameof(PageTitle);

                            public static readonly AuxiliaryTempPage.Key AuxiliaryTempTab = nameof(AuxiliaryTempTab);

                            /// <summary>
                            /// Declared before ChildPages, but ChildPages.Settings is a separate
                            /// type with its own initializer, so this AllKey neither waits for nor
                            /// triggers the Settings fields.
                            /// </summary>
                            public static readonly AuxiliaryTempPage.AllKey AllKeys = new AuxiliaryTempPage.AllKey();

                            /// <summary>
                            /// Key type for AuxiliaryTempPage; it does not cover the fields in
                            /// ChildPages.Settings, which declares its own.
                            /// </summary>
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }
                            }

                            /// <summary>
                            /// String-backed key for AuxiliaryTempPage.
                            /// </summary>
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null)
                                    : base(key, str)
                                {
                                }

                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }
                            }

                            /// <summary>
                            /// Collection type for AuxiliaryTempPage.AllKeys; passes false to
                            /// AllKeysBase.
                            /// </summary>
                            public class AllKey : AllKeysBase
                            {
                                public AllKey()
                                    : base(false)
                                {
                                }
                            }

                            /// <summary>
                            /// Container holding only Settings; ChildPages declares no Key type or
                            /// AllKeys.
                            /// </summary>
                            public static class ChildPages
                            {
                                /// <summary>
                                /// Keys for the auxiliary temperature settings child page: its
                                /// title and Hysteresis.
                                /// </summary>
                                public static class Settings
                                {
                                    public static readonly Settings.Key PageTitle = nameof(PageTitle);

                                    /// <summary>
                                    /// Hysteresis is a label key only; no numeric value or range is
                                    /// stored with it here.
                                    /// </summary>
                                    public static readonly Settings.Key Hysteresis = nameof(Hysteresis);

                                    /// <summary>
                                    /// Built after PageTitle and Hysteresis so both are assigned.
                                    /// </summary>
                                    public static readonly Settings.AllKey AllKeys = new Settings.AllKey();

                                    /// <summary>
                                    /// Key type for the Settings child page.
                                    /// </summary>
                                    public class Key : BaseKey
                                    {
                                        public Key(string key, BaseKey oldResxKey = null)
                                            : base(key, oldResxKey)
                                        {
                                        }

                                        public static implicit operator Key(string key)
                                        {
                                            return new Key(key);
                                        }
                                    }

                                    /// <summary>
                                    /// String-backed key for the Settings child page.
                                    /// </summary>
                                    public class StringKey : BaseStringKey
                                    {
                                        public StringKey(string key, string str = null)
                                            : base(key, str)
                                        {
                                        }

                                        public static implicit operator StringKey(string key)
                                        {
                                            return new StringKey(key);
                                        }
                                    }

                                    /// <summary>
                                    /// Collection type for Settings.AllKeys; passes false to
                                    /// AllKeysBase.
                                    /// </summary>
                                    public class AllKey : AllKeysBase
                                    {
                                        public AllKey()
                                            : base(false)
                                        {
                                        }
                                    }
                                }
                            }
                        }

                        /// <summary>
                        /// Keys for the inputs page: one tab key here and a ChildPages group with
                        /// SystemTemperature and SetPoint.
                        /// </summary>
                        public static class InputsPage
                        {
                            /// <summary>
                            /// The room temperature tab key is the page's only direct key.
                            /// </summary>
                            public static readonly InputsPage.Key RoomTemperatureTab = nameof(RoomTemperatureTab);

                            /// <summary>
                            /// Follows RoomTemperatureTab; nested ChildPages groups build their own
                            /// collections.
                            /// </summary>
                            public static readonly InputsPage.AllKey AllKeys = new InputsPage.AllKey();

                            /// <summary>
                            /// Key type for InputsPage.
                            /// </summary>
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }
                            }

                            /// <summary>
                            /// String-backed key for InputsPage.
                            /// </summary>
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null)
                                    : base(key, str)
                                {
                                }

                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }
                            }

                            /// <summary>
                            /// Collection type for InputsPage.AllKeys; passes false to AllKeysBase.
                            /// </summary>
                            public class AllKey : AllKeysBase
                            {
                                public AllKey()
                                    : base(false)
                                {
                                }
                            }

                            /// <summary>
                            /// A second ChildPages class, distinct from the one under
                            /// AuxiliaryTempPage; it holds SystemTemperature and SetPoint and no
                            /// keys of its own.
                            /// </summary>
                            public static class ChildPages
                            {
                                /// <summary>
                                /// Six keys for the system temperature child page: a title, heating
                                /// and cooling function tabs, heating and cooling mode enabled
                                /// flags and TemperatureExternal.
                                /// </summary>
                                public static class SystemTemperature
                                {
                                    public static readonly SystemTemperature.Key PageTitle = nameof(PageTitle);

                                    /// <summary>
                                    /// The heating and cooling keys come in matching pairs: a
                                    /// function tab here and below it, and an enabled flag further
                                    /// down.
                                    /// </summary>
                                    public static readonly SystemTemperature.Key HeatingFunctionTab = nameof(HeatingFunctionTab);

                                    public static readonly SystemTemperature.Key CoolingFunctionTab = nameof(CoolingFunctionTab);

                                    /// <summary>
                                    /// Enabled-flag label for heating mode; its cooling counterpart
                                    /// follows.
                                    /// </summary>
                                    public static readonly SystemTemperature.Key HeatingModeEnabled = nameof(HeatingModeEnabled);

                                    public static readonly SystemTemperature.Key CoolingModeEnabled = nameof(CoolingModeEnabled);

                                    /// <summary>
                                    /// TemperatureExternal has different text from
                                    /// ExternalTempPage.ExternalTempTab, so the two never share a
                                    /// resource entry by name.
                                    /// </summary>
                                    public static readonly SystemTemperature.Key TemperatureExternal = nameof(TemperatureExternal);

                                    /// <summary>
                                    /// Declared after all six keys so they are assigned first.
                                    /// </summary>
                                    public static readonly SystemTemperature.AllKey AllKeys = new SystemTemperature.AllKey();

                                    /// <summary>
                                    /// Key type for SystemTemperature.
                                    /// </summary>
                                    public class Key : BaseKey
                                    {
                                        public Key(string key, BaseKey oldResxKey = null)
                                            : base(key, oldResxKey)
                                        {
                                        }

                                        public static implicit operator Key(string key)
                                        {
                                            return new Key(key);
                                        }
                                    }

                                    /// <summary>
                                    /// String-backed key for SystemTemperature.
                                    /// </summary>
                                    public class StringKey : BaseStringKey
                                    {
                                        public StringKey(string key, string str = null)
                                            : base(key, str)
                                        {
                                        }

                                        public static implicit operator StringKey(string key)
                                        {
                                            return new StringKey(key);
                                        }
                                    }

                                    /// <summary>
                                    /// Collection type for SystemTemperature.AllKeys; passes false
                                    /// to AllKeysBase.
                                    /// </summary>
                                    public class AllKey : AllKeysBase
                                    {
                                        public AllKey()
                                            : base(false)
                                        {
                                        }
                                    }
                                }

                                /// <summary>
                                /// Set point child page, holding only its title key.
                                /// </summary>
                                public static class SetPoint
                                {
                                    public static readonly SetPoint.Key PageTitle = nameof(PageTitle);

                                    /// <summary>
                                    /// Follows PageTitle, the group's only key.
                                    /// </summary>
                                    public static readonly SetPoint.AllKey AllKeys = new SetPoint.AllKey();

                                    /// <summary>
                                    /// Key type for SetPoint.
                                    /// </summary>
                                    public class Key : BaseKey
                                    {
                                        public Key(string key, BaseKey oldResxKey = null)
                                            : base(key, oldResxKey)
                                        {
                                        }

                                        public static implicit operator Key(string key)
                                        {
                                            return new Key(key);
                                        }
                                    }

                                    /// <summary>
                                    /// String-backed key for SetPoint.
                                    /// </summary>
                                    public class StringKey : BaseStringKey
                                    {
                                        public StringKey(string key, string str = null)
                                            : base(key, str)
                                        {
                                        }

                                        public static implicit operator StringKey(string key)
                                        {
                                            return new StringKey(key);
                                        }
                                    }

                                    /// <summary>
                                    /// Collection type for SetPoint.AllKeys; passes false to
                                    /// AllKeysBase.
                                    /// </summary>
                                    public class AllKey : AllKeysBase
                                    {
                                        public AllKey()
                                            : base(false)
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Keys for the astronomical clock wizard; it declares no Key type, so its one field
            /// falls back to Function.Key.
            /// </summary>
            public static class AstronomicalClock
            {
                /// <summary>
                /// Holds LuxSensors and nothing else; no AllKeys is declared here or in
                /// AstronomicalClock.
                /// </summary>
                public static class Pages
                {
                    /// <summary>
                    /// Plain Key resolves past this class and AstronomicalClock to Function.Key;
                    /// the text LuxSensors is the same as under Light.Smart.Pages, whose field is a
                    /// Light.Key.
                    /// </summary>
                    public static readonly Key LuxSensors = nameof(LuxSensors);
                }
            }

            /// <summary>
            /// Groups the program function's page keys; Program and its Pages declare no Key types,
            /// so each field below is qualified with its page class's Key.
            /// </summary>
            public static class Program
            {
                /// <summary>
                /// Container for the Rtc, ProgramStep and SignalCommandsPage groups; it has no
                /// fields.
                /// </summary>
                public static class Pages
                {
                    /// <summary>
                    /// Keys for the program's Rtc page: Name plus the Start, Stop, Pause and None
                    /// choices.
                    /// </summary>
                    public static class Rtc
                    {
                        /// <summary>
                        /// Name also appears in ProgramStep and in Switch.Pages.Rtc with the same
                        /// text and different types.
                        /// </summary>
                        public static readonly Rtc.Key Name = nameof(Name);

                        public static readonly Rtc.Key Start = nameof(Start);

                        public static readonly Rtc.Key Stop = nameof(Stop);

                        public static readonly Rtc.Key Pause = nameof(Pause);

                        /// <summary>
                        /// None comes last here, while Switch.Pages.Rtc declares None second; the
                        /// order only matters for the AllKeys initializer, which follows all five.
                        /// </summary>
                        public static readonly Rtc.Key None = nameof(None);

                        /// <summary>
                        /// Built after the five Rtc keys.
                        /// </summary>
                        public static readonly Rtc.AllKey AllKeys = new Rtc.AllKey();

                        /// <summary>
                        /// Key type for Program.Pages.Rtc, distinct from Switch.Pages.Rtc.Key
                        /// despite the shared class name Rtc.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-backed key for Program.Pages.Rtc.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Collection type for Program.Pages.Rtc.AllKeys; passes false to
                        /// AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Nine keys for a program step: naming, ordinal, enabled flag, on and off
                    /// timing, element selection and a maximum-steps entry.
                    /// </summary>
                    public static class ProgramStep
                    {
                        /// <summary>
                        /// StepName and Name below are separate keys with separate text;
                        /// Switch.Pages.CommandDisplay has its own StepName of a different type.
                        /// </summary>
                        public static readonly ProgramStep.Key StepName = nameof(StepName);

                        public static readonly ProgramStep.Key Name = nameof(Name);

                        /// <summary>
                        /// Ordinal is a label key only; no step number is stored with it.
                        /// </summary>
                        public static readonly ProgramStep.Key Ordinal = nameof(Ordinal);

                        public static readonly ProgramStep.Key Enabled = nameof(Enabled);

                        /// <summary>
                        /// TimeOn and DelayOff form the step's timing pair.
                        /// </summary>
                        public static readonly ProgramStep.Key TimeOn = nameof(TimeOn);

                        public static readonly ProgramStep.Key DelayOff = nameof(DelayOff);

                        /// <summary>
                        /// TltpChooseStepElements and ChooseStepElements are separate keys whose
                        /// texts differ only by the leading Tltp.
                        /// </summary>
                        public static readonly ProgramStep.Key TltpChooseStepElements = nameof(TltpChooseStepElements);

                        public static readonly ProgramStep.Key ChooseStepElements = nameof(ChooseStepElements);

                        /// <summary>
                        /// Last of the nine step keys.
                        /// </summary>
                        public static readonly ProgramStep.Key MaxElementStepsOvertaken = nameof(MaxElementStepsOvertaken);

                        /// <summary>
                        /// Follows all nine keys so they are assigned when this collection is
                        /// built.
                        /// </summary>
                        public static readonly ProgramStep.AllKey AllKeys = new ProgramStep.AllKey();

                        /// <summary>
                        /// Key type for ProgramStep.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-backed key for ProgramStep.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Collection type for ProgramStep.AllKeys; passes false to AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Thirty keys forming a grid of five triggers (Rising, ShortPress, LongPress,
                    /// VeryLongPress, Falling) by six actions (Start, StartSteps, StartFromStep,
                    /// StartToStep, Pause, Stop). Each text is trigger plus action, so LongPress
                    /// with StartToStep gives LongPressStartToStep.
                    /// </summary>
                    public static class SignalCommandsPage
                    {
                        /// <summary>
                        /// Rising block: six keys, one per action, in the order used by every block
                        /// of this grid.
                        /// </summary>
                        public static readonly SignalCommandsPage.Key RisingStart = nameof(RisingStart);

                        public static readonly SignalCommandsPage.Key RisingStartSteps = nameof(RisingStartSteps);

                        public static readonly SignalCommandsPage.Key RisingStartFromStep = nameof(RisingStartFromStep);

                        public static readonly SignalCommandsPage.Key RisingStartToStep = nameof(RisingStartToStep);

                        public static readonly SignalCommandsPage.Key RisingPause = nameof(RisingPause);

                        public static readonly SignalCommandsPage.Key RisingStop = nameof(RisingStop);

                        /// <summary>
                        /// ShortPress block, same six actions in the same order as the Rising
                        /// block.
                        /// </summary>
                        public static readonly SignalCommandsPage.Key ShortPressStart = nameof(ShortPressStart);

                        public static readonly SignalCommandsPage.Key ShortPressStartSteps = nameof(ShortPressStartSteps);

                        public static readonly SignalCommandsPage.Key ShortPressStartFromStep = nameof(ShortPressStartFromStep);

                        public static readonly SignalCommandsPage.Key ShortPressStartToStep = nameof(ShortPressStartToStep);

                        public static readonly SignalCommandsPage.Key ShortPressPause = nameof(ShortPressPause);

                        public static readonly SignalCommandsPage.Key ShortPressStop = nameof(ShortPressStop);

                        /// <summary>
                        /// LongPress block; a name built from a trigger and action outside the grid
                        /// matches no field.
                        /// </summary>
                        public static readonly SignalCommandsPage.Key LongPressStart = nameof(LongPressStart);

                        public static readonly SignalCommandsPage.Key LongPressStartSteps = nameof(LongPressStartSteps);

                        public static readonly SignalCommandsPage.Key LongPressStartFromStep = nameof(LongPressStartFromStep);

                        public static readonly SignalCommandsPage.Key LongPressStartToStep = nameof(LongPressStartToStep);

                        public static readonly SignalCommandsPage.Key LongPressPause = nameof(LongPressPause);

                        public static readonly SignalCommandsPage.Key LongPressStop = nameof(LongPressStop);

                        /// <summary>
                        /// VeryLongPress block; its texts start with VeryLongPress, which also
                        /// begins with no other prefix in this grid, so they cannot be confused
                        /// with the LongPress keys by full text.
                        /// </summary>
                        public static readonly SignalCommandsPage.Key VeryLongPressStart = nameof(VeryLongPressStart);

                        public static readonly SignalCommandsPage.Key VeryLongPressStartSteps = nameof(VeryLongPressStartSteps);

                        public static readonly SignalCommandsPage.Key VeryLongPressStartFromStep = nameof(VeryLongPressStartFromStep);

                        public static readonly SignalCommandsPage.Key VeryLongPressStartToStep = nameof(VeryLongPressStartToStep);

                        public static readonly SignalCommandsPage.Key VeryLongPressPause = nameof(VeryLongPressPause);

                        public static readonly SignalCommandsPage.Key VeryLongPressStop = nameof(VeryLongPressStop);

                        /// <summary>
                        /// Falling block closes the grid here, whereas Switch's SignalCommandsPage
                        /// places Falling right after Rising.
                        /// </summary>
                        public static readonly SignalCommandsPage.Key FallingStart = nameof(FallingStart);

                        public static readonly SignalCommandsPage.Key FallingStartSteps = nameof(FallingStartSteps);

                        public static readonly SignalCommandsPage.Key FallingStartFromStep = nameof(FallingStartFromStep);

                        public static readonly SignalCommandsPage.Key FallingStartToStep = nameof(FallingStartToStep);

                        public static readonly SignalCommandsPage.Key FallingPause = nameof(FallingPause);

                        public static readonly SignalCommandsPage.Key FallingStop = nameof(FallingStop);

                        /// <summary>
                        /// Declared after all thirty keys so the whole grid is assigned first.
                        /// </summary>
                        public static readonly SignalCommandsPage.AllKey AllKeys = new SignalCommandsPage.AllKey();

                        /// <summary>
                        /// Key type for Program.Pages.SignalCommandsPage.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-backed key for the program signal commands page.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Collection type for this page's AllKeys; passes false to AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Keys for the delay timer function; only its signal commands page holds keys.
            /// </summary>
            public static class DelayTimer
            {
                /// <summary>
                /// Container for SignalCommandsPage, with no fields of its own.
                /// </summary>
                public static class Pages
                {
                    /// <summary>
                    /// Five keys for the delay timer signal commands page: Input, Reset and three
                    /// numbered StartStop entries.
                    /// </summary>
                    public static class SignalCommandsPage
                    {
                        public static readonly SignalCommandsPage.Key Input = nameof(Input);

                        public static readonly SignalCommandsPage.Key Reset = nameof(Reset);

                        /// <summary>
                        /// StartStop1 to StartStop3 differ only by the trailing digit; number 2,
                        /// for example, is the text StartStop2, and there is no StartStop0 or
                        /// StartStop4.
                        /// </summary>
                        public static readonly SignalCommandsPage.Key StartStop1 = nameof(StartStop1);

                        public static readonly SignalCommandsPage.Key StartStop2 = nameof(StartStop2);

                        public static readonly SignalCommandsPage.Key StartStop3 = nameof(StartStop3);

                        /// <summary>
                        /// Follows the five keys.
                        /// </summary>
                        public static readonly SignalCommandsPage.AllKey AllKeys = new SignalCommandsPage.AllKey();

                        /// <summary>
                        /// Key type for DelayTimer's SignalCommandsPage.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-backed key for DelayTimer's SignalCommandsPage.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Collection type for this page's AllKeys; passes false to AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Keys for the sequence function; only its signal commands page holds keys.
            /// </summary>
            public static class Sequence
            {
                /// <summary>
                /// Container for the sequence SignalCommandsPage.
                /// </summary>
                public static class Pages
                {
                    /// <summary>
                    /// Five keys: Start, Stop and Pause, plus the combined StartPause and
                    /// StartStop.
                    /// </summary>
                    public static class SignalCommandsPage
                    {
                        public static readonly SignalCommandsPage.Key Start = nameof(Start);

                        public static readonly SignalCommandsPage.Key Stop = nameof(Stop);

                        public static readonly SignalCommandsPage.Key Pause = nameof(Pause);

                        /// <summary>
                        /// StartPause and StartStop each have their own text; neither is assembled
                        /// from the single-action keys above.
                        /// </summary>
                        public static readonly SignalCommandsPage.Key StartPause = nameof(StartPause);

                        public static readonly SignalCommandsPage.Key StartStop = nameof(StartStop);

                        /// <summary>
                        /// Built after all five keys.
                        /// </summary>
                        public static readonly SignalCommandsPage.AllKey AllKeys = new SignalCommandsPage.AllKey();

                        /// <summary>
                        /// Key type for Sequence's SignalCommandsPage.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-backed key for Sequence's SignalCommandsPage.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Collection type for this page's AllKeys; passes false to AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Keys for the switch function: an Rtc page, a command display and a signal commands
            /// page.
            /// </summary>
            public static class Switch
            {
                /// <summary>
                /// Container for the three switch page groups; it has no fields.
                /// </summary>
                public static class Pages
                {
                    /// <summary>
                    /// Six keys for the switch's Rtc page: Name, None, Toggle, TurnOn, TurnOff and
                    /// AutomationToggle.
                    /// </summary>
                    public static class Rtc
                    {
                        public static readonly Rtc.Key Name = nameof(Name);

                        public static readonly Rtc.Key None = nameof(None);

                        /// <summary>
                        /// Toggle and AutomationToggle below are separate keys with different text.
                        /// </summary>
                        public static readonly Rtc.Key Toggle = nameof(Toggle);

                        public static readonly Rtc.Key TurnOn = nameof(TurnOn);

                        public static readonly Rtc.Key TurnOff = nameof(TurnOff);

                        public static readonly Rtc.Key AutomationToggle = nameof(AutomationToggle);

                        /// <summary>
                        /// Declared after the six Rtc keys.
                        /// </summary>
                        public static readonly Rtc.AllKey AllKeys = new Rtc.AllKey();

                        /// <summary>
                        /// Key type for Switch.Pages.Rtc.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-backed key for Switch.Pages.Rtc.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Collection type for Switch.Pages.Rtc.AllKeys; passes false to
                        /// AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Command display group holding only StepName, which has the same text as
                    /// ProgramStep.StepName but its own type.
                    /// </summary>
                    public static class CommandDisplay
                    {
                        public static readonly CommandDisplay.Key StepName = nameof(StepName);

                        public static readonly CommandDisplay.AllKey AllKeys = new CommandDisplay.AllKey();

                        /// <summary>
                        /// Key type for CommandDisplay.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-backed key for CommandDisplay.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Collection type for CommandDisplay.AllKeys; passes false to AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Fifteen keys forming a grid of five triggers (Rising, Falling, ShortPress,
                    /// LongPress, VeryLongPress) by three actions (On, Off, Toggle); ShortPress
                    /// with Toggle, for example, gives ShortPressToggle.
                    /// </summary>
                    public static class SignalCommandsPage
                    {
                        /// <summary>
                        /// Rising block: On, Off and Toggle in the order every block of this grid
                        /// uses.
                        /// </summary>
                        public static readonly SignalCommandsPage.Key RisingOn = nameof(RisingOn);

                        public static readonly SignalCommandsPage.Key RisingOff = nameof(RisingOff);

                        public static readonly SignalCommandsPage.Key RisingToggle = nameof(RisingToggle);

                        /// <summary>
                        /// Falling block, placed second here, unlike the program grid where Falling
                        /// is last.
                        /// </summary>
                        public static readonly SignalCommandsPage.Key FallingOn = nameof(FallingOn);

                        public static readonly SignalCommandsPage.Key FallingOff = nameof(FallingOff);

                        public static readonly SignalCommandsPage.Key FallingToggle = nameof(FallingToggle);

                        /// <summary>
                        /// ShortPress block.
                        /// </summary>
                        public static readonly SignalCommandsPage.Key ShortPressOn = nameof(ShortPressOn);

                        public static readonly SignalCommandsPage.Key ShortPressOff = nameof(ShortPressOff);

                        public static readonly SignalCommandsPage.Key ShortPressToggle = nameof(ShortPressToggle);

                        public static readonly SignalCommandsPage.Key LongPressOn = nameof(LongPressOn);

                        public static readonly SignalCommandsPage.Key LongPressOff = nameof(LongPressOff);

                        public static readonly SignalCommandsPage.Key LongPressToggle = nameof(LongPressToggle);

                        /// <summary>
                        /// VeryLongPress block closes the grid.
                        /// </summary>
                        public static readonly SignalCommandsPage.Key VeryLongPressOn = nameof(VeryLongPressOn);

                        public static readonly SignalCommandsPage.Key VeryLongPressOff = nameof(VeryLongPressOff);

                        public static readonly SignalCommandsPage.Key VeryLongPressToggle = nameof(VeryLongPressToggle);

                        /// <summary>
                        /// Built after all fifteen keys.
                        /// </summary>
                        public static readonly SignalCommandsPage.AllKey AllKeys = new SignalCommandsPage.AllKey();

                        /// <summary>
                        /// Key type for Switch's SignalCommandsPage.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-backed key for Switch's SignalCommandsPage.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Collection type for this page's AllKeys; passes false to AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keys for the system settings wizard: a title and subtitle, an Actions group and several
        /// settings pages. Plain Key inside it resolves to SystemSettings.Key.
        /// </summary>
        public static class SystemSettings
        {
            /// <summary>
            /// WizardTitle and WizardSubtitle recur with the same text in other wizard groups; here
            /// they are SystemSettings.Key values.
            /// </summary>
            public static readonly Key WizardTitle = nameof(WizardTitle);

            public static readonly Key WizardSubtitle = nameof(WizardSubtitle);

            /// <summary>
            /// Unqualified AllKey resolves to SystemSettings.AllKey; it follows the two wizard
            /// keys.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Key type for SystemSettings; Pages declares none, so plain Key inside Pages would
            /// resolve here, though the page classes below qualify their own.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey)
                {
                }

                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// String-backed key for SystemSettings.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str)
                {
                }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// Collection type for SystemSettings.AllKeys; passes false to AllKeysBase.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey()
                    : base(false)
                {
                }
            }

            /// <summary>
            /// Action keys for the system settings wizard: Open, ImportFromFile and ExportToFile.
            /// </summary>
            public static class Actions
            {
                /// <summary>
                /// Open appears in several Actions groups across this file, each with its own
                /// Actions.Key type.
                /// </summary>
                public static readonly Actions.Key Open = nameof(Open);

                public static readonly Actions.Key ImportFromFile = nameof(ImportFromFile);

                public static readonly Actions.Key ExportToFile = nameof(ExportToFile);

                /// <summary>
                /// Built after the three action keys.
                /// </summary>
                public static readonly Actions.AllKey AllKeys = new Actions.AllKey();

                /// <summary>
                /// Key type for SystemSettings.Actions.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for SystemSettings.Actions.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for SystemSettings.Actions.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Container for the system settings pages; it has no fields or Key type.
            /// </summary>
            public static class Pages
            {
                /// <summary>
                /// Two keys for the other-settings page: CalibrationMinSamples and
                /// EnableSimpleLive.
                /// </summary>
                public static class OtherSettings
                {
                    /// <summary>
                    /// A label key only; no minimum sample count is stored with it here.
                    /// </summary>
                    public static readonly OtherSettings.Key CalibrationMinSamples = nameof(CalibrationMinSamples);

                    public static readonly OtherSettings.Key EnableSimpleLive = nameof(EnableSimpleLive);

                    /// <summary>
                    /// Follows both keys.
                    /// </summary>
                    public static readonly OtherSettings.AllKey AllKeys = new OtherSettings.AllKey();

                    /// <summary>
                    /// Key type for OtherSettings.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-backed key for OtherSettings.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Collection type for OtherSettings.AllKeys; passes false to AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Keys for the SentiloProtocolPage: a page name at this level and a SettingsTab
                /// group with a tab title and an enable flag.
                /// </summary>
                public static class SentiloProtocolPage
                {
                    /// <summary>
                    /// Typed as SentiloProtocolPage.Key, declared after the nested SettingsTab
                    /// class further down.
                    /// </summary>
                    public static readonly SentiloProtocolPage.Key PageName = nameof(PageName);

                    /// <summary>
                    /// Declared before the nested SettingsTab class, which has its own type
                    /// initializer, so the order of these two declarations does not affect either
                    /// group's initialization.
                    /// </summary>
                    public static readonly SentiloProtocolPage.AllKey AllKeys = new SentiloProtocolPage.AllKey();

                    /// <summary>
                    /// Settings tab for SentiloProtocolPage, a different class from
                    /// SofiaProtocolPage.SettingsTab although both hold TabTitle and
                    /// EnableProtocol.
                    /// </summary>
                    public static class SettingsTab
                    {
                        /// <summary>
                        /// Built by calling the constructor with a literal rather than through the
                        /// string operator; the result is the same, since that operator also calls
                        /// the constructor with one argument. Renaming this field, unlike the
                        /// nameof fields, leaves the text TabTitle unchanged.
                        /// </summary>
                        public static readonly SettingsTab.Key TabTitle = new SettingsTab.Key("TabTitle");

                        /// <summary>
                        /// Same text as SofiaProtocolPage.SettingsTab.EnableProtocol, with a
                        /// different Key type.
                        /// </summary>
                        public static readonly SettingsTab.Key EnableProtocol = nameof(EnableProtocol);

                        /// <summary>
                        /// Built after TabTitle and EnableProtocol.
                        /// </summary>
                        public static readonly SettingsTab.AllKey AllKeys = new SettingsTab.AllKey();

                        /// <summary>
                        /// Key type for this SettingsTab.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-backed key for this SettingsTab.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Collection type for this SettingsTab's AllKeys; passes false to
                        /// AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Key type for SentiloProtocolPage itself; PageName is its only field.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-backed key for SentiloProtocolPage.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Collection type for SentiloProtocolPage.AllKeys; passes false to
                    /// AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Keys for the installer information page: title, name, info and project fields at
                /// this level, and customer fields in the nested Customer group.
                /// </summary>
                public static class InstallerInfoPage
                {
                    /// <summary>
                    /// PageTitle and PageName are separate keys on this page.
                    /// </summary>
                    public static readonly InstallerInfoPage.Key PageTitle = nameof(PageTitle);

                    public static readonly InstallerInfoPage.Key PageName = nameof(PageName);

                    public static readonly InstallerInfoPage.Key PageInfo = nameof(PageInfo);

                    /// <summary>
                    /// ProjectName and ProjectDescription describe the project rather than the
                    /// customer, which has its own group below.
                    /// </summary>
                    public static readonly InstallerInfoPage.Key ProjectName = nameof(ProjectName);

                    public static readonly InstallerInfoPage.Key ProjectDescription = nameof(ProjectDescription);

                    /// <summary>
                    /// Follows the five page keys; Customer's fields belong to a separate type and
                    /// initialize separately.
                    /// </summary>
                    public static readonly InstallerInfoPage.AllKey AllKeys = new InstallerInfoPage.AllKey();

                    /// <summary>
                    /// Twenty customer keys: ten field labels and, for each, a matching key whose
                    /// text adds the suffix _Description, so Mail pairs with Mail_Description.
                    /// </summary>
                    public static class Customer
                    {
                        /// <summary>
                        /// Name here is Customer.Key, a different type from Program.Pages.Rtc.Name
                        /// and ProgramStep.Name.
                        /// </summary>
                        public static readonly Customer.Key Name = nameof(Name);

                        public static readonly Customer.Key Address = nameof(Address);

                        public static readonly Customer.Key PostalCode = nameof(PostalCode);

                        public static readonly Customer.Key City = nameof(City);

                        public static readonly Customer.Key Country = nameof(Country);

                        public static readonly Customer.Key PhoneNumber = nameof(PhoneNumber);

                        /// <summary>
                        /// Mail keeps the field's own spelling as its text.
                        /// </summary>
                        public static readonly Customer.Key Mail = nameof(Mail);

                        public static readonly Customer.Key WebPage = nameof(WebPage);

                        public static readonly Customer.Key ContactPerson = nameof(ContactPerson);

                        /// <summary>
                        /// Last of the ten label keys; the descriptions follow in the same order.
                        /// </summary>
                        public static readonly Customer.Key OrderInformation = nameof(OrderInformation);

                        /// <summary>
                        /// First description key; the ten descriptions run in the same order as the
                        /// labels above, so the nth description pairs with the nth label.
                        /// </summary>
                        public static readonly Customer.Key Name_Description = nameof(Name_Description);

                        public static readonly Customer.Key Address_Description = nameof(Address_Description);

                        public static readonly Customer.Key PostalCode_Description = nameof(PostalCode_Description);

                        public static readonly Customer.Key City_Description = nameof(City_Description);

                        public static readonly Customer.Key Country_Description = nameof(Country_Description);

                        public static readonly Customer.Key PhoneNumber_Description = nameof(PhoneNumber_Description);

                        public static readonly Customer.Key Mail_Description = nameof(Mail_Description);

                        public static readonly Customer.Key WebPage_Description = nameof(WebPage_Description);

                        public static readonly Customer.Key ContactPerson_Description = nameof(ContactPerson_Description);

                        /// <summary>
                        /// Last description key, pairing with OrderInformation.
                        /// </summary>
                        public static readonly Customer.Key OrderInformation_Description = nameof(OrderInformation_Description);

                        /// <summary>
                        /// Declared after all twenty keys.
                        /// </summary>
                        public static readonly Customer.AllKey AllKeys = new Customer.AllKey();

                        /// <summary>
                        /// Key type for Customer.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-backed key for Customer.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Collection type for Customer.AllKeys; passes false to AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Key type for InstallerInfoPage; the Customer group declares its own.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-backed key for InstallerInfoPage.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Collection type for InstallerInfoPage.AllKeys; passes false to AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Keys for the module tags page: a page name followed by twenty-one module-type
                /// tag keys.
                /// </summary>
                public static class ModuleTagsPage
                {
                    /// <summary>
                    /// PageName heads the page; the tag keys follow it in alphabetical order of
                    /// their field names, apart from TiltingCurtain placed before SmokeSensor.
                    /// </summary>
                    public static readonly ModuleTagsPage.Key PageName = nameof(PageName);

                    public static readonly ModuleTagsPage.Key AnalogueInput = nameof(AnalogueInput);

                    public static readonly ModuleTagsPage.Key AnalogOutput = nameof(AnalogOutput);

                    public static readonly ModuleTagsPage.Key CarPark = nameof(CarPark);

                    public static readonly ModuleTagsPage.Key Dimmer = nameof(Dimmer);

                    public static readonly ModuleTagsPage.Key HumiditySensor = nameof(HumiditySensor);

                    public static readonly ModuleTagsPage.Key KeyPad = nameof(KeyPad);

                    public static readonly ModuleTagsPage.Key InputModule = nameof(InputModule);

                    public static readonly ModuleTagsPage.Key IoModule = nameof(IoModule);

                    public static readonly ModuleTagsPage.Key LuxSensor = nameof(LuxSensor);

                    public static readonly ModuleTagsPage.Key MasterGenerator = nameof(MasterGenerator);

                    /// <summary>
                    /// Pir is used as the field name and text as written.
                    /// </summary>
                    public static readonly ModuleTagsPage.Key Pir = nameof(Pir);

                    public static readonly ModuleTagsPage.Key RelayModule = nameof(RelayModule);

                    public static readonly ModuleTagsPage.Key TiltingCurtain = nameof(TiltingCurtain);

                    public static readonly ModuleTagsPage.Key SmokeSensor = nameof(SmokeSensor);

                    /// <summary>
                    /// Inside this class the name Switch refers to this field, not to the
                    /// Function.Switch class, because lookup finds the member first.
                    /// </summary>
                    public static readonly ModuleTagsPage.Key Switch = nameof(Switch);

                    public static readonly ModuleTagsPage.Key TemperatureDisplay = nameof(TemperatureDisplay);

                    public static readonly ModuleTagsPage.Key TemperatureSensor = nameof(TemperatureSensor);

                    public static readonly ModuleTagsPage.Key Triac = nameof(Triac);

                    public static readonly ModuleTagsPage.Key WaterSensor = nameof(WaterSensor);

                    public static readonly ModuleTagsPage.Key WindSensor = nameof(WindSensor);

                    /// <summary>
                    /// Wireless is the last of the twenty-one tag keys.
                    /// </summary>
                    public static readonly ModuleTagsPage.Key Wireless = nameof(Wireless);

                    /// <summary>
                    /// Built after the page name and all tag keys.
                    /// </summary>
                    public static readonly ModuleTagsPage.AllKey AllKeys = new ModuleTagsPage.AllKey();

                    /// <summary>
                    /// Key type for ModuleTagsPage.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-backed key for ModuleTagsPage.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Collection type for ModuleTagsPage.AllKeys; passes false to AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Keys for the SofiaProtocolPage: a title and name here, and settings, advanced
                /// settings and logs tab groups nested inside.
                /// </summary>
                public static class SofiaProtocolPage
                {
                    /// <summary>
                    /// PageTitle and PageName are this page's only direct keys, typed as
                    /// SofiaProtocolPage.Key.
                    /// </summary>
                    public static readonly SofiaProtocolPage.Key PageTitle = nameof(PageTitle);

                    public static readonly SofiaProtocolPage.Key PageName = nameof(PageName);

                    /// <summary>
                    /// Declared before the nested tab classes, which initialize separately, so
                    /// their order does not matter for this field.
                    /// </summary>
                    public static readonly SofiaProtocolPage.AllKey AllKeys = new SofiaProtocolPage.AllKey();

                    /// <summary>
                    /// Six keys for the settings tab: title, enable flag, CupsNumber, server URL,
                    /// SSL certificate and the time format flag, plus a nested group listing
                    /// certificate types.
                    /// </summary>
                    public static class SettingsTab
                    {
                        /// <summary>
                        /// Unlike the SentiloProtocolPage tab, this TabTitle uses nameof, so
                        /// renaming the field changes its text.
                        /// </summary>
                        public static readonly SettingsTab.Key TabTitle = nameof(TabTitle);

                        public static readonly SettingsTab.Key EnableProtocol = nameof(EnableProtocol);

                        public static readonly SettingsTab.Key CupsNumber = nameof(CupsNumber);

                        public static readonly SettingsTab.Key ServerUrl = nameof(ServerUrl);

                        /// <summary>
                        /// SslCertificate labels the choice, while the nested SslCertificateTypes
                        /// group holds the options.
                        /// </summary>
                        public static readonly SettingsTab.Key SslCertificate = nameof(SslCertificate);

                        public static readonly SettingsTab.Key UseCestTimeFormat = nameof(UseCestTimeFormat);

                        /// <summary>
                        /// Built after the six tab keys; SslCertificateTypes has its own
                        /// collection.
                        /// </summary>
                        public static readonly SettingsTab.AllKey AllKeys = new SettingsTab.AllKey();

                        /// <summary>
                        /// Two options for the SSL certificate choice, Production and Test.
                        /// </summary>
                        public static class SslCertificateTypes
                        {
                            public static readonly SslCertificateTypes.Key Production = nameof(Production);

                            /// <summary>
                            /// Test is the second and last option key.
                            /// </summary>
                            public static readonly SslCertificateTypes.Key Test = nameof(Test);

                            /// <summary>
                            /// Follows both option keys.
                            /// </summary>
                            public static readonly SslCertificateTypes.AllKey AllKeys = new SslCertificateTypes.AllKey();

                            /// <summary>
                            /// Key type for SslCertificateTypes.
                            /// </summary>
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }
                            }

                            /// <summary>
                            /// String-backed key for SslCertificateTypes.
                            /// </summary>
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null)
                                    : base(key, str)
                                {
                                }

                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }
                            }

                            /// <summary>
                            /// Collection type for SslCertificateTypes.AllKeys; passes false to
                            /// AllKeysBase.
                            /// </summary>
                            public class AllKey : AllKeysBase
                            {
                                public AllKey()
                                    : base(false)
                                {
                                }
                            }
                        }

                        /// <summary>
                        /// Key type for SofiaProtocolPage.SettingsTab.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-backed key for this SettingsTab.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Collection type for this SettingsTab's AllKeys; passes false to
                        /// AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Eight keys for the advanced settings tab: title, controller MAC address and
                    /// serial number, a read-parameters action and four timing settings, plus a
                    /// DefaultValues group.
                    /// </summary>
                    public static class AdvancedSettingsTab
                    {
                        public static readonly AdvancedSettingsTab.Key TabTitle = nameof(TabTitle);

                        /// <summary>
                        /// ControllerMacAddress and ControllerSerialNumber are label keys only; no
                        /// address or number is stored with them.
                        /// </summary>
                        public static readonly AdvancedSettingsTab.Key ControllerMacAddress = nameof(ControllerMacAddress);

                        public static readonly AdvancedSettingsTab.Key ControllerSerialNumber = nameof(ControllerSerialNumber);

                        public static readonly AdvancedSettingsTab.Key ReadParamsFromController = nameof(ReadParamsFromController);

                        /// <summary>
                        /// The four timing keys from here down share their texts with the four in
                        /// DefaultValues, each in its own Key type.
                        /// </summary>
                        public static readonly AdvancedSettingsTab.Key BulkInterval = nameof(BulkInterval);

                        public static readonly AdvancedSettingsTab.Key BulkTimeout = nameof(BulkTimeout);

                        public static readonly AdvancedSettingsTab.Key LibraryLockInterval = nameof(LibraryLockInterval);

                        public static readonly AdvancedSettingsTab.Key SendTimeout = nameof(SendTimeout);

                        /// <summary>
                        /// Built after all eight tab keys.
                        /// </summary>
                        public static readonly AdvancedSettingsTab.AllKey AllKeys = new AdvancedSettingsTab.AllKey();

                        /// <summary>
                        /// Four keys whose texts repeat the tab's timing keys, BulkInterval,
                        /// BulkTimeout, LibraryLockInterval and SendTimeout, but typed as
                        /// DefaultValues.Key so code can tell the two sets apart.
                        /// </summary>
                        public static class DefaultValues
                        {
                            /// <summary>
                            /// Same text as AdvancedSettingsTab.BulkInterval; only the field type
                            /// distinguishes them.
                            /// </summary>
                            public static readonly DefaultValues.Key BulkInterval = nameof(BulkInterval);

                            public static readonly DefaultValues.Key BulkTimeout = nameof(BulkTimeout);

                            public static readonly DefaultValues.Key LibraryLockInterval = nameof(LibraryLockInterval);

                            /// <summary>
                            /// Last of the four default-value keys.
                            /// </summary>
                            public static readonly DefaultValues.Key SendTimeout = nameof(SendTimeout);

                            /// <summary>
                            /// Follows all four keys.
                            /// </summary>
                            public static readonly DefaultValues.AllKey AllKeys = new DefaultValues.AllKey();

                            /// <summary>
                            /// Key type for DefaultValues.
                            /// </summary>
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }
                            }

                            /// <summary>
                            /// String-backed key for DefaultValues.
                            /// </summary>
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null)
                                    : base(key, str)
                                {
                                }

                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }
                            }

                            /// <summary>
                            /// Collection type for DefaultValues.AllKeys; passes false to
                            /// AllKeysBase.
                            /// </summary>
                            public class AllKey : AllKeysBase
                            {
                                public AllKey()
                                    : base(false)
                                {
                                }
                            }
                        }

                        /// <summary>
                        /// Key type for AdvancedSettingsTab.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-backed key for AdvancedSettingsTab.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Collection type for AdvancedSettingsTab.AllKeys; passes false to
                        /// AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Logs tab, holding only its title key.
                    /// </summary>
                    public static class LogsTab
                    {
                        public static readonly LogsTab.Key TabTitle = nameof(TabTitle);

                        /// <summary>
                        /// Follows TabTitle, the group's only key.
                        /// </summary>
                        public static readonly LogsTab.AllKey AllKeys = new LogsTab.AllKey();

                        /// <summary>
                        /// Key type for LogsTab.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-backed key for LogsTab.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Collection type for LogsTab.AllKeys; passes false to AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Key type for SofiaProtocolPage, used by PageTitle and PageName.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-backed key for SofiaProtocolPage.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Collection type for SofiaProtocolPage.AllKeys; passes false to AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keys for the car park settings wizard: a title, a subtitle and an Actions group with
        /// Open.
        /// </summary>
        public static class CarparkSettings
        {
            /// <summary>
            /// Plain Key resolves to CarparkSettings.Key, declared below the Actions group.
            /// </summary>
            public static readonly Key WizardTitle = nameof(WizardTitle);

            public static readonly Key WizardSubtitle = nameof(WizardSubtitle);

            /// <summary>
            /// Follows the title and subtitle keys.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Single action key for opening the car park settings wizard.
            /// </summary>
            public static class Actions
            {
                public static readonly Actions.Key Open = nameof(Open);

                public static readonly Actions.AllKey AllKeys = new Actions.AllKey();

                /// <summary>
                /// Key type for CarparkSettings.Actions.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for CarparkSettings.Actions.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for CarparkSettings.Actions.AllKeys; passes false to
                /// AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Key type for CarparkSettings.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey)
                {
                }

                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// String-backed key for CarparkSettings.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str)
                {
                }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// Collection type for CarparkSettings.AllKeys; passes false to AllKeysBase.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey()
                    : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Sixty-three shared wizard keys: eleven general labels, twelve months, seven weekdays,
        /// thirty-one day-of-month keys and MinValue and MaxValue, plus Activity, ActionOn and
        /// Signal groups nested inside.
        /// </summary>
        public static class CommonEntries
        {
            /// <summary>
            /// Options opens the eleven general labels, which run through ControlledOutputs.
            /// </summary>
            public static readonly CommonEntries.Key Options = nameof(Options);

            public static readonly CommonEntries.Key InputSignals = nameof(InputSignals);

            public static readonly CommonEntries.Key ResetSignals = nameof(ResetSignals);

            public static readonly CommonEntries.Key OutputSignals = nameof(OutputSignals);

            public static readonly CommonEntries.Key FeedbackSignals = nameof(FeedbackSignals);

            public static readonly CommonEntries.Key GroupAdjustment = nameof(GroupAdjustment);

            public static readonly CommonEntries.Key Calendars = nameof(Calendars);

            public static readonly CommonEntries.Key FunctionInputs = nameof(FunctionInputs);

            public static readonly CommonEntries.Key ColorTable = nameof(ColorTable);

            /// <summary>
            /// ControlledOutput and ControlledOutputs below are separate keys for singular and
            /// plural, with different text.
            /// </summary>
            public static readonly CommonEntries.Key ControlledOutput = nameof(ControlledOutput);

            public static readonly CommonEntries.Key ControlledOutputs = nameof(ControlledOutputs);

            /// <summary>
            /// Months run January to December in calendar order, twelve keys with the month names
            /// as text.
            /// </summary>
            public static readonly CommonEntries.Key January = nameof(January);

            public static readonly CommonEntries.Key February = nameof(February);

            public static readonly CommonEntries.Key March = nameof(March);

            public static readonly CommonEntries.Key April = nameof(April);

            public static readonly CommonEntries.Key May = nameof(May);

            public static readonly CommonEntries.Key June = nameof(June);

            public static readonly CommonEntries.Key July = nameof(July);

            public static readonly CommonEntries.Key August = nameof(August);

            public static readonly CommonEntries.Key September = nameof(September);

            public static readonly CommonEntries.Key October = nameof(October);

            public static readonly CommonEntries.Key November = nameof(November);

            public static readonly CommonEntries.Key December = nameof(December);

            /// <summary>
            /// Weekdays start at Sunday, matching the order of the DayOfWeek enumeration, and run
            /// to Saturday.
            /// </summary>
            public static readonly CommonEntries.Key Sunday = nameof(Sunday);

            public static readonly CommonEntries.Key Monday = nameof(Monday);

            public static readonly CommonEntries.Key Tuesday = nameof(Tuesday);

            public static readonly CommonEntries.Key Wednesday = nameof(Wednesday);

            public static readonly CommonEntries.Key Thursday = nameof(Thursday);

            public static readonly CommonEntries.Key Friday = nameof(Friday);

            public static readonly CommonEntries.Key Saturday = nameof(Saturday);

            /// <summary>
            /// Day keys use two digits, Day01 to Day31; a name built from day 7 must be Day07, and
            /// Day7 matches no field.
            /// </summary>
            public static readonly CommonEntries.Key Day01 = nameof(Day01);

            public static readonly CommonEntries.Key Day02 = nameof(Day02);

            public static readonly CommonEntries.Key Day03 = nameof(Day03);

            public static readonly CommonEntries.Key Day04 = nameof(Day04);

            public static readonly CommonEntries.Key Day05 = nameof(Day05);

            public static readonly CommonEntries.Key Day06 = nameof(Day06);

            public static readonly CommonEntries.Key Day07 = nameof(Day07);

            public static readonly CommonEntries.Key Day08 = nameof(Day08);

            public static readonly CommonEntries.Key Day09 = nameof(Day09);

            public static readonly CommonEntries.Key Day10 = nameof(Day10);

            public static readonly CommonEntries.Key Day11 = nameof(Day11);

            public static readonly CommonEntries.Key Day12 = nameof(Day12);

            public static readonly CommonEntries.Key Day13 = nameof(Day13);

            public static readonly CommonEntries.Key Day14 = nameof(Day14);

            public static readonly CommonEntries.Key Day15 = nameof(Day15);

            public static readonly CommonEntries.Key Day16 = nameof(Day16);

            public static readonly CommonEntries.Key Day17 = nameof(Day17);

            public static readonly CommonEntries.Key Day18 = nameof(Day18);

            public static readonly CommonEntries.Key Day19 = nameof(Day19);

            public static readonly CommonEntries.Key Day20 = nameof(Day20);

            public static readonly CommonEntries.Key Day21 = nameof(Day21);

            public static readonly CommonEntries.Key Day22 = nameof(Day22);

            public static readonly CommonEntries.Key Day23 = nameof(Day23);

            public static readonly CommonEntries.Key Day24 = nameof(Day24);

            public static readonly CommonEntries.Key Day25 = nameof(Day25);

            public static readonly CommonEntries.Key Day26 = nameof(Day26);

            public static readonly CommonEntries.Key Day27 = nameof(Day27);

            public static readonly CommonEntries.Key Day28 = nameof(Day28);

            public static readonly CommonEntries.Key Day29 = nameof(Day29);

            public static readonly CommonEntries.Key Day30 = nameof(Day30);

            /// <summary>
            /// Day31 is the last day key; there is no Day00 or Day32.
            /// </summary>
            public static readonly CommonEntries.Key Day31 = nameof(Day31);

            /// <summary>
            /// Uses a literal, not nameof, so renaming this field leaves the text MinValue
            /// unchanged; the value it yields is the same string nameof would give.
            /// </summary>
            public static readonly CommonEntries.Key MinValue = "MinValue";

            /// <summary>
            /// Also a literal, like MinValue above.
            /// </summary>
            public static readonly CommonEntries.Key MaxValue = "MaxValue";

            /// <summary>
            /// Declared after all sixty-three keys so each is assigned before this AllKey is
            /// constructed.
            /// </summary>
            public static readonly CommonEntries.AllKey AllKeys = new CommonEntries.AllKey();

            /// <summary>
            /// Eight keys for an activity entry: enable flag, time, month days, months, weekdays,
            /// level, action and description.
            /// </summary>
            public static class Activity
            {
                public static readonly Activity.Key Enable = nameof(Enable);

                public static readonly Activity.Key Time = nameof(Time);

                /// <summary>
                /// MonthDays, Months and WeekDays label the schedule fields; the individual day,
                /// month and weekday names are the parent CommonEntries keys.
                /// </summary>
                public static readonly Activity.Key MonthDays = nameof(MonthDays);

                public static readonly Activity.Key Months = nameof(Months);

                public static readonly Activity.Key WeekDays = nameof(WeekDays);

                public static readonly Activity.Key Level = nameof(Level);

                /// <summary>
                /// Action here is an Activity.Key, a different type from Light's
                /// SignalSequencesPage.Action.
                /// </summary>
                public static readonly Activity.Key Action = nameof(Action);

                public static readonly Activity.Key Description = nameof(Description);

                /// <summary>
                /// Built after all eight activity keys.
                /// </summary>
                public static readonly Activity.AllKey AllKeys = new Activity.AllKey();

                /// <summary>
                /// Key type for Activity.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for Activity.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for Activity.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Keys for choosing when an action fires: a title plus Rising, ShortPulse, LongPulse,
            /// VeryLongPulse, Falling and EveryChange. The pulse keys say Pulse, while the signal
            /// command grids above say Press, so their texts never coincide.
            /// </summary>
            public static class ActionOn
            {
                public static readonly ActionOn.Key Title = nameof(Title);

                /// <summary>
                /// Rising is also a prefix in the signal command grids, but here it is a whole key
                /// of its own.
                /// </summary>
                public static readonly ActionOn.Key Rising = nameof(Rising);

                public static readonly ActionOn.Key ShortPulse = nameof(ShortPulse);

                public static readonly ActionOn.Key LongPulse = nameof(LongPulse);

                public static readonly ActionOn.Key VeryLongPulse = nameof(VeryLongPulse);

                public static readonly ActionOn.Key Falling = nameof(Falling);

                /// <summary>
                /// EveryChange has no counterpart in the signal command grids.
                /// </summary>
                public static readonly ActionOn.Key EveryChange = nameof(EveryChange);

                /// <summary>
                /// Follows all seven keys.
                /// </summary>
                public static readonly ActionOn.AllKey AllKeys = new ActionOn.AllKey();

                /// <summary>
                /// Key type for ActionOn.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for ActionOn.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for ActionOn.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Signal group, holding only WorkMode.
            /// </summary>
            public static class Signal
            {
                public static readonly Signal.Key WorkMode = nameof(WorkMode);

                /// <summary>
                /// Follows WorkMode, the group's only key.
                /// </summary>
                public static readonly Signal.AllKey AllKeys = new Signal.AllKey();

                /// <summary>
                /// Key type for Signal.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for Signal.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for Signal.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Key type for the top-level CommonEntries, used by all sixty-three of its direct
            /// keys.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey)
                {
                }

                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// String-backed key for the top-level CommonEntries.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str)
                {
                }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// Collection type for the top-level CommonEntries.AllKeys; passes false to
            /// AllKeysBase.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey()
                    : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Groups the controller wizards: password, network parameters, dynamic DNS and date and
        /// time. Controller itself holds no key fields.
        /// </summary>
        public static class Controller
        {
            /// <summary>
            /// Controller has no key fields, so this AllKey is built without any key at this level
            /// preceding it.
            /// </summary>
            public static readonly Controller.AllKey AllKeys = new Controller.AllKey();

            /// <summary>
            /// Password wizard group; its only key is the Open action in the nested Actions class.
            /// </summary>
            public static class SetPassword
            {
                /// <summary>
                /// SetPassword has no direct key fields before this collection.
                /// </summary>
                public static readonly SetPassword.AllKey AllKeys = new SetPassword.AllKey();

                /// <summary>
                /// Holds Open for the password wizard.
                /// </summary>
                public static class Actions
                {
                    public static readonly Actions.Key Open = nameof(Open);

                    public static readonly Actions.AllKey AllKeys = new Actions.AllKey();

                    /// <summary>
                    /// Key type for SetPassword.Actions.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-backed key for SetPassword.Actions.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Collection type for SetPassword.Actions.AllKeys; passes false to
                    /// AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Key type for SetPassword.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for SetPassword.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for SetPassword.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Network parameters wizard group; like SetPassword, its only key is the Open action.
            /// </summary>
            public static class SetNetworkParams
            {
                public static readonly SetNetworkParams.AllKey AllKeys = new SetNetworkParams.AllKey();

                /// <summary>
                /// Holds Open for the network parameters wizard.
                /// </summary>
                public static class Actions
                {
                    public static readonly Actions.Key Open = nameof(Open);

                    public static readonly Actions.AllKey AllKeys = new Actions.AllKey();

                    /// <summary>
                    /// Key type for SetNetworkParams.Actions.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-backed key for SetNetworkParams.Actions.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Collection type for SetNetworkParams.Actions.AllKeys; passes false to
                    /// AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Key type for SetNetworkParams.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for SetNetworkParams.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for SetNetworkParams.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Eight keys for the dynamic DNS wizard: title, subtitle, domain, enable flag,
            /// provider, user, password label and a send-settings action, plus an Actions group
            /// with Open.
            /// </summary>
            public static class SetDynamicDns
            {
                public static readonly SetDynamicDns.Key WizardTitle = nameof(WizardTitle);

                public static readonly SetDynamicDns.Key WizardSubtitle = nameof(WizardSubtitle);

                public static readonly SetDynamicDns.Key Domain = nameof(Domain);

                /// <summary>
                /// EnableDynDns is the wizard's on and off label; the domain and provider labels
                /// sit beside it.
                /// </summary>
                public static readonly SetDynamicDns.Key EnableDynDns = nameof(EnableDynDns);

                public static readonly SetDynamicDns.Key Provider = nameof(Provider);

                public static readonly SetDynamicDns.Key User = nameof(User);

                /// <summary>
                /// A label key only; the text is the field name Password, and no credential is held
                /// here.
                /// </summary>
                public static readonly SetDynamicDns.Key Password = nameof(Password);

                /// <summary>
                /// Same text as SendSettingsToController in DateTimeTab and NtpSettingsTab, each
                /// with its own Key type.
                /// </summary>
                public static readonly SetDynamicDns.Key SendSettingsToController = nameof(SendSettingsToController);

                /// <summary>
                /// Built after all eight wizard keys.
                /// </summary>
                public static readonly SetDynamicDns.AllKey AllKeys = new SetDynamicDns.AllKey();

                /// <summary>
                /// Holds Open for the dynamic DNS wizard.
                /// </summary>
                public static class Actions
                {
                    public static readonly Actions.Key Open = nameof(Open);

                    public static readonly Actions.AllKey AllKeys = new Actions.AllKey();

                    /// <summary>
                    /// Key type for SetDynamicDns.Actions.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-backed key for SetDynamicDns.Actions.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Collection type for SetDynamicDns.Actions.AllKeys; passes false to
                    /// AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Key type for SetDynamicDns.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for SetDynamicDns.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for SetDynamicDns.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Date and time wizard: a title, subtitle and password-protection note, an Actions
            /// group, and DateTimeTab and NtpSettingsTab groups.
            /// </summary>
            public static class SetDateAndTime
            {
                public static readonly SetDateAndTime.Key WizardTitle = nameof(WizardTitle);

                public static readonly SetDateAndTime.Key WizardSubtitle = nameof(WizardSubtitle);

                /// <summary>
                /// Text ChangedProtectedByPassword, a label key with no password data.
                /// </summary>
                public static readonly SetDateAndTime.Key ChangedProtectedByPassword = nameof(ChangedProtectedByPassword);

                /// <summary>
                /// Built after the three wizard keys; the tab groups initialize separately.
                /// </summary>
                public static readonly SetDateAndTime.AllKey AllKeys = new SetDateAndTime.AllKey();

                /// <summary>
                /// Holds Open for the date and time wizard.
                /// </summary>
                public static class Actions
                {
                    public static readonly Actions.Key Open = nameof(Open);

                    public static readonly Actions.AllKey AllKeys = new Actions.AllKey();

                    /// <summary>
                    /// Key type for SetDateAndTime.Actions.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-backed key for SetDateAndTime.Actions.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Collection type for SetDateAndTime.Actions.AllKeys; passes false to
                    /// AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Three keys for the date and time tab: title, synchronize-with-PC option and
                /// send-settings action.
                /// </summary>
                public static class DateTimeTab
                {
                    public static readonly DateTimeTab.Key TabTitle = nameof(TabTitle);

                    public static readonly DateTimeTab.Key SynchronizeWithPc = nameof(SynchronizeWithPc);

                    /// <summary>
                    /// Same text as NtpSettingsTab.SendSettingsToController; the field type tells
                    /// the tabs apart.
                    /// </summary>
                    public static readonly DateTimeTab.Key SendSettingsToController = nameof(SendSettingsToController);

                    /// <summary>
                    /// Follows all three tab keys.
                    /// </summary>
                    public static readonly DateTimeTab.AllKey AllKeys = new DateTimeTab.AllKey();

                    /// <summary>
                    /// Key type for DateTimeTab.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-backed key for DateTimeTab.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Collection type for DateTimeTab.AllKeys; passes false to AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Eight keys for the NTP settings tab: title, enable flag, default and additional
                /// server entries, a send-settings action and add, remove and insert server
                /// actions.
                /// </summary>
                public static class NtpSettingsTab
                {
                    public static readonly NtpSettingsTab.Key TabTitle = nameof(TabTitle);

                    public static readonly NtpSettingsTab.Key EnableNtpTimeUpdate = nameof(EnableNtpTimeUpdate);

                    /// <summary>
                    /// AddDefaultServers and AddServer below are different keys; one refers to the
                    /// default server set, the other to a single entry.
                    /// </summary>
                    public static readonly NtpSettingsTab.Key AddDefaultServers = nameof(AddDefaultServers);

                    public static readonly NtpSettingsTab.Key AdditionalServer = nameof(AdditionalServer);

                    public static readonly NtpSettingsTab.Key SendSettingsToController = nameof(SendSettingsToController);

                    public static readonly NtpSettingsTab.Key AddServer = nameof(AddServer);

                    public static readonly NtpSettingsTab.Key RemoveServer = nameof(RemoveServer);

                    /// <summary>
                    /// InsertAdditionalServer is separate from AddServer and AdditionalServer, each
                    /// with its own text.
                    /// </summary>
                    public static readonly NtpSettingsTab.Key InsertAdditionalServer = nameof(InsertAdditionalServer);

                    /// <summary>
                    /// Built after all eight NTP keys.
                    /// </summary>
                    public static readonly NtpSettingsTab.AllKey AllKeys = new NtpSettingsTab.AllKey();

                    /// <summary>
                    /// Key type for NtpSettingsTab.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-backed key for NtpSettingsTab.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Collection type for NtpSettingsTab.AllKeys; passes false to AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Key type for SetDateAndTime, used by its three wizard-level keys.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for SetDateAndTime.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for SetDateAndTime.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Key type for Controller; Controller has no direct key fields, and each nested wizard
            /// declares its own Key.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey)
                {
                }

                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// String-backed key for Controller.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str)
                {
                }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// Collection type for Controller.AllKeys; passes false to AllKeysBase.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey()
                    : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Database manager group; its only key is the Open action.
        /// </summary>
        public static class DatabaseManager
        {
            /// <summary>
            /// DatabaseManager has no direct key fields before this collection.
            /// </summary>
            public static readonly DatabaseManager.AllKey AllKeys = new DatabaseManager.AllKey();

            /// <summary>
            /// Holds Open for the database manager.
            /// </summary>
            public static class Actions
            {
                public static readonly Actions.Key Open = nameof(Open);

                public static readonly Actions.AllKey AllKeys = new Actions.AllKey();

                /// <summary>
                /// Key type for DatabaseManager.Actions.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for DatabaseManager.Actions.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for DatabaseManager.Actions.AllKeys; passes false to
                /// AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Key type for DatabaseManager.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey)
                {
                }

                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// String-backed key for DatabaseManager.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str)
                {
                }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// Collection type for DatabaseManager.AllKeys; passes false to AllKeysBase.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey()
                    : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Keys for the wizard that imports an old configuration: title and subtitle only.
        /// </summary>
        public static class ImportOldConfig
        {
            /// <summary>
            /// Plain Key resolves to ImportOldConfig.Key.
            /// </summary>
            public static readonly Key WizardTitle = nameof(WizardTitle);

            public static readonly Key WizardSubtitle = nameof(WizardSubtitle);

            /// <summary>
            /// Follows the title and subtitle.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Key type for ImportOldConfig.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey)
                {
                }

                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// String-backed key for ImportOldConfig.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str)
                {
                }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// Collection type for ImportOldConfig.AllKeys; passes false to AllKeysBase.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey()
                    : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Location wizards, split into AddLocation and EditLocation; Location itself holds no key
        /// fields.
        /// </summary>
        public static class Location
        {
            public static readonly Location.AllKey AllKeys = new Location.AllKey();

            /// <summary>
            /// Three keys for adding a location: title, Family and Description.
            /// </summary>
            public static class AddLocation
            {
                public static readonly AddLocation.Key WizardTitle = nameof(WizardTitle);

                public static readonly AddLocation.Key Family = nameof(Family);

                /// <summary>
                /// Description here is an AddLocation.Key, a different type from
                /// CommonEntries.Activity.Description.
                /// </summary>
                public static readonly AddLocation.Key Description = nameof(Description);

                /// <summary>
                /// Built after all three keys.
                /// </summary>
                public static readonly AddLocation.AllKey AllKeys = new AddLocation.AllKey();

                /// <summary>
                /// Key type for AddLocation.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for AddLocation.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for AddLocation.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Edit-location wizard, holding only its title, which shares its text with
            /// AddLocation.WizardTitle.
            /// </summary>
            public static class EditLocation
            {
                public static readonly EditLocation.Key WizardTitle = nameof(WizardTitle);

                public static readonly EditLocation.AllKey AllKeys = new EditLocation.AllKey();

                /// <summary>
                /// Key type for EditLocation.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for EditLocation.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for EditLocation.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Key type for Location.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey)
                {
                }

                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// String-backed key for Location.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str)
                {
                }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// Collection type for Location.AllKeys; passes false to AllKeysBase.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey()
                    : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Master generator wizards for adding and editing, each with a title and subtitle;
        /// MasterGenerator itself has no key fields.
        /// </summary>
        public static class MasterGenerator
        {
            public static readonly MasterGenerator.AllKey AllKeys = new MasterGenerator.AllKey();

            /// <summary>
            /// Add wizard keys: title and subtitle.
            /// </summary>
            public static class AddMasterGenerator
            {
                public static readonly AddMasterGenerator.Key WizardTitle = nameof(WizardTitle);

                public static readonly AddMasterGenerator.Key WizardSubtitle = nameof(WizardSubtitle);

                /// <summary>
                /// Follows both keys.
                /// </summary>
                public static readonly AddMasterGenerator.AllKey AllKeys = new AddMasterGenerator.AllKey();

                /// <summary>
                /// Key type for AddMasterGenerator.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for AddMasterGenerator.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for AddMasterGenerator.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Edit wizard keys, with the same two texts as the add wizard but their own Key type.
            /// </summary>
            public static class EditMasterGenerator
            {
                public static readonly EditMasterGenerator.Key WizardTitle = nameof(WizardTitle);

                public static readonly EditMasterGenerator.Key WizardSubtitle = nameof(WizardSubtitle);

                /// <summary>
                /// Follows both keys.
                /// </summary>
                public static readonly EditMasterGenerator.AllKey AllKeys = new EditMasterGenerator.AllKey();

                /// <summary>
                /// Key type for EditMasterGenerator.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for EditMasterGenerator.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for EditMasterGenerator.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Key type for MasterGenerator.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey)
                {
                }

                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// String-backed key for MasterGenerator.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str)
                {
                }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// Collection type for MasterGenerator.AllKeys; passes false to AllKeysBase.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey()
                    : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Module wizards: module type names, including a Modbus subtree, and add and edit wizard
        /// titles.
        /// </summary>
        public static class Module
        {
            public static readonly Module.AllKey AllKeys = new Module.AllKey();

            /// <summary>
            /// Module type keys: GenericModule at this level and Modbus serial and TCP/IP variants
            /// nested below.
            /// </summary>
            public static class ModuleTypes
            {
                /// <summary>
                /// GenericModule is the only key typed as ModuleTypes.Key.
                /// </summary>
                public static readonly ModuleTypes.Key GenericModule = nameof(GenericModule);

                public static readonly ModuleTypes.AllKey AllKeys = new ModuleTypes.AllKey();

                /// <summary>
                /// Modbus types, split into Serial, with Master and Slave port keys, and TcpIp.
                /// </summary>
                public static class Modbus
                {
                    public static readonly Modbus.AllKey AllKeys = new Modbus.AllKey();

                    /// <summary>
                    /// Serial Modbus types; Serial holds no keys itself, only the Master and Slave
                    /// groups.
                    /// </summary>
                    public static class Serial
                    {
                        public static readonly Serial.AllKey AllKeys = new Serial.AllKey();

                        /// <summary>
                        /// Serial master keys for two ports, Port1 and Port2.
                        /// </summary>
                        public static class Master
                        {
                            /// <summary>
                            /// Port1 and Port2 here share their texts with the Slave group's port
                            /// keys; the type separates master from slave.
                            /// </summary>
                            public static readonly Master.Key Port1 = nameof(Port1);

                            public static readonly Master.Key Port2 = nameof(Port2);

                            /// <summary>
                            /// Built after both port keys.
                            /// </summary>
                            public static readonly Master.AllKey AllKeys = new Master.AllKey();

                            /// <summary>
                            /// Key type for Serial.Master.
                            /// </summary>
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }
                            }

                            /// <summary>
                            /// String-backed key for Serial.Master.
                            /// </summary>
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null)
                                    : base(key, str)
                                {
                                }

                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }
                            }

                            /// <summary>
                            /// Collection type for Serial.Master.AllKeys; passes false to
                            /// AllKeysBase.
                            /// </summary>
                            public class AllKey : AllKeysBase
                            {
                                public AllKey()
                                    : base(false)
                                {
                                }
                            }
                        }

                        /// <summary>
                        /// Serial slave keys for the same two ports as Master.
                        /// </summary>
                        public static class Slave
                        {
                            public static readonly Slave.Key Port1 = nameof(Port1);

                            public static readonly Slave.Key Port2 = nameof(Port2);

                            /// <summary>
                            /// Built after both port keys.
                            /// </summary>
                            public static readonly Slave.AllKey AllKeys = new Slave.AllKey();

                            /// <summary>
                            /// Key type for Serial.Slave.
                            /// </summary>
                            public class Key : BaseKey
                            {
                                public Key(string key, BaseKey oldResxKey = null)
                                    : base(key, oldResxKey)
                                {
                                }

                                public static implicit operator Key(string key)
                                {
                                    return new Key(key);
                                }
                            }

                            /// <summary>
                            /// String-backed key for Serial.Slave.
                            /// </summary>
                            public class StringKey : BaseStringKey
                            {
                                public StringKey(string key, string str = null)
                                    : base(key, str)
                                {
                                }

                                public static implicit operator StringKey(string key)
                                {
                                    return new StringKey(key);
                                }
                            }

                            /// <summary>
                            /// Collection type for Serial.Slave.AllKeys; passes false to
                            /// AllKeysBase.
                            /// </summary>
                            public class AllKey : AllKeysBase
                            {
                                public AllKey()
                                    : base(false)
                                {
                                }
                            }
                        }

                        /// <summary>
                        /// Key type for Serial.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-backed key for Serial.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Collection type for Serial.AllKeys; passes false to AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// TCP/IP Modbus type keys: Master, MasterDct and Slave.
                    /// </summary>
                    public static class TcpIp
                    {
                        /// <summary>
                        /// Inside TcpIp the name Master refers to this field; the Serial.Master
                        /// class is a sibling branch and does not clash with it.
                        /// </summary>
                        public static readonly TcpIp.Key Master = nameof(Master);

                        public static readonly TcpIp.Key MasterDct = nameof(MasterDct);

                        public static readonly TcpIp.Key Slave = nameof(Slave);

                        /// <summary>
                        /// Built after all three keys.
                        /// </summary>
                        public static readonly TcpIp.AllKey AllKeys = new TcpIp.AllKey();

                        /// <summary>
                        /// Key type for TcpIp.
                        /// </summary>
                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null)
                                : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key)
                            {
                                return new Key(key);
                            }
                        }

                        /// <summary>
                        /// String-backed key for TcpIp.
                        /// </summary>
                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null)
                                : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key)
                            {
                                return new StringKey(key);
                            }
                        }

                        /// <summary>
                        /// Collection type for TcpIp.AllKeys; passes false to AllKeysBase.
                        /// </summary>
                        public class AllKey : AllKeysBase
                        {
                            public AllKey()
                                : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Key type for Modbus.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null)
                            : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key)
                        {
                            return new Key(key);
                        }
                    }

                    /// <summary>
                    /// String-backed key for Modbus.
                    /// </summary>
                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null)
                            : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key)
                        {
                            return new StringKey(key);
                        }
                    }

                    /// <summary>
                    /// Collection type for Modbus.AllKeys; passes false to AllKeysBase.
                    /// </summary>
                    public class AllKey : AllKeysBase
                    {
                        public AllKey()
                            : base(false)
                        {
                        }
                    }
                }

                /// <summary>
                /// Key type for ModuleTypes, used by GenericModule.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for ModuleTypes.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for ModuleTypes.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Add-module wizard, holding only its title.
            /// </summary>
            public static class AddModule
            {
                public static readonly AddModule.Key WizardTitle = nameof(WizardTitle);

                public static readonly AddModule.AllKey AllKeys = new AddModule.AllKey();

                /// <summary>
                /// Key type for AddModule.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for AddModule.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for AddModule.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Edit-module wizard, holding only its title, with the same text as
            /// AddModule.WizardTitle.
            /// </summary>
            public static class EditModule
            {
                public static readonly EditModule.Key WizardTitle = nameof(WizardTitle);

                public static readonly EditModule.AllKey AllKeys = new EditModule.AllKey();

                /// <summary>
                /// Key type for EditModule.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for EditModule.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for EditModule.AllKeys; passes false to AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Key type for Module.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey)
                {
                }

                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// String-backed key for Module.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str)
                {
                }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// Collection type for Module.AllKeys; passes false to AllKeysBase.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey()
                    : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Keys for the project settings wizard: title, subtitle and an Actions group with Open.
        /// </summary>
        public static class ProjectSettings
        {
            /// <summary>
            /// Plain Key resolves to ProjectSettings.Key, declared below the Actions group.
            /// </summary>
            public static readonly Key WizardTitle = nameof(WizardTitle);

            public static readonly Key WizardSubtitle = nameof(WizardSubtitle);

            /// <summary>
            /// Follows the title and subtitle.
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Holds Open for the project settings wizard.
            /// </summary>
            public static class Actions
            {
                public static readonly Actions.Key Open = nameof(Open);

                public static readonly Actions.AllKey AllKeys = new Actions.AllKey();

                /// <summary>
                /// Key type for ProjectSettings.Actions.
                /// </summary>
                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null)
                        : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                /// <summary>
                /// String-backed key for ProjectSettings.Actions.
                /// </summary>
                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null)
                        : base(key, str)
                    {
                    }

                    public static implicit operator StringKey(string key)
                    {
                        return new StringKey(key);
                    }
                }

                /// <summary>
                /// Collection type for ProjectSettings.Actions.AllKeys; passes false to
                /// AllKeysBase.
                /// </summary>
                public class AllKey : AllKeysBase
                {
                    public AllKey()
                        : base(false)
                    {
                    }
                }
            }

            /// <summary>
            /// Key type for ProjectSettings.
            /// </summary>
            public class Key : BaseKey
            {
                public Key(string key, BaseKey oldResxKey = null)
                    : base(key, oldResxKey)
                {
                }

                public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
            }

            /// <summary>
            /// String-backed key for ProjectSettings.
            /// </summary>
            public class StringKey : BaseStringKey
            {
                public StringKey(string key, string str = null)
                    : base(key, str)
                {
                }

                public static implicit operator StringKey(string key)
                {
                    return new StringKey(key);
                }
            }

            /// <summary>
            /// Collection type for ProjectSettings.AllKeys; passes false to AllKeysBase.
            /// </summary>
            public class AllKey : AllKeysBase
            {
                public AllKey()
                    : base(false)
                {
                }
            }
        }

        /// <summary>
        /// Key type for the Wizards root, used by WindowTitle, PagesMenuTitle and AdvancedSteps;
        /// nested groups that declare no Key of their own and have no nearer one would also resolve
        /// here.
        /// </summary>
        public class Key : BaseKey
        {
            public Key(string key, BaseKey oldResxKey = null)
                : base(key, oldResxKey)
            {
            }

            /// <summary>
            /// Root-level string conversion; the three Wizards keys at the top are built through it
            /// with oldResxKey left null.
            /// </summary>
            public static implicit operator Key(string key)
            {
                return new Key(key);
            }
        }

        /// <summary>
        /// Root-level string key, forwarding key and the optional str to BaseStringKey.
        /// </summary>
        public class StringKey : BaseStringKey
        {
            public StringKey(string key, string str = null)
                : base(key, str)
            {
            }

            public static implicit operator StringKey(string key)
            {
                return new StringKey(key);
            }
        }

        /// <summary>
        /// Collection type for Wizards.AllKeys; passes false to AllKeysBase, like every AllKey
        /// class in this file.
        /// </summary>
        public class AllKey : AllKeysBase
        {
            public AllKey()
                : base(false)
            {
            }
        }
    }
}
