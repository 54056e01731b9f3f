/*
 * Describes one instrument built from a driver: its driver and configuration identity, connection,
 * slave address type and groups of variables. Name and NameDisplay are not stored but worked out
 * on each read by extension methods, and Reset walks down through the groups to their variables.
 */
using System.Collections.Generic;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.Import.ModBus.Instruments.Connection;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments
{
    public class Instrument
    {
        public Instrument()
        {
            ListGroups = new List<Group>();
        }

        public int IdConfiguration { get; internal set; }
        public string IdDriver { get; internal set; }
        public string ConfigurationName { get; internal set; }
        public string DriverName { get; internal set; }
        public string DriverVersion { get; internal set; }
        public string Driver { get; internal set; }
        public GeneralEnum.ConnectionType ConnectionType { get; internal set; }
        /// <summary>
        /// Has no setter; the value comes from the GetPartNumber extension each time it is read.
        /// </summary>
        public string Name
        {
            get { return this.GetPartNumber(); }
        }
        public string NameDisplay
        {
            get { return this.GetPartNumberDisplay(); }
        }
        public IList<Group> ListGroups { get; internal set; }
        public AbstractConnection Connection { get; internal set; }
        public GeneralEnum.SlaveAddessType SlaveAddressType { get; internal set; }

        /// <summary>
        /// Resets each group, which in turn resets its variables, before clearing the list; ids
        /// become -1 and strings empty.
        /// </summary>
        internal void Reset()
        {
            IdConfiguration = -1;
            IdDriver = string.Empty;
            ConfigurationName = string.Empty;
            DriverName = string.Empty;
            Driver = string.Empty;
            SlaveAddressType = GeneralEnum.SlaveAddessType.Fixed;
            foreach (var group in ListGroups)
            {
                group.Reset();
            }
            ListGroups.Clear();
        }
    }
}
