/*
 * Keeps the installation's converter list behind the manager's token interface. Every request is
 * handled under a lock on the list, so requests arriving together are applied one after another.
 * Reads and additions return clones, and updates store clones of what they are given, so no caller
 * holds a stored converter.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.Model.Management.Modbus.Converter
{
    /// <summary>
    /// The converters of the installation: the converter manager's list, and the choices of the
    /// Modbus RTU connection options. Ids start at 1 (-1 is the options' "no converter").
    /// Callers get copies, so only an update request changes the stored converters.
    /// </summary>
    public class ConverterManager : Manager
    {
        private readonly List<Converter> _converters = new List<Converter>();

        private ConverterManager()
        {
        }

        public static ConverterManager Instance { get; } = new ConverterManager();

        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            lock (_converters)
            {
                switch (token)
                {
                    case GetConverterListRequest getList:
                        return new GetConverterListResponse(getList) { ConverterList = _converters.Select(c => c.Clone()).ToList() };
                    case GetConverterRequest get:
                        return new GetConverterResponse(get) { Converter = _converters.FirstOrDefault(c => c.IdConverter == get.IdConverter)?.Clone() };
                    case AddConverterRequest add:
                        // A new id is one above the highest id present, or 1 for an empty list;
                        // e.g. ids 1, 2 and 5 give 6, and deleting the highest one lets its id be
                        // issued again.
                        var converter = new Converter
                        {
                            IdConverter = _converters.Count == 0 ? 1 : _converters.Max(c => c.IdConverter) + 1,
                            IsEnable = true
                        };
                        _converters.Add(converter);
                        return new AddConverterResponse(add) { Converter = converter.Clone() };
                    case DeleteConverterRequest delete:
                        // Removing an id that is not present changes nothing.
                        _converters.RemoveAll(c => c.IdConverter == delete.IdConverter);
                        return null;
                    case UpdateConverterListRequest update:
                        // Converters missing from the given list are dropped.
                        _converters.Clear();
                        _converters.AddRange(update.ConverterList.Select(c => c.Clone()));
                        return null;
                    default:
                        return null;
                }
            }
        }

        protected override void OnReset()
        {
            lock (_converters)
            {
                // Ids start again at 1 after a reset, because the next id is derived from the
                // list.
                _converters.Clear();
            }
        }
    }
}
