/*
 * Declares the IdentifyGroups menu's keys: Title and SelectGroup at section level and eight action
 * entries in the nested Actions class, with an AllKeys collection for each level. Each key is
 * converted from a string literal by the innermost Key type in scope.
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
                    public static partial class IdentifyGroups
                    {
                        #region Public / IdentifyGroups Keys

                        /// <summary>
                        /// The cast runs IdentifyGroups.Key's implicit operator, creating a new key
                        /// object for the literal.
                        /// </summary>
                        public static readonly Key Title = (Key)"Title";

                        public static readonly Key SelectGroup = (Key)"SelectGroup";

                        /// <summary>
                        /// Initialized after Title and SelectGroup, since static field initializers
                        /// in one class declaration run top to bottom.
                        /// </summary>
                        public static readonly AllKey AllKeys = new AllKey();
                        #endregion
                        #region Public / Inner Class: Actions
                        public static partial class Actions
                        {                           
                            /// <summary>
                            /// These fields bind Key to IdentifyGroups.Actions.Key. Several names
                            /// match Identify.Actions, but each field here is a separate object of
                            /// this group's own type.
                            /// </summary>
                            public static readonly Key MinValue = (Key)"MinValue";
        
                            public static readonly Key SwitchOff = (Key)"SwitchOff";
        
                            public static readonly Key SwitchOn = (Key)"SwitchOn";
        
                            public static readonly Key Flash = (Key)"Flash";
        
                            public static readonly Key SetValue = (Key)"SetValue";
        
                            public static readonly Key SetColour = (Key)"SetColour";
        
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
