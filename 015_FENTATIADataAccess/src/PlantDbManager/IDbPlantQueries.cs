using FENTATIA.DataAccess.DriverEditorEngine.Data;
using FENTATIA.DataAccess.PlantDbManager.Common;
namespace FENTATIA.DataAccess.PlantDbManager {
    /// <summary>
    /// Interface of the Db queries class.
    /// </summary>
    public interface IDbPlantQueries {
        #region Methods

        /// <summary>
        /// The returned connection must be passed back to CommitTransaction or RollbackTransaction
        /// to end the transaction.
        /// </summary>
        IDbConnection BeginTransaction();

        void CommitTransaction(IDbConnection conn);

        void RollbackTransaction(IDbConnection conn);

        /// <summary>
        /// This method deletes all rows from every tables.
        /// gives back <c>true</c> if every row is deleted; otherwise, it gives back <c>False</c>
        /// </summary>
        bool DatabaseClear();

        /// <summary>
        /// Method to set plant database User_Version
        /// </summary>
        /// <param name="ver">New version</param>
        /// <returns>True if all ok, otherwise false</returns>
        bool DbUserVersionSet(int ver);

        /// <summary>
        /// This method insert plant info.
        /// gives back <c>true</c> if the row is saved; otherwise, it gives back <c>False</c>
        /// </summary>
        bool PlantInfoInsert();

        /// <summary>
        /// This method insert converter in the database.
        /// </summary>
        /// <param name="convId">Converter Id</param>
        /// <param name="convAddr">Convert IP address</param>
        /// <param name="convTimeout">Connection timeout</param>
        bool ConverterInsert(int convId, string convPN, string convName, string convAddr, int convTimeout);

        /// <summary>
        /// This method insert instrument in the database.
        /// </summary>
        /// <param name="idDrvHash">String to indentify the driver</param>
        /// <param name="drvId">Driver Id</param>
        /// <param name="drvVer">Driver version</param>
        /// <param name="moduleName">Instrument name</param>
        /// <param name="groupName">Instrument group name</param>
        /// <param name="drvGroupId">Instrument group Id</param>
        /// <param name="phaseId">Instrument Phase</param>
        /// <param name="groupsNum">Instrument groups number</param>
        /// <param name="devId">Instrument DevId</param>
        /// <param name="comPort">Instrument COM Port</param>
        /// <param name="mbsAddr">Modbus Address</param>
        /// <param name="baudRate">BaudRate</param>
        /// <param name="ethAddr">ETH IP Address</param>
        /// <param name="tcpPort">TCP Port</param>
        /// <param name="tcpSlave">TCP Port Slave</param>
        /// <param name="convId">Converter Id</param>
        /// <param name="isNewInstr">Is a new instrument (true) or an old one (false)</param>
        bool InstrumInsert(string idDrvHash, int devId, int groupId, int drvCfgId, long drvId, string drvVer, string moduleName, string groupName, int drvGroupId, int phaseId, int groupsNum, string comPort, FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct.ModbusComSettings moduleOptions, int mbsAddr = 0, string baudRate = "9600", string parityBit = "None", string dataBit = "8", string stopBit = "1.0", string ethAddr = "", int tcpPort = -1, int tcpSlave = -1, int convId = 0, bool isNewInstr = false, FENTATIA.ObjectModel.OptionModels.Modules.GroupProperty.GroupProperty.TmpModeEnum templateMode = FENTATIA.ObjectModel.OptionModels.Modules.GroupProperty.GroupProperty.TmpModeEnum.UseTemplate, int templateIndex = 0, int templateOffset = 0);

        /// <summary>
        /// This method insert config of an instrument in the database.
        /// </summary>
        /// <param name="idDrvHash">String to indentify the driver</param>
        /// <param name="idConfig">Instrument config Id</param>
        /// <param name="idDrvConfig">Driver config Id</param>
        /// <param name="idDriver"> Driver Id</param>
        bool ConfigInsert(string idDrvHash, long idDriver, int idConfig, int idDrvConfig);

        /// <summary>
        /// Returns a count or id as an int; SuperFramesFramesInsert below takes the same arguments.
        /// </summary>
        int SuperFramesInsert(string idDrvHash, long idDriver, int idInstrum, int idDrvConfig, int idConfig, int idDrvGroup, int phaseId);

        /// <summary>
        /// This method insert frames of a super frame in the database.
        /// </summary>
        /// <param name="idDrvHash">String to indentify the driver</param>
        /// <param name="idInstrum">Instrum Id</param>
        /// <param name="idConfig">Config Id</param>
        /// <param name="idDriver">Driver Id</param>
        /// <param name="idDrvGroup">Driver group Id</param>
        /// <param name="idDrvConfig">Driver config Id</param>
        /// <param name="phaseId">Phase Id</param>
        int SuperFramesFramesInsert(string idDrvHash, long idDriver, int idInstrum, int idDrvConfig, int idConfig, int idDrvGroup, int phaseId);

        /// <summary>
        /// This method insert frames in the database.
        /// </summary>
        /// <param name="idDrvHash">String to indentify the driver</param>
        /// <param name="idInstrum">Instrum Id</param>
        /// <param name="idConfig">Config Id</param>
        /// <param name="idDriver">Driver Id</param>
        /// <param name="idDrvGroup">Driver group Id</param>
        /// <param name="phaseId">Phase Id</param>
        /// <param name="idSupFrame">Super frame Id</param>
        /// <param name="idDrvSupFrame">Driver super frame Id</param>
        bool FramesInsert(string idDrvHash, long idDriver, int idInstrum, int idConfig, int idDrvGroup, int phaseId = -1, int idSupFrame = 0, int idDrvSupFrame = 0);

        /// <summary>
        /// This method insert variables in the database.
        /// </summary>
        /// <param name="idDrvHash">String to indentify the driver</param>
        /// <param name="idInstrum">Instrum Id</param>
        /// <param name="idDrvGroup">Driver group Id</param>
        /// <param name="idDriver">Driver Id</param>
        /// <param name="varName">Variable name</param>
        /// <param name="idSignal">Signal Id</param>
        bool VariablesInsert(string idDrvHash, long idDriver, int idInstrum, int idDrvGroup, int idSignal, string varName);

        /// <summary>
        /// This method insert generic counters in the database.
        /// </summary>
        /// <param name="idInstrum">Instrument Id</param>
        /// <param name="description">Variable description</param>
        /// <param name="engUnit">Engineering unit</param>
        /// <param name="decimals">Decimals</param>
        /// <param name="index">Index</param>
        bool GenCountersInsert(int idInstrum, string description, string engUnit, int decimals, int index);

        /// <summary>
        /// This method update generic counters in the database.
        /// </summary>
        /// <param name="idInstrum">Instrument Id</param>
        /// <param name="description">Variable description</param>
        /// <param name="engUnit">Engineering unit</param>
        /// <param name="decimals">Decimals</param>
        /// <param name="index">Index</param>
        bool GenCountersUpdate(int idInstrum, string description, string engUnit, int decimals, int index);

		/// <summary>
		/// This method insert UWP signal in the database.
		/// </summary>
		/// <param name="idInstrum">Instrument Id</param>
		/// <param name="varName">Variable name</param>
		/// <param name="idSignal">Signal Id</param>
		bool UWPSignalsInsert(int idInstrum, string varName, int idSignal);

		/// <summary>
		/// This method insert digital warning in the database.
		/// </summary>
		/// <param name="idDrvHash">Driver hash</param>
		/// <param name="idDriver">Driver Id</param>
		/// <param name="idInstrum">Instrument Id</param>
		/// <param name="idDrvGroup">Group Id</param>
		/// <param name="varName">Variable name</param>
		bool DigitalWarningsInsert(string idDrvHash, long idDriver, int idInstrum, int idDrvGroup, string varName);

        #endregion Methods
    }
}
