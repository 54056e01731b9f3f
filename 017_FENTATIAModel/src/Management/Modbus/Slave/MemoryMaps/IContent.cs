using FENTATIA.Model.Management.Common.ModBus;
using System.Collections.Generic;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Modbus.Slave.MemoryMaps
{
	/// <summary>
	/// Exposes methods and properties that describes
	/// the properties of an element of <see cref="ModbusMap"/> 
	/// </summary>
	public interface IContent : IResettable
	{
        /// <summary>
        /// Property getter/setter for Unique Id. Inside <see cref="ModbusMap"/>,
        /// two object of <see cref="IContent"/> must have
        /// different <see cref="UId"/>.
        /// </summary>
        int UId { get; set; }
        
        /// <summary>
        /// Property flag that describes if an object
        /// is fully defined and thus valid for <see cref="ModbusMap"/>
        /// </summary>
        bool IsSafe { get; }

        /// <summary>
        /// Number of sequential modbus register needed by this object
        /// </summary>
        int NumOfWords { get; }

        /// <summary>
        /// Data type definition
        /// </summary>
        string DataType { get; }

		/// <summary>
		/// Specify if the object will appear on the map of the Slave
		/// </summary>
		bool IsAvailable { get; set; }

        /// <summary>
        /// Defines if the property is published
        /// </summary>
        bool IsPublished { get; set; }

        /// <summary>
        /// Unique string identifier
        /// </summary>
        string SystemName { get; }

        /// <summary>
        /// Returns flag indicating if this content have an 
        /// mapping on input installation uId
        /// </summary>
        /// <param name="installationUid">Can be null, in this case
        /// check if this installation is mapped
        /// </param>
        /// <returns>True, if this content have a mapping to an installation</returns>
        bool IsMapped(int? installationUid);
        /// <summary>
        /// Gets the UID of the installation which this content have the mapping
        /// </summary>
        /// <returns>Uid of mapped installation</returns>
        int GetMappedInstallationUid();

        /// <summary>
        /// Function code of for the IContent type
        /// </summary>
        ModbusFunctionCode FunctionCode { set; get; }

        /// <summary>
        /// Gets all ISubContentData managed by this IContent type
        /// </summary>
        /// <returns></returns>
        IList<ISubContentData> GetSubContent();
    }
}
