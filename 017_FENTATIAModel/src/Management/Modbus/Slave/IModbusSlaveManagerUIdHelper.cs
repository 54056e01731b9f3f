using System;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Modbus.Slave
{
    /// <summary>
    /// Exposes method for resuming,
    /// getting Id on the cycle.
    /// </summary>
    public interface IModbusSlaveManagerUIdHelper : IResettable
    {
        /// <summary>
        /// Property getter/setter for <see cref="ReleaseMode"/>
        /// </summary>
        ReleaseMode Mode { get; set; }

        /// <summary>
        /// Calculates the next Id
        /// </summary>
        /// <returns>
        /// By <see cref="ReleaseMode"/> property,
        ///  if the mode is
        ///  <see cref="ReleaseMode.Incremental"/> gets the minimum available Id on the cycle,
        ///  if the mode is <see cref="ReleaseMode.Decremental"/> gets the higher Id on the cycle.
        /// </returns>
        int GetNextId();

        /// <summary>
        /// Resumes the Id <see cref="Int32"/>
        /// </summary>
        /// <param name="idToResume"></param>
        void ResumeId(int idToResume);
    }
    /// <summary>
    /// Defines the looping mode applied to Id
    /// </summary>
    public enum ReleaseMode
    {
        /// <summary>
        /// <see cref="IModbusSlaveManagerUIdHelper.GetNextId()"/>
        /// exept for the higher Id value.
        /// </summary>
        Incremental,

        /// <summary>
        /// Search recursively for the higher Id value on the cycle, 
        /// then prepresent for the right Id. When the accountant reaches 0,
        /// then it goes to the highest value on the cycle (<see cref="Int32.MaxValue"/>)
        /// and continues to remove it.
        /// </summary>
        Decremental
    }
}
