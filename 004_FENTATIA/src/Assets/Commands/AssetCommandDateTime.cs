/*
 * Command holding a DateTime for a named asset; its text comes from the parameterless ToString, so
 * it follows the current culture.
 */
using System;

namespace FENTATIA.Assets.Commands
{
    public class AssetCommandDateTime : AssetCommand
    {
        public AssetCommandDateTime(string targetName)
            : base(targetName)
        {
        }

        public DateTime Value
        {
            get; set;
        }

        public override string GetValueAsText()
        {
            return Value.ToString();
        }
    }
}
