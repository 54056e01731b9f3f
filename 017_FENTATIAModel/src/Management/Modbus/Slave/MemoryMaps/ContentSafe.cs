/*
 * Implements a register content that reports itself as safe, never mapped, available or published,
 * and without sub-content. Its id is drawn from the shared slave id helper on construction and
 * handed back to that helper on every assignment.
 */
using FENTATIA.Model.Management.Common.ModBus;
using System.Collections.Generic;
using FENTATIA.Model.Interfaces;
namespace FENTATIA.Model.Management.Modbus.Slave.MemoryMaps
{
    public class ContentSafe : IContent, IResettable
    {
        private int _uId;

        public ContentSafe()
        {
            _uId = ModbusSlaveManagerUIdHelper.Instance.GetNextId();
        }

        public int UId
        {
            get => _uId;

            set
            {
                _uId = value;
                ModbusSlaveManagerUIdHelper.Instance.ResumeId(_uId);
            }
        }

        public bool IsSafe => true;

        public int NumOfWords { get; set; }

        public string DataType { get; set; }

        /// <summary>
        /// The setter discards any value, so IsAvailable and IsPublished read false whatever a
        /// caller assigns.
        /// </summary>
        public bool IsAvailable { get => false; set { } }

        public bool IsPublished { get => false; set { } }

        public string SystemName => "Safe";

        public ModbusFunctionCode FunctionCode { get; set; }

        public bool IsMapped(int? installationUid) => false;

        public void Reset()
        {
            // Goes through the UId setter, so resetting also passes 0 to ResumeId rather than only
            // clearing the field.
            UId = 0;
        }

        public int GetMappedInstallationUid() => -1;

        public ElementQualifier InstallationOwner { get; set; }

        public IList<ISubContentData> GetSubContent() => new List<ISubContentData>(0);
    }
}
