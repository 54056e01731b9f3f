/*
 * Answers which functions use a signal by reading the DicSignalUsedInFx dictionary of the
 * FileSerializationHelper instance. That dictionary is keyed by signal UId, and each of its inner
 * entries pairs a key that indexes the Installation instance with a part-number string.
 * UpdateSerializzationDictionary hands off to the Installation instance's UpdateSignalUsedInFx,
 * and the two lookup methods only read the dictionary.
 */
using System.Collections.Generic;
using FENTATIA.Model.Configurations.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;

#region using

#endregion

namespace FENTATIA.Model.Helpers
{
    public static class FunctionSignalUseHelper
    {
        #region Private props

        /// <summary>
        /// Fetched fresh on every access, so each lookup reads whatever dictionary the instance
        /// holds at that moment.
        /// </summary>
        private static FileSerializationHelper SerializzationStructureHelper
        {
            get { return FileSerializationHelper.GetInstance(); }
        }

        #endregion

        #region Methods

        //aggiorna il dizionario dell'installazione
        public static void UpdateSerializzationDictionary()
        {
            Installation.Installation.GetInstance().UpdateSignalUsedInFx();
        }

        //restituisce le fx consumatrici di un segnale (XRef)
        public static IList<IFunction> GetFunctionThatConsumeSignal(ISignal signalToCheck)
        {
            var functionsThatConsumesSignal = new List<IFunction>();
            // A signal with no entry yields an empty list, never null.
            if (SerializzationStructureHelper.DicSignalUsedInFx.ContainsKey(signalToCheck.UId))
            {
                foreach (var uidPartNumber in SerializzationStructureHelper.DicSignalUsedInFx[signalToCheck.UId])
                {
                    // The as-cast and the null check skip entries whose key finds nothing in the
                    // installation or finds an object that is not an IFunction.
                    var item = Installation.Installation.GetInstance()[uidPartNumber.Key] as IFunction;

                    if (item != null)
                    {
                        functionsThatConsumesSignal.Add(item);
                    }
                }
            }

            return functionsThatConsumesSignal;
        }

        //indica se una fx standard (database o bacnet) consuma il segnale
        public static bool GetIfAFunctionStandardConsumeSignal(ISignal signalToCheck)
        {
            var ret = false;
            if (SerializzationStructureHelper.DicSignalUsedInFx.ContainsKey(signalToCheck.UId))
            {
                foreach (var uidPartNumber in SerializzationStructureHelper.DicSignalUsedInFx[signalToCheck.UId])
                {
                    // The match is on part number only, exact and case-sensitive; the first match
                    // returns true at once, and a missing signal or no match returns false.
                    if (uidPartNumber.Value == "FN__Database001" || uidPartNumber.Value == "FN__BACNET001")
                    {
                        return true;
                    }
                }
            }

            return ret;
        }

        #endregion
    }
}
