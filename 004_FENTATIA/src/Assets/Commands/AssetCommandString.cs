/*
 * Command holding a string for a named asset; its text is the value itself, so it is null until
 * Value is set.
 */
using System;

namespace FENTATIA.Assets.Commands
{
    public class AssetCommandString : AssetCommand
    {
        public AssetCommandString(string targetName) : base(targetName)
        {
        }

        public String Value
        {
            get; set;
        }

        public override string GetValueAsText()
        {
            return Value;
        }
    }
}
