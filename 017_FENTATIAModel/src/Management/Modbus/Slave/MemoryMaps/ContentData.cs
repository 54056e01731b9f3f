using FENTATIA.Model.Management.Common.ModBus;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Modbus.Slave.Helper;

namespace FENTATIA.Model.Management.Modbus.Slave.MemoryMaps
{
    /// <summary>
    /// Content published through a Modbus register. Its UId comes from the same shared counter as
    /// ModbusMap.
    /// </summary>
    public class ContentData : IContent, IResettable
    {
        private int _uId;
        public ContentData()
        {
            _uId = ModbusSlaveManagerUIdHelper.Instance.GetNextId();
            IsPublished = false;
            Multiplier = "1";
            SubContents = new List<SubContentData>();
        }

        /// <summary>
        /// A unique id for a <see cref="ContentData"/>
        /// </summary>
        public int UId
        {
            get
            {
                return _uId;
            }

            set
            {
                _uId = value;
                ModbusSlaveManagerUIdHelper.Instance.ResumeId(_uId);
            }
        }

        public bool IsSafe { get { return false; } }

        /// <summary>
        /// Returns true if the element is mapped to an installation whose id is specified.
        /// </summary>
        /// <param name="installationUid"></param>
        /// <returns></returns>
        public bool IsMapped(int? installationUid)
        {
            // A null id never counts as mapped, even though MappedInstallationUid defaults to 0.
            return installationUid.HasValue && (MappedInstallationUid == installationUid);
        }

        #region IContent interface

        public int MappedInstallationUid { get; internal set; }

        public int NumOfWords { get; internal set; }

        public string Name { get; internal set; }

        public string ObjectType { get; internal set; }

        public string DataType { get; internal set; }

        public ModbusFunctionCode FunctionCode { get; set; }

        /// <summary>
        /// Note : Not used.
        /// </summary>
        public string Note { get; internal set; }

        public string MeasureUnit { get; internal set; }

        public MeasureUnits MeasureUnitInvariant { get; internal set; }

        public double? MinValue { get; internal set; }

        public double? MaxValue { get; internal set; }

        /// <summary>
        /// Multiplier used to adapt MinValus, MaxValue and Measured value. The product multiplier * measuredValue
        /// is representes the measure in the reference units. For example if mes unit is V and multiplier is 10
        /// the real measure is 10*V.
        /// </summary>
        public string Multiplier { get; internal set; }

        /// <summary>
        /// Note : Not used.
        /// </summary>
        public double? Error { get; internal set; }

        /// <summary>
        /// Note : Not used.
        /// </summary>
        public string SystemName { get; internal set; }

        public bool IsAvailable { get; set; }

        public bool IsPublished { get; set; }

        public void Reset()
        {
            // Setting UId to 0 goes through the setter. ResumeId only raises the counter, so it is
            // left unchanged.
            UId = 0;
            IsPublished = false;
            IsAvailable = false;
            MappedInstallationUid = 0;
        }

        public int GetMappedInstallationUid()
        {
            return MappedInstallationUid;
        }


        public List<SubContentData> SubContents { get; private set; }

        /// <summary>
        /// Returns a list of sub contents for the current <see cref="IContent"/>. The subcontents are ordered by their <see cref="ISubContentData.Offset"/> property.
        /// </summary>
        /// <returns></returns>
        public IList<ISubContentData> GetSubContent()
        {
            var subContents = new List<ISubContentData>();
            // A new list sorted by Offset is returned, so changing it does not affect SubContents.
            foreach (var subContent in SubContents.OrderBy(s => s.Offset))
            {
                subContents.Add(subContent);
            }

            return subContents;
        }

        #endregion

    }
}
