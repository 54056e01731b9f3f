using System;
using System.Collections.Generic;
using FENTATIA.DataAccess.DriverEditorEngine.Engine;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
namespace FENTATIA.DataAccess.DriverEditorEngine.Engine {
    /// <summary>
    /// Loads, saves, copies and edits a driver together with its tree of configurations, groups,
    /// variables and trends.
    /// </summary>
    public interface IDriverTree {
        #region Fields

        /// <summary>
        /// Controls how deep the tree is walked when loading or copying.
        /// </summary>
        DriverTree.TreeDeepEnum TreeDeepLevel { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Method to load a Driver and all their children from the database.
        /// </summary>
        /// <param name="driverHash">String to indentify the driver</param>
        /// <param name="vmucDriverLanguageId">Language of the driver</param>
        /// <returns>Driver item with the children loaded</returns>
        DriverItem LoadFromDb(string driverHash, VmucDriverLanguageType vmucDriverLanguageId = VmucDriverLanguageType.ENGLISH);

        /// <summary>
        /// Method to save all the driver and their children in the database.
        /// </summary>
        /// <param name="driver">Driver item to save</param>
        /// <returns>If is saved correctly returns true, otherwise returns false</returns>
        bool SaveToDb(DriverItem driver);

        /// <summary>
        /// Method to delete a driver from the database.
        /// </summary>
        /// <param name="driverHash">String to indentify the driver</param>
        /// <returns>If is deleted correctly returns true, otherwise returns false</returns>
        bool DeleteFromDb(string driverHash);

        /// <summary>
        /// Method to copy a driver.
        /// </summary>
        /// <param name="drvItem">Driver to copy</param>
        /// <param name="copyNum">Number of copies to create</param>
        /// <param name="newName">Name of the new driver, if only is created one copy or name of the first copy</param>
        /// <param name="protocolType">PROTOCOL_TYPE</param>
        /// <returns>Returns a list of the copied drivers</returns>
        IEnumerable<DriverItem> CopyDriverItem(DriverItem drvItem, uint copyNum = 1u, string newName = null, PROTOCOL_TYPE protocolType = PROTOCOL_TYPE.MODBUS_RTU);

		/// <summary>
		/// Add methods return true when the item was added; AddVariable reports no result.
		/// </summary>
		bool AddConfiguration(DriverConfiguration drvConf);

		bool AddGroup(DriverGroup drvGroup);

		void AddVariable(DriverVar drvVar);

		bool AddTrend(DriverTrend drvTrend);

		/// <summary>
		/// By default, deleting a configuration also removes its groups and the items below them.
		/// </summary>
		bool DeleteConfiguration(DriverConfiguration drvConf, bool deleteChildren = true);

		/// <summary>
		/// By default, deleting a group also removes its subgroups and variables.
		/// </summary>
		bool DeleteGroup(DriverGroup drvGroup, bool deleteChildren = true);

		bool DeleteVariable(DriverVar drvVar);

		bool DeleteTrend(DriverTrend drvTrend);

		/// <summary>
		/// Insert methods return the stored item attached to the given parent.
		/// </summary>
		DriverConfiguration DriverConfigurationInsert(DriverItem driver, DriverConfiguration config);

		DriverGroup DriverGroupInsert(DriverConfiguration drvConfig, DriverGroup drvGroup);

		/// <summary>
		/// Subgroups are inserted under a parent group, not directly under a configuration.
		/// </summary>
		DriverGroup DriverSubGroupInsert(DriverGroup drvParentGroup, DriverGroup drvSubGroup);

		DriverVar DriverVarInsert(DriverGroup drvGroup, DriverVar drvVar);

		#endregion Methods
	}
}
