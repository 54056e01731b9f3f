/*
 * Keeps naming state for the whole process in one instance: a counter and an optional user tag for
 * each element family, plus the module prefix. Callers read the next counter value, then commit it
 * with IncrementFamilyCounter, or raise it when restoring saved data. Every counter method adds a
 * missing family at 0 first, so unknown families never throw. Reset clears only the counters. The
 * static part-number helpers do not use this shared state.
 */
using System.Collections.Generic;
using FENTATIA.Model.Annotations;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Helpers {
    /// <summary>
    /// Gestione dei contatori e dei tag utente per famiglia di elementi
    /// </summary>
    public class NameHelper : IResettable {
        #region Field
        [CanBeNull]
        private static readonly NameHelper _nameHelper;
        private const string K = "K";
        #endregion

        #region Constructor
        /// <summary>
        /// The single instance is built when the type is first initialised, so GetInstance returns
        /// it from then on.
        /// </summary>
        static NameHelper() {
            if (_nameHelper == null) {
                _nameHelper = new NameHelper();
            }
        }

        public static NameHelper GetInstance() {
            return _nameHelper;
        }
        private string _prefix = string.Empty;
        private NameHelper() {
            FamilyCounters = new Dictionary<ElementFamilies, int>();
            FamilyUserSpecifiedTags = new Dictionary<ElementFamilies, string>();
        }
        #endregion

        internal Dictionary<ElementFamilies, string> FamilyUserSpecifiedTags { get; private set; }
        internal Dictionary<ElementFamilies, int> FamilyCounters { get; private set; }
        /// <summary>
        /// A null assignment is ignored. An empty string is accepted, but it makes the getter fall
        /// back to "K".
        /// </summary>
        public string ModulePrefix {
            get {
                if (!string.IsNullOrEmpty(_prefix)) {
                    return _prefix;
                }
                return K;
            }
            set {
                if (value != null) {
                    _prefix = value;
                }
            }
        }

        /// <summary>
        /// This only reads the value and does not store it, so repeated calls return the same
        /// number until IncrementFamilyCounter runs. For example, a new family is stored at 0 and
        /// this returns 1; after one increment it returns 2.
        /// </summary>
        public int GetFamilyCounterNextValue(ElementFamilies family) {
            if (!FamilyCounters.ContainsKey(family)) {
                FamilyCounters.Add(family, 0);
            }
            return FamilyCounters[family] + 1;
        }

        public int GetFamilyCounter(ElementFamilies family) {
            if (!FamilyCounters.ContainsKey(family)) {
                FamilyCounters.Add(family, 0);
            }
            return FamilyCounters[family];
        }

        /// <summary>
        /// A family not seen before starts at 0, so its first increment gives 1.
        /// </summary>
        public void IncrementFamilyCounter(ElementFamilies family) {
            if (!FamilyCounters.ContainsKey(family)) {
                FamilyCounters.Add(family, 0);
            }
            FamilyCounters[family]++;
        }

        public string GetFamilyUserTag(ElementFamilies family) {
            var tag = string.Empty;
            if (FamilyUserSpecifiedTags.ContainsKey(family)) {
                tag = FamilyUserSpecifiedTags[family];
            }
            return tag;
        }

        /// <summary>
        /// This either adds the tag or overwrites the existing tag for the family.
        /// </summary>
        public void SetFamilyUserTag(ElementFamilies family, string userTag) {
            if (FamilyUserSpecifiedTags.ContainsKey(family)) {
                FamilyUserSpecifiedTags[family] = userTag;
                return;
            }
            FamilyUserSpecifiedTags.Add(family, userTag);
        }

        /// <summary>
        /// A restore can only raise a counter. If the current value is 5, restoring 3 keeps 5,
        /// while restoring 8 sets 8. This keeps later numbers above every restored one.
        /// </summary>
        internal void RestoreFamilyCounter(ElementFamilies family, int restoredCounter) {
            if (!FamilyCounters.ContainsKey(family)) {
                FamilyCounters.Add(family, 0);
            }
            if (FamilyCounters[family] < restoredCounter) {
                FamilyCounters[family] = restoredCounter;
            }
        }

        /// <summary>
        /// Metodo che restituisce il partNumber in formato stringa, con la convenzione di sostituire il carattere
        /// _ con il - se il partNumber dovesse contenere _
        /// </summary>
        /// <param name="pNum"></param>
        /// <returns></returns>
        public string GetPartNumberAsString(string pNum) {
            return PartNumberToString(pNum);
        }

        public string GetPartNumberAsString(string pNum, char toChar) {
            return PartNumberToString(pNum, toChar);
        }

        /// <summary>
        /// Metodo che restituisce il partNumber in formato stringa, con la convenzione di sostituire il carattere
        /// _ con il - se il partNumber dovesse contenere _
        /// </summary>
        /// <param name="pNum"></param>
        /// <returns></returns>
        public static string PartNumberToString(string pNum) {
            return PartNumberToString(pNum, '-');
        }

        /// <summary>
        /// Null or empty input is returned unchanged. Otherwise every '_' is replaced, so "AB_1_2"
        /// with '-' gives "AB-1-2".
        /// </summary>
        public static string PartNumberToString(string pNum, char toChar) {
            if (string.IsNullOrEmpty(pNum)) {
                return pNum;
            }
            return pNum.Replace('_', toChar);
        }

        /// <summary>
        /// Family user tags and ModulePrefix are kept; only the counters go back to empty.
        /// </summary>
        public void Reset() {
            FamilyCounters.Clear();
        }
    }
}
