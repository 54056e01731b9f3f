/*
 * Keeps, per sub-master root id, an ordered list of module id and byte-size pairs, and answers
 * where each module's analog variables start: the sum of the sizes of the modules listed before
 * it. Adding a sub-master, or upserting a module for an unknown root, creates an empty table.
 * Removing a module shifts every later module down by its size, and reset drops all tables.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.Model.Management.Dupline.WiDup.AnalogVariablesTables
{
    /// <summary>
    /// The analog variables table of each wireless sub-master: the modules whose analog variables
    /// it holds, in the order they were added, each with its size in bytes. A module's variables
    /// start where those of the modules before it end.
    /// </summary>
    public class AnalogVariableTableManager : Manager
    {
        /// <summary>
        /// The key is the root id; each pair maps a module id to its size in bytes, in insertion
        /// order, and that order fixes the addresses.
        /// </summary>
        private readonly Dictionary<int, List<KeyValuePair<int, int>>> _tables = new Dictionary<int, List<KeyValuePair<int, int>>>();

        public static AnalogVariableTableManager Instance { get; private set; }

        static AnalogVariableTableManager()
        {
            if (Instance == null) { Instance = new AnalogVariableTableManager(); }
        }

        private AnalogVariableTableManager()
        {
        }

        /// <summary>
        /// Add, remove and unknown requests get null.
        /// </summary>
        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            switch (token)
            {
                case AddSubmasterRequest request:
                    GetTable(request.RootId);
                    return null;
                case RemoveManagedSubmasterRequest request:
                    _tables.Remove(request.RootId);
                    return null;
                // An existing module keeps its place and only its size changes, so later modules
                // move; with modules 5 (4 bytes) and 9 (2 bytes), resizing 5 to 6 bytes moves 9
                // from 4 to 6.
                case UpsertManagedModuleRequest request:
                    {
                        var table = GetTable(request.RootId);
                        var index = table.FindIndex(m => m.Key == request.AddressModuleId);
                        var entry = new KeyValuePair<int, int>(request.AddressModuleId, request.NumBytes);
                        if (index < 0)
                            table.Add(entry);
                        else
                            table[index] = entry;
                        return new UpsertManagedModuleResponse(request, GetStartAddress(table, request.AddressModuleId));
                    }
                case RemoveManagedModuleRequest request:
                    if (_tables.TryGetValue(request.RootId, out var fromTable))
                        fromTable.RemoveAll(m => m.Key == request.AddressModuleId);
                    return null;
                // The derived remove and upsert requests must be matched above this base case; an
                // unknown root or an unknown module gives -1.
                case GetModuleVariablesStartAddressRequest request:
                    return new GetModuleVariablesStartAddressResponse(request,
                        _tables.TryGetValue(request.RootId, out var table2) ? GetStartAddress(table2, request.AddressModuleId) : -1);
            }

            return null;
        }

        private List<KeyValuePair<int, int>> GetTable(int rootId)
        {
            if (!_tables.TryGetValue(rootId, out var table))
            {
                table = new List<KeyValuePair<int, int>>();
                _tables.Add(rootId, table);
            }
            return table;
        }

        private static int GetStartAddress(List<KeyValuePair<int, int>> table, int moduleId)
        {
            var index = table.FindIndex(m => m.Key == moduleId);
            // Worked example: sizes 4, 2 and 6 give start addresses 0, 4 and 6, because the
            // module's own size is not counted.
            return index < 0 ? -1 : table.Take(index).Sum(m => m.Value);
        }

        protected override void OnReset()
        {
            _tables.Clear();
        }
    }
}
