/*
 * Declares the Identify menu's keys: a Title entry at section level and eight action entries in
 * the nested Actions class, plus one AllKeys collection per level. Each key is created from a
 * string literal through the Key type that is innermost in scope.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Dali
        {
            public static partial class Type8SetupWindow
            {
                public static partial class Menu
                {
                    public static partial class Identify
                    {
                        #region Public / Identify Keys

                        /// <summary>
                        /// The explicit cast invokes Identify.Key's implicit string operator, so it
                        /// acts exactly like an uncast assignment.
                        /// </summary>
                        public static readonly Key Title = (Key)"Title";

                        /// <summary>
                        /// Static field initializers of one class declaration run in textual order,
                        /// so this collection is constructed after Title.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
                        #endregion
                        #region Public / Inner Class: Actions
                        public static partial class Actions
                        {
                            /// <summary>
                            /// The name Key here binds to Identify.Actions.Key, the closest
                            /// declaration, so every action field below has that type.
                            /// </summary>
                            public static readonly Key SwitchOff = (Key)"SwitchOff";
        
                            public static readonly Key MinValue = (Key)"MinValue";
        
                            public static readonly Key MaxValue = (Key)"MaxValue";
        
                            public static readonly Key SetValue = (Key)"SetValue";
        
                            public static readonly Key SetColour = (Key)"SetColour";
        
                            public static readonly Key Flashing = (Key)"Flashing";
        
                            public static readonly Key ArcValue = (Key)"ArcValue";
        
                            public static readonly Key TemperatureValue = (Key)"TemperatureValue";

                            public static readonly new AllKey AllKeys = new AllKey();
                        }
                        #endregion

                    }
                }
            }
        }
    }
}
