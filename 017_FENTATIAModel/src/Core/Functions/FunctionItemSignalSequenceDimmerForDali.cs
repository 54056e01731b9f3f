/*
 * Keeps a list of sequence actions on a signal function item, adding each action at most once and
 * filling in the owner function's part number for actions marked "NONE"; Reset empties the list.
 */
using System.Collections.Generic;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Functions
{
    [System.Serializable]
    public class FunctionItemSignalSequenceDimmerForDali : FunctionItemSignal
    {
        public FunctionItemSignalSequenceDimmerForDali(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            Actions = new List<SequenceDimmerForDaliAction>();
        }

        public override void Reset()
        {
            base.Reset();
            Actions.Clear();
        }

        public List<SequenceDimmerForDaliAction> Actions { get; private set; }

        public void AddSequenceAction(SequenceDimmerForDaliAction sda)
        {
            // The placeholder is replaced before the duplicate check, so the passed action is
            // changed even when Contains finds an equal one and it is not added; a null action
            // throws here.
            if (sda.LabelGeneratorPartNumber == "NONE")
            {
                // This function has only this number
                sda.LabelGeneratorPartNumber = OwnerFunction.PartNumber;
            }

            if (!Actions.Contains(sda))
            {
                Actions.Add(sda);
            }
        }
    }
}
