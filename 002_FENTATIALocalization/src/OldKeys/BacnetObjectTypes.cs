/*
 * Declares a fixed set of named Key constants, each built from a string literal through the
 * implicit conversion below, followed by one AllKeys instance created after them. Key and AllKey
 * only forward their arguments to BaseKey and AllKeysBase, so any behaviour of a key comes from
 * those base classes.
 */
using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization.OldKeys
{
    public static class BacnetObjectTypes
    {
        public class Key : BaseKey
        {
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
            {
            }

            /// <summary>
            /// Lets every field below be written as a plain string literal. The Key built this way
            /// gets no oldResxKey, so that argument is left at null.
            /// </summary>
            public static implicit operator BacnetObjectTypes.Key(string key)
            {
                return new BacnetObjectTypes.Key(key);
            }
        }
        public class AllKey : AllKeysBase
        {
            public AllKey() : base(false) { }
        }
        public static readonly Key Undefined = "Undefined";		
		public static readonly Key AnalogInput = "AnalogInput";
		public static readonly Key AnalogOutput = "AnalogOutput";
		public static readonly Key AnalogValue = "AnalogValue";
		public static readonly Key BinaryInput = "BinaryInput";
		public static readonly Key BinaryOutput = "BinaryOutput";
		public static readonly Key BinaryValue = "BinaryValue";		
		public static readonly Key MultiStateInput = "MultiStateInput";
		public static readonly Key MultiStateOutput = "MultiStateOutput";
		public static readonly Key BitStringValue  = "BitStringValue";
		public static readonly Key Device = "Device";
		public static readonly AllKey AllKeys = new AllKey();
    }
}
