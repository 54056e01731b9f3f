using System.Collections.Generic;
using System.Linq;
using NLog;
using FENTATIA.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Modbus.Slave.Helper;

namespace FENTATIA.Model.Management.Modbus.Slave.MemoryMaps
{
    /// <summary>
    /// Base map that publishes one installation element as Modbus Holding and Input registers, each
    /// register owned by this map; Reset clears both sets so the map must be rebuilt.
    /// </summary>
    public class ModbusMap : IResettable
    {
        protected static Logger _logger = LogManager.GetCurrentClassLogger();
        private int _uId;

        /// <summary>
        /// Inner constructor
        /// </summary>
        protected ModbusMap()
        {
            DeviceVirtualAddress = null;
            InputRegisterPreferredStartingAddress= null;
            HoldingRegisterPreferredStartingAddress = null;
            HoldingRegister = new HashSet<ModbusRegister>();
            InputRegister = new HashSet<ModbusRegister>();
            // Going through the UId setter also calls ResumeId, so the shared counter is never
            // left below an id already in use.
            UId = ModbusSlaveManagerUIdHelper.Instance.GetNextId();
            InstallationMappedElement = new ElementQualifier(0, "0");
        }

        /// <summary>
        /// A unique id for a <see cref="ModbusMap" />.
        /// </summary>
        public int UId
        {
            get
            {
                return _uId;
            }

            set
            {
                // Any id assigned here, including one restored from storage, raises the shared
                // counter through ResumeId so later GetNextId calls never hand it out again.
                _uId = value;
                ModbusSlaveManagerUIdHelper.Instance.ResumeId(_uId);
            }
        }

        protected HashSet<ModbusRegister> HoldingRegister { get; private set; }

        /// <summary>
        /// Return the Modbus Holding Register. The count of the Items inside this collection, represent
        /// the Length in Word of the Map or the count of Modbus Registers published by this Module. Value is Read/Write Allow.
        /// </summary>
        internal IEnumerable<ModbusRegister> GetHoldingRegister()
        {
            // A sorted copy is returned, so callers see registers in address order and cannot
            // change the inner set through the result.
            return HoldingRegister.OrderBy(hr => hr.Address).ToList();
        }

        protected HashSet<ModbusRegister> InputRegister { get; private set; }

        /// <summary>
        /// Return the Modbus Input Register. The count of the Items inside this collection, represent
        /// the Length in Word of the Map or the count of Modbus Registers published by this Module. Value is Read Only.
        /// </summary>
        internal IEnumerable<ModbusRegister> GetInputRegister()
        {
            return InputRegister.OrderBy(hr => hr.Address).ToList();
        }

        #region Map Config

        public enum RegisterAddressRequestResult
        {
            Ignored,
            Assigned,
            Replaced
        }

        /// <summary>
        /// Add a valuable content (IContent interface) into a Modbus Map
        /// </summary>
        /// <param name="mappedItemToAdd"></param>
        /// <returns></returns>
        protected RegisterAddressRequestResult AddHoldingRegisterItem(ModbusRegister mappedItemToAdd)
        {
            // OwnerMap and Register are only set when the item actually entered the set, so a
            // repeated add leaves them unchanged.
            var assignReuest = AddressItemInRegister(HoldingRegister, mappedItemToAdd);
            if (assignReuest != RegisterAddressRequestResult.Ignored)
            {
                mappedItemToAdd.OwnerMap = this;
                mappedItemToAdd.Register = ModbusRegisters.Holding;
            }
            return assignReuest;
        }

        /// <summary>
        /// Add a valuable content (IContent interface) into a Modbus Map
        /// </summary>
        /// <param name="mappedItemToAdd"></param>
        /// <returns></returns>
        protected RegisterAddressRequestResult AddInputRegisterItem(ModbusRegister mappedItemToAdd)
        {
            var assignReuest = AddressItemInRegister(InputRegister, mappedItemToAdd);
            if (assignReuest != RegisterAddressRequestResult.Ignored)
            {
                mappedItemToAdd.OwnerMap = this;
                mappedItemToAdd.Register = ModbusRegisters.Input;
            }
            return assignReuest;
        }

        /// <summary>
        /// Generic function to add <see cref="ModbusRegister"/> into a specified <see cref="ICollection{ModbusRegister}"/>
        /// </summary>
        /// <param name="register"></param>
        /// <param name="itemToAddress"></param>
        /// <returns></returns>
        private static RegisterAddressRequestResult AddressItemInRegister(ICollection<ModbusRegister> register, ModbusRegister itemToAddress)
        {
            // Registers are matched by address. If several already share the address,
            // GetSingleOrDefault logs an error and returns null, so the new item is added next to
            // them and reported as Assigned.
            var mappedRegister = GetSingleOrDefault(register, address => address.Address == itemToAddress.Address, string.Format("A MappedElement has more than one occurence with AssignedRegisterAddress {0}", itemToAddress.Address), "MapTemplate");

            // ReSharper disable once PossibleUnintendedReferenceComparison
            if (mappedRegister == itemToAddress)
            {
                // The item to add is already in the list
                return RegisterAddressRequestResult.Ignored;
            }

            var replacingResult = mappedRegister != null
                             ? RegisterAddressRequestResult.Replaced
                             : RegisterAddressRequestResult.Assigned;

            if (mappedRegister != null)
            {
                // The replaced register loses its owner before removal, so it no longer points
                // back to this map.
                mappedRegister.OwnerMap = null;
                register.Remove(mappedRegister);
            }
            register.Add(itemToAddress);

            return replacingResult;
        }

        #endregion

        /// <summary>
        /// Preferred Starting Address of the Device Virtual Address relative to MapTemplate (Storage for the Holding Register and Input register).
        /// </summary>
        public int? DeviceVirtualAddress { get; set; }

        public int? HoldingRegisterPreferredStartingAddress { get; set; }

        /// <summary>
        /// The length in numbers of Registers (Word) needed by the Module Map for Holding register.
        /// </summary>
        public int HoldingRegisterLength
        {
            get
            {
                // Length is the end of the highest-addressed register, not a count of registers.
                // For example, a top register at address 8 with 2 words gives 10. A register
                // without content counts as 0 words.
                var item = HoldingRegister.OrderByDescending(_ => _.Address).FirstOrDefault();
                if (item == null)
                {
                    return 0;
                }

                var numOfWords = item.MappedContent == null ? 0 : item.MappedContent.NumOfWords;
                return item.Address + numOfWords;
            }
        }

        /// <summary>
        /// Preferred Starting Address of the Device Virtual Address relative to MapTemplate (Readonly) (Storage for the Holding Register and Input register).
        /// </summary>
        public int? InputRegisterPreferredStartingAddress { get; set; }

        /// <summary>
        /// Return the maximum Preferred Starting Address of the Device Virtual Address relative to MapTemplate (Readonly) between the Input and Holding registers.
        /// </summary>
        /// <returns></returns>
        public int GetMaxPreferredStartingAddress()
        {
            // Unset preferred addresses count as 0, so with both unset the result is 0.
            return System.Math.Max(InputRegisterPreferredStartingAddress ?? 0, HoldingRegisterPreferredStartingAddress ?? 0);
        }

        /// <summary>
        /// The length in numbers of Registers (Word) needed by the Module Map for Input Register.
        /// </summary>
        public int InputRegisterLength
        {
            get
            {
                // Same rule as the holding length: a top register at address 8 with 2 words gives
                // 10. An empty set gives 0.
                var item = InputRegister.OrderByDescending(_ => _.Address).FirstOrDefault();
                if (item == null)
                {
                    return 0;
                }

                var numOfWords = item.MappedContent == null ? 0 : item.MappedContent.NumOfWords;
                return item.Address + numOfWords;
            }
        }

        public ElementQualifier InstallationMappedElement { get; protected set; }

        /// <summary>
        /// Override this method if you need to perform more operation after the map has been created for the specific
        /// InstallationMappedElement.
        /// </summary>
        public virtual void SetupMap()
        {
        }

        /// <summary>
        /// Returns the first occurence of a <see cref="ModbusRegister"/> for the specified id.
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public ModbusRegister GetRegisterbyId(int? uid)
        {
            // A null id never matches, so null is returned without searching.
            if (!uid.HasValue)
            {
                return null;
            }

            // Input registers are searched first, so when both sets hold the id, the Input match
            // wins.
            var result = GetSingleOrDefault(InputRegister, r => r.MappedContent?.UId == uid,
                string.Format("A MappedElement has more than one occurence with id {0}", uid), "MapTemplate");
            if (result != null)
            {
                return result;
            }

            result = GetSingleOrDefault(HoldingRegister, r => r.MappedContent?.UId == uid,
                string.Format("A MappedElement has more than one occurence with id {0}", uid), "MapTemplate");

            return result;
        }

        /// <summary>
        /// Return a MappedElement from InputRegister. The MappedElement's is relative to <paramref name="id"/>. Else null;
        /// </summary>
        public ModbusRegister GetMappedItemInputRegister(int id)
        {
            return GetSingleOrDefault(InputRegister, r => r.MappedContent != null && r.MappedContent.IsMapped(id),
                string.Format("A MappedElement has more than one occurence with MappedUniqueId {0}", id),
                "MapTemplate");
        }

        /// <summary>
        /// Return a MappedElement from HoldingRegister. The MappedElement's is relative to <paramref name="id"/>. Else null;
        /// </summary>
        public ModbusRegister GetMappedItemHoldingRegister(int id)
        {
            return GetSingleOrDefault(HoldingRegister, r => r.MappedContent != null && r.MappedContent.IsMapped(id),
                string.Format("A MappedElement has more than one occurence with MappedUniqueId {0}", id),
                "MapTemplate");
        }

        internal static Installation.Installation Installation
        {
            get
            {
                return FENTATIA.Model.Installation.Installation.GetInstance();
            }
        }

        /// <summary>
        /// The length in words of the Map Template of any <see cref="ModbusMap"/>.
        /// </summary>
        public int MapTemplateWordLenght { get; protected set; }

        /// <summary>
        /// The kind of assciated element to the map.
        /// </summary>
        public KindOfElement KindOfElement { get; internal set; }

        /// <summary>
        /// Set the Module into a resetted state. The element needs to be redesigned.
        /// </summary>
        public void Reset()
        {
            // Content is reset before the register itself, while the register still refers to it.
            foreach (var hr in HoldingRegister)
            {
                hr.MappedContent?.Reset();
                hr.Reset();
            }
            HoldingRegister.Clear();

            foreach (var hr in InputRegister)
            {
                hr.MappedContent?.Reset();
                hr.Reset();
            }
            InputRegister.Clear();
            // Restores the same placeholder qualifier that the constructor sets.
            InstallationMappedElement = new ElementQualifier(0, "0");
        }

        /// <summary>
        /// Returns default, not an exception, when more than one element matches, and logs
        /// errorMessage under logTag. With no match the result is also default, so callers cannot
        /// tell the two cases apart.
        /// </summary>
        public static TSource GetSingleOrDefault<TSource>(System.Collections.Generic.IEnumerable<TSource> source, System.Func<TSource, bool> predicate, string errorMessage, string logTag)
        {
            // Reuses the source when it is already a list; otherwise it is materialised once,
            // since it is enumerated twice.
            var list = source as System.Collections.Generic.IList<TSource> ?? source.ToList();
            if (list.Count(predicate) > 1)
            {
                string[] tags = { "Model", "Token", logTag, "Tool" };
                _logger.AddError(errorMessage, tags);
                return default(TSource);
            }
            return list.SingleOrDefault(predicate);
        }
    }
}
