/*
 * Command holding a 32-bit integer for a named asset; an unset value is 0 and renders as "0".
 */
using System;

namespace FENTATIA.Assets.Commands
{
    public class AssetCommandInt : AssetCommand
    {
        public AssetCommandInt(string targetName) : base(targetName)
        {
        }

        public Int32 Value
        {
            get; set;
        }

        public override string GetValueAsText()
        {
            return Value.ToString();
        }
    }
}
