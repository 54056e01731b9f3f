using System.Security;
using System.Text;
using FENTATIA.Model.Management.ModulesEEprom.Tokens.Request;

namespace FENTATIA.Model.Management.ModulesEEprom
{
    /// <summary>
    /// Token factory for Modules EEprom Management operations
    /// </summary>
    public class TokenFactory
    {
        #region REGION ADD NEW MODULE UID EEPROM
        #region METHODS

        #region ADDING WITH FIRMWARE INFO
        /// <summary>
        /// Gets an instance of AddModule2AEepromTokenRequest
        /// </summary>
        static public TokenRequest Add2AEepromModuleTokenRequest(int moduleId, string fwRevision, string eeprom, byte[] commandFrame)
        {
            // The module id, revision, image text and command frame are passed through unchanged;
            // the factory does no validation, so an empty or null revision reaches the request as
            // given.
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.AddModule2AEepromTokenRequest(moduleId, fwRevision, eeprom, commandFrame);
        }

        /// <summary>
        /// Gets an instance of AddModule2BEepromTokenRequest
        /// </summary>
        static public TokenRequest Add2BEepromModuleTokenRequest(int moduleId, string fwRevision, string eeprom, byte[] commandFrame)
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.AddModule2BEepromTokenRequest(moduleId, fwRevision, eeprom, commandFrame);
        }

        /// <summary>
        /// Gets an instance of AddModuleRadioTableTokenRequest
        /// </summary>
        static public TokenRequest AddModuleRadioTableTokenRequest(int moduleId, string fwRevision, string eeprom, byte[] commandFrame)
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.AddModuleRadioTableTokenRequest(moduleId, fwRevision, eeprom, commandFrame);
        }

        /// <summary>
        /// Gets an instance of AddModuleTable1RamInputTokenRequest
        /// </summary>
        static public TokenRequest AddModuleTable1RamInputTokenRequest(int moduleId, string fwRevision, string ram, byte[] commandFrame)
        {
            // The ram parameter lands in the request's Eeprom property, because the Table1 RAM
            // request reuses the same field name as the EEPROM requests.
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.AddModuleTable1RamInputTokenRequest(moduleId, fwRevision, ram, commandFrame);
        }
        #endregion

        #region GETTING WITH FIRMWARE INFO
        /// <summary>
        /// Gets an instance of GetModule2AEepromTokenRequest
        /// </summary>
        static public TokenRequest GetModule2AEepromTokenRequest(int moduleId)
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.GetModule2AEepromTokenRequest(moduleId);
        }


        /// <summary>
        /// Gets an instance of GetModule2BEepromTokenRequest
        /// </summary>
        static public TokenRequest GetModule2BEepromTokenRequest(int moduleId)
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.GetModule2BEepromTokenRequest(moduleId);
        }

        /// <summary>
        /// Gets an instance of GetModule2AEepromFromRevisionTokenRequest
        /// </summary>
        /// <param name="modFwRevision">Module small firmware revision</param>
        static public TokenRequest GetModule2AEepromTokenRequest(int moduleId, string modFwRevision)
        {
            // This overload differs from the one above only by the revision argument; adding it
            // selects the FromRevision request type, whose response carries one EEPromObject
            // instead of a dictionary.
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.GetModule2AEepromFromRevisionTokenRequest(moduleId, modFwRevision);
        }

        /// <summary>
        /// Gets an instance of GetModule2BEepromFromRevisionTokenRequest
        /// </summary>
        /// <param name="modFwRevision">Module small firmware revision</param>
        static public TokenRequest GetModule2BEepromTokenRequest(int moduleId, string modFwRevision)
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.GetModule2BEepromFromRevisionTokenRequest(moduleId, modFwRevision);
        }

        /// <summary>
        /// Gets an instance of GetModuleRadioTableTokenRequest
        /// </summary>
        static public TokenRequest GetModuleRadioTableTokenRequest(int moduleId)
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.GetModuleRadioTableTokenRequest(moduleId);
        }

        /// <summary>
        /// Gets an instance of GetModuleTable1RamInputTokenRequest
        /// </summary>
        static public TokenRequest GetModuleTable1RamInputTokenRequest(int moduleId)
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.GetModuleTable1RamInputTokenRequest(moduleId);
        }

        /// <summary>
        /// Gets an instance of GetModuleRadioTableFromRevisionTokenRequest
        /// </summary>
        /// <param name="modFwRevision">Module small firmware revision</param>
        static public TokenRequest GetModuleRadioTableTokenRequest(int moduleId, string modFwRevision)
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.GetModuleRadioTableFromRevisionTokenRequest(moduleId, modFwRevision);
        }

        /// <summary>
        /// Gets an instance of GetModuleTable1RamInputFromRevisionTokenRequest
        /// </summary>
        /// <param name="modFwRevision">Module small firmware revision</param>
        static public TokenRequest GetModuleTable1RamInputTokenRequest(int moduleId, string modFwRevision)
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.GetModuleTable1RamInputFromRevisionTokenRequest(moduleId, modFwRevision);
        }
        #endregion

        #region SPECIAL GETTING OPERATIONS
        /// <summary>
        /// Gets an instance of GetAllModule2AEepromTokenRequest
        /// </summary>
        static public TokenRequest GetAllModule2AEepromTokenRequest()
        {
            // The GetAll requests carry no module id; their responses are keyed first by module id
            // and then by revision string.
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.GetAllModule2AEepromTokenRequest();
        }

        /// <summary>
        /// Gets an instance of GetAllModule2BEepromTokenRequest
        /// </summary>
        static public TokenRequest GetAllModule2BEepromTokenRequest()
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.GetAllModule2BEepromTokenRequest();
        }

        /// <summary>
        /// Gets an instance of GetAllModuleRadioTableTokenRequest
        /// </summary>
        static public TokenRequest GetAllModuleRadioTableTokenRequest()
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.GetAllModuleRadioTableTokenRequest();
        }

        /// <summary>
        /// Gets an instance of GetAllModuleTable1RamInputTokenRequest
        /// </summary>
        static public TokenRequest GetAllModuleTable1RamInputTokenRequest()
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.GetAllModuleTable1RamInputTokenRequest();
        }
        #endregion
        #endregion
        #endregion

        #region REGION SERIALIZATION DESERIALIZATION
        #region METHODS
        /// <summary>
        /// Gets an instance of SerializationTokenRequest
        /// </summary>
        internal static TokenRequest SerializationTokenRequest()
        {
            // This method is internal, unlike the deserialization method, so serialization can
            // only be requested from inside this assembly.
            TokenRequest req = new FENTATIA.Model.Management.Tokens.SerializationTokenRequest();
            return req;
        }

        /// <summary>
        /// Gets an instance of DeSerializationTokenRequest
        /// </summary>
        static public TokenRequest DeSerializationTokenRequest(StringBuilder theDoc)
        {
            // The builder is handed to the request as is, so changes made to it after this call
            // may be seen when the request is processed.
            return new FENTATIA.Model.Management.Tokens.DeSerializationTokenRequest(theDoc);
        }
        #endregion
        #endregion

        #region REGION COMPILING FUNCTIONS
        #region METHODS
        /// <summary>
        /// Start and Stop carry no data; the pair only marks the start and end of a compile pass,
        /// so each Start should be matched by a Stop.
        /// </summary>
        public static TokenRequest StartCompilingModuleDataTokenRequest()
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.StartCompilingModuleDataTokenRequest();
        }

        public static TokenRequest StopCompilingModuleDataTokenRequest()
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.StopCompilingModuleDataTokenRequest();
        }

        /// <summary>
        /// The id parameter is named moduleUid here and ModuleId in the request; both hold the same
        /// value.
        /// </summary>
        public static TokenRequest SetModuleDataChangedAfterDownloadStatusTokenRequest(int moduleUid, bool isChanged)
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.SetModuleDataChangedAfterDownloadStatusTokenRequest(moduleUid, isChanged);
        }

        /// <summary>
        /// The answer comes back as a GetIfDataChangedTokenResponse whose IsChanged holds the flag.
        /// </summary>
        public static TokenRequest GetIfDataChangedTokenRequest(int moduleUid)
        {
            return new FENTATIA.Model.Management.ModulesEEprom.Tokens.Request.GetIfDataChangedTokenRequest(moduleUid);
        }
        #endregion   
        #endregion   
    }
}
