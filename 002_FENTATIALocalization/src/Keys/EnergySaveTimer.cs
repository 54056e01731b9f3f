/*
 * Declares keys for the energy save timer of a dimmable light, at
 * Function.Light.Dimmable.EnergySaveTimer, beside the Actions class of the same parent. Its nested
 * Actions lists six timer actions: no action, event off, starting either sequence, and setting a
 * percentage or a lux value. Each string becomes an Actions.Key through the implicit conversion. A
 * class's AllKeys is created after its key fields, because static initializers follow declaration
 * order.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static partial class Light
        {
            public static partial class Dimmable
            {
                public static partial class EnergySaveTimer
                {
                    public static readonly AllKey AllKeys = new AllKey();

                    public static partial class Actions
                    {
                        /// <summary>
                        /// Inside EnergySaveTimer the name Actions means this nested class, not
                        /// Dimmable.Actions, so these six keys are separate from the Add keys
                        /// there.
                        /// </summary>
                        public static readonly Key NoAction = "NoAction";
                        public static readonly Key EventOff = "EventOff";
                        public static readonly Key StartSequenceA = "StartSequenceA";
                        public static readonly Key StartSequenceB = "StartSequenceB";
                        public static readonly Key SetPercentage = "SetPercentage";
                        public static readonly Key SetLux = "SetLux";

                        /// <summary>
                        /// Created after the six keys above, since static initialization runs in
                        /// declaration order.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();

                        public class Key : BaseKey
                        {
                            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                            {
                            }

                            public static implicit operator Key(string key) => new Key(key);
                        }

                        public class StringKey : BaseStringKey
                        {
                            public StringKey(string key, string str = null) : base(key, str)
                            {
                            }

                            public static implicit operator StringKey(string key) => new StringKey(key);
                        }

                        public class AllKey : AllKeysBase
                        {
                            public AllKey() : base(false)
                            {
                            }
                        }
                    }

                    /// <summary>
                    /// Key type for EnergySaveTimer itself. The nested Actions fields resolve to
                    /// their own Key class first, so they are not of this type.
                    /// </summary>
                    public class Key : BaseKey
                    {
                        public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                        {
                        }

                        public static implicit operator Key(string key) => new Key(key);
                    }

                    public class StringKey : BaseStringKey
                    {
                        public StringKey(string key, string str = null) : base(key, str)
                        {
                        }

                        public static implicit operator StringKey(string key) => new StringKey(key);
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
}
