/*
 * Keeps, per sequence UID, the functions that sequence uses, one entry per row of used function,
 * sequence output, state request, part numbers and active flag. AddUsedFunction files each row
 * under its sequence, and GetSequenceThatUsesFx searches across all sequences for the rows naming
 * one function.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    /// <summary>
    /// Saving informations about the functions used by sequences
    /// </summary>
    internal class FCSequenceUsed
    {
        public FCSequenceUsed()
        {
            UsedFunctions = new Dictionary<int, IList<UsedFunction>>();
        }
        /// <summary>
        /// dictionary key = UID of the sequence, value = list of functions with corresponding ouput (IdOut of the sequence) , function corresponding to a line of thi table UsedFxUID | IdOut | UID Sequence in SerializeSequence method. 
        /// </summary>
        public IDictionary<int, IList<UsedFunction>> UsedFunctions
        {
            get;
            set;
        }

        /// <summary>
        /// The list for a sequence is created on its first row; identical calls each add another
        /// entry, since nothing checks for repeats.
        /// </summary>
        public void AddUsedFunction(int sequenceId, int usedFxId, int seqOutNum, double stateRequest, string usedFunctionPartNumber, string sequenceFunctionPartNumber, bool isActive)
        {
            if (!UsedFunctions.ContainsKey(sequenceId))
            {
                UsedFunctions.Add(sequenceId, new List<UsedFunction>());
            }

            UsedFunctions[sequenceId].Add(new UsedFunction
            {
                SequenceUID = sequenceId,
                UsedFxUID = usedFxId,
                SequenceOutNumber = seqOutNum,
                StateRequest = stateRequest,
                UsedFunctionPartNumber = usedFunctionPartNumber,
                SequenceFunctionPartNumber = sequenceFunctionPartNumber,
                IsActive = isActive,
            });
        }

        /// <summary>
        /// Every sequence's list is scanned, so if sequences 5 and 9 both use function 12, both
        /// rows come back. Contains compares entry objects, not their values. With no match the
        /// list is empty.
        /// </summary>
        public IList<UsedFunction> GetSequenceThatUsesFx(int fxUsed)
        {
            List<UsedFunction> foundFx = new List<UsedFunction>();
            foreach (int key in UsedFunctions.Keys)
            {
                foreach (UsedFunction used in UsedFunctions[key])
                {
                    if (used.UsedFxUID == fxUsed && !foundFx.Contains(used))
                    {
                        foundFx.Add(used);
                    }
                }
            }

            return foundFx;
        }

        /// <summary>
        /// One row of the table: which function a sequence drives, through which of its outputs,
        /// and with what requested state.
        /// </summary>
        internal class UsedFunction
        {
            public int UsedFxUID { get; set; }
            public int SequenceOutNumber { get; set; }
            public int SequenceUID { get; set; }
            public double StateRequest { get; set; }
            public string UsedFunctionPartNumber { get; set; }
            public string SequenceFunctionPartNumber { get; set; }
            public bool IsActive { get; set; }
        }
    }
}
