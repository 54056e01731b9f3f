using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization.OldKeys
{
    public static class UI
    {
        public static class Wizard
        {
            public static class ModemActivationTypesComboDataSource
            {
                public static readonly Key AlwaysActive = "AlwaysActive";
                public static readonly Key Eth0Backup = "Eth0Backup";
                public static readonly Key Eth0Check = "Eth0Check";

                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            public static class ModemTypeComboDataSource
            {
                public static readonly BaseStringKey NO_MODEM = "NO_MODEM";
                public static readonly Key SH2DSP24 = "SH2DSP24";
                public static readonly Key SH2UMMF124 = "SH2UMMF124";
                public static readonly Key USB_ROUTER = "USB_ROUTER";

                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            public static class ModemPeriodicResetDataSource
            {
                public static readonly Key None = "None";

                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            public static class ModbusParityComboDataSource
            {
                public static readonly Key None = "None";
                public static readonly Key Even = "Even";
                public static readonly Key Odd = "Odd";

                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            public static class SystemLanguageComboDataSource
            {
                public static readonly Key SystemLanguage = "SystemLanguage";
                public static readonly Key English = "English";
                public static readonly Key Deutsch = "Deutsch";
                public static readonly Key Italiano = "Italiano";
                public static readonly Key Francais = "Francais";
                public static readonly Key Nederlands = "Nederlands";
                public static readonly Key Espanol = "Espanol";
                public static readonly Key Dansk = "Dansk";
                public static readonly Key Svensk = "Svensk";
                public static readonly Key Suomi = "Suomi";
                public static readonly Key Norsk = "Norsk";
                public static readonly Key Greek = "Greek";
                public static readonly Key Russian = "Russian";
                public static readonly Key Polish = "Polish";
                public static readonly Key Dutch = "Dutch";
                public static readonly Key Persian = "Persian";
                public static readonly Key TraditionalChinese = "TraditionalChinese";
                public static readonly Key SimplifiedChinese = "SimplifiedChinese";
                public static readonly Key Portuguese = "Portuguese";
                public static readonly Key Slovak = "Slovak";
                public static readonly Key Czech = "Czech";

                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            public static class DatabaseLoggingIntervalComboDataSource
            {
                public static readonly Key _1Minute = "1Minute";
                public static readonly Key _2Minutes = "2Minutes";
                public static readonly Key _3Minutes = "3Minutes";
                public static readonly Key _5Minutes = "5Minutes";
                public static readonly Key _6Minutes = "6Minutes";
                public static readonly Key _10Minutes = "10Minutes";
                public static readonly Key _12Minutes = "12Minutes";
                public static readonly Key _15Minutes = "15Minutes";
                public static readonly Key _20Minutes = "20Minutes";
                public static readonly Key _30Minutes = "30Minutes";
                public static readonly Key _1Hour = "1Hour";
                public static readonly Key _2Hours = "2Hours";
                public static readonly Key _3Hours = "3Hours";
                public static readonly Key _4Hours = "4Hours";
                public static readonly Key _6Hours = "6Hours";
                public static readonly Key _8Hours = "8Hours";
                public static readonly Key _12Hours = "12Hours";
                public static readonly Key _24Hours = "24Hours";

                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }

            public static class SofiaSslCertificateComboDataSource
            {
                public static readonly Key Test = "Test";
                public static readonly Key Production = "Production";

                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                    {
                    }

                    public static implicit operator Key(string key)
                    {
                        return new Key(key);
                    }
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }
            }
        }
    }
}
