/*
 * Declares four Modbus function-code keys as static fields. Each is built from a string literal
 * through the nested Key's implicit conversion, alongside a shared AllKeys collection derived from
 * AllKeysBase.
 */
namespace FENTATIA.Localization.OldKeys
{
    public static class ModbusFunctionCode
    {
        public static readonly Key ReadHoldingRegister = "ReadHoldingRegister";
        public static readonly Key ReadInputRegister = "ReadInputRegister";
        public static readonly Key WriteSingleRegister = "WriteSingleRegister";
        public static readonly Key WriteMultipleRegister = "WriteMultipleRegister";
        /// <summary>
        /// Static initializers run in textual order, so the four key fields above are already
        /// assigned when this instance is constructed.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();
        
        public class Key : Keys.BaseKey
        {
            public Key(string key, FENTATIA.Localization.Keys.BaseKey oldResxKey = null) : base(key, oldResxKey)
            {
            }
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
}
