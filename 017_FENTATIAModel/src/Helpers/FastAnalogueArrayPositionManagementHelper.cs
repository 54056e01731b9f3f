/*
 * Gives each module a start address for its analogue variables in a shared range of 512 slots,
 * placing modules back to back in the order they are first requested. A known module gets its
 * stored address. Removing a module shifts the modules after it down by its span, and a reset
 * clears all state for a new configuration.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.Model.Helpers
{
    public class FastAnalogueArrayPositionManagementHelper
    {
        #region Singleton
        private static readonly FastAnalogueArrayPositionManagementHelper _fastAnalogueArrayPositionManagementHelper;

        static FastAnalogueArrayPositionManagementHelper()
        {
            if (_fastAnalogueArrayPositionManagementHelper == null)
                _fastAnalogueArrayPositionManagementHelper = new FastAnalogueArrayPositionManagementHelper();
        }
        #endregion

        /// <summary>
        /// Maps each module id to its start address. currentMaxStartAddress grows by each accepted
        /// span.
        /// </summary>
        private readonly IDictionary<int, int> dicWirelessStartAddress = new Dictionary<int, int>();
        private int currentMaxStartAddress = 0;

        public static FastAnalogueArrayPositionManagementHelper GetInstance()
        {
            return _fastAnalogueArrayPositionManagementHelper;
        }

        public int? GetModuleWirelessStartAddressForAnalogueVariables(int moduleId, int spanValue)
        {
            if (dicWirelessStartAddress.ContainsKey(moduleId))
                return dicWirelessStartAddress[moduleId];

            // The module is recorded only after the range check. A module that returns null here is
            // not stored and is checked again on later calls.

            if ((currentMaxStartAddress + spanValue) >= 512)
                return null;
            else
            {
                // Example: with spans of 10 and then 20, the first module starts at 0 and the
                // second at 10, so the end is 30. A further span of 482 would reach 512 and is
                // refused, so every block must end below 512.
                dicWirelessStartAddress.Add(moduleId, currentMaxStartAddress);
                currentMaxStartAddress += spanValue;
            }

            return dicWirelessStartAddress[moduleId];
        }

        public void RemoveModuleWirelessStartAddressForAnalogueVariables(int moduleId, int spanValue)
        {
            var addToRemove = 0;

            if (dicWirelessStartAddress.ContainsKey(moduleId))
            {
                addToRemove = dicWirelessStartAddress[moduleId];

                dicWirelessStartAddress.Remove(moduleId);
            }
            else
                return;

            // Only modules placed after the removed one move. For example, removing a module at 0
            // with a span of 10 moves a module at 10 down to 0.
            foreach (var keyToUpdate in dicWirelessStartAddress.Where(v => v.Value > addToRemove).Select(v => v.Key).ToList())
            {
                dicWirelessStartAddress[keyToUpdate] -= spanValue;
            }
        }

        internal void ResetDictionaryForNewConfiguration()
        {
            dicWirelessStartAddress.Clear();

            this.currentMaxStartAddress = 0;
        }
    }
}
