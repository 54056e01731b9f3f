/*
 * Holds the remote commands an SMS signal offers; the list starts empty, Reset leaves it alone and
 * nothing is written as a tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The remote commands an SMS input signal offers.
    /// </summary>
    [Serializable]
    public class OptionSmsSignal : Option
    {
        public OptionSmsSignal(IElement owner = null)
            : base(OptionFamilies.Signal_SMS, owner)
        {
        }

        public IList<FunctionRemoteCommands> AvailableCommands { get; private set; } = new List<FunctionRemoteCommands>();

        public void SetAvailableCommands(IEnumerable<FunctionRemoteCommands> commands)
        {
            // ToList copies the sequence, so later changes to the caller's collection are not seen
            // here. A null argument throws, and no change notification is raised.
            AvailableCommands = commands.ToList();
        }

        public override void Reset()
        {
        }

        public override string GetAsTag()
        {
            return String.Empty;
        }
    }
}
