/*
 * Request tokens for the module EEPROM store: each class names one operation by its type and
 * carries only the arguments that operation needs, set once in the constructor. The Add requests
 * carry a module id, a firmware revision, table text and a command frame. The single-module Get
 * requests carry a module id and, in the FromRevision variants, a revision string. The GetAll,
 * Start and Stop compiling requests carry no data. Setters are internal, so code outside this
 * assembly can read the values but not change them.
 */
using System;

namespace FENTATIA.Model.Management.ModulesEEprom.Tokens.Request
{
    #region CLASSES ADD NEW MODULE UID EEPROM

    /// <summary>
    /// Provides an instance of AddModule2AEepromTokenRequest
    /// </summary>
    public class AddModule2AEepromTokenRequest : TokenRequest
    {
        #region ATTRIBUTES & PROPERTIES
        /// <summary>
        /// Stored as passed; there is no range check, so zero or negative ids are kept unchanged.
        /// </summary>
        public int ModuleId { get; internal set; }
        public string FwRevision { get; internal set; }
        public string Eeprom { get; internal set; }
        /// <summary>
        /// The constructor accepts any array, null included, so readers of this property must allow
        /// for null.
        /// </summary>
        public Byte[] CommandFrame { get; internal set; }
        #endregion

        #region CONSTRUCTOR
        public AddModule2AEepromTokenRequest(int moduleId, string fwRevision, string eeprom, Byte[] commandFrame)
        {
            this.ModuleId = moduleId;
            this.FwRevision = fwRevision;
            this.Eeprom = eeprom;
            // The array reference itself is assigned, not a copy, so later writes to the caller's
            // buffer show through this request.
            this.CommandFrame = commandFrame;
        }
        #endregion
    }

    /// <summary>
    /// Provides an instance of AddModuleRadioTableTokenRequest
    /// </summary>
    public class AddModuleRadioTableTokenRequest : TokenRequest
    {
        #region ATTRIBUTES & PROPERTIES
        public int ModuleId { get; internal set; }
        public string FwRevision { get; internal set; }
        public string Eeprom { get; internal set; }
        public Byte[] CommandFrame { get; internal set; }
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Takes the same four values as the 2A add request; only the class type sets this request
        /// apart from the 2A and 2B add requests.
        /// </summary>
        public AddModuleRadioTableTokenRequest(int moduleId, string fwRevision, string eeprom, Byte[] commandFrame)
        {
            this.ModuleId = moduleId;
            this.FwRevision = fwRevision;
            this.Eeprom = eeprom;
            // As with the other add requests, nothing here checks the strings or the frame, so
            // empty or null values are stored unchanged.
            this.CommandFrame = commandFrame;
        }
        #endregion
    }

    /// <summary>
    /// Provides an instance of AddModuleTable1RamInputTokenRequest
    /// </summary>
    public class AddModuleTable1RamInputTokenRequest : TokenRequest
    {
        #region ATTRIBUTES & PROPERTIES
        public int ModuleId { get; internal set; }
        public string FwRevision { get; internal set; }
        /// <summary>
        /// TokenFactory.AddModuleTable1RamInputTokenRequest passes its ram argument into this
        /// property, so for this table Eeprom holds the RAM input text.
        /// </summary>
        public string Eeprom { get; internal set; }
        public Byte[] CommandFrame { get; internal set; }
        #endregion

        #region CONSTRUCTOR
        public AddModuleTable1RamInputTokenRequest(int moduleId, string fwRevision, string eeprom, Byte[] commandFrame)
        {
            this.ModuleId = moduleId;
            this.FwRevision = fwRevision;
            this.Eeprom = eeprom;
            this.CommandFrame = commandFrame;
        }
        #endregion
    }

    /// <summary>
    /// Provides an instance of AddModule2BEepromTokenRequest
    /// </summary>
    public class AddModule2BEepromTokenRequest : TokenRequest
    {
        #region ATTRIBUTES & PROPERTIES
        public int ModuleId { get; internal set; }
        public string FwRevision { get; internal set; }
        public string Eeprom { get; internal set; }
        public Byte[] CommandFrame { get; internal set; }
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// TokenFactory.Add2BEepromModuleTokenRequest builds this request and passes its four
        /// arguments straight through.
        /// </summary>
        public AddModule2BEepromTokenRequest(int moduleId, string fwRevision, string eeprom, Byte[] commandFrame)
        {
            this.ModuleId = moduleId;
            this.FwRevision = fwRevision;
            this.Eeprom = eeprom;
            this.CommandFrame = commandFrame;
        }
        #endregion
    }
    #endregion

    #region CLASSES GETTING
    /// <summary>
    /// Provides an instance of GetAllModule2BEepromTokenRequest
    /// </summary>
    public class GetAllModule2BEepromTokenRequest : TokenRequest
    {
    }

    /// <summary>
    /// Provides an instance of GetModule2BEepromFromRevisionTokenRequest
    /// </summary>
    public class GetModule2BEepromFromRevisionTokenRequest : TokenRequest
    {
        /// <summary>
        /// Together with FwRevision, this narrows the 2B lookup to one module and one firmware
        /// revision.
        /// </summary>
        public int ModuleId { get; internal set; }
        public string FwRevision { get; internal set; }

        /// <summary>
        /// The revision string is kept as given, with no trimming or null check, so an empty or
        /// null revision is stored unchanged.
        /// </summary>
        public GetModule2BEepromFromRevisionTokenRequest(int moduleId, string fwRevision)
        {
            this.ModuleId = moduleId;
            this.FwRevision = fwRevision;
        }
    }

    /// <summary>
    /// Provides an instance of GetModule2BEepromTokenRequest
    /// </summary>
    public class GetModule2BEepromTokenRequest : TokenRequest
    {
        /// <summary>
        /// The matching GetModule2BEepromTokenResponse carries a string-keyed dictionary for this
        /// module rather than a single EEPromObject.
        /// </summary>
        public int ModuleId { get; internal set; }

        public GetModule2BEepromTokenRequest(int moduleId)
        {
            // A revision string is not part of this request, so the lookup covers the whole
            // module.
            this.ModuleId = moduleId;
        }
    }

    /// <summary>
    /// Provides an instance of GetAllModule2AEepromTokenRequest
    /// </summary>
    public class GetAllModule2AEepromTokenRequest : TokenRequest
    {
    }

    /// <summary>
    /// Provides an instance of GetAllModuleRadioTableTokenRequest
    /// </summary>
    public class GetAllModuleRadioTableTokenRequest : TokenRequest
    {
    }

    /// <summary>
    /// Provides an instance of GetAllModuleTable1RamInputTokenRequest
    /// </summary>
    public class GetAllModuleTable1RamInputTokenRequest : TokenRequest
    {
    }

    /// <summary>
    /// Provides an instance of GetIfDataChangedTokenRequest that returns if the module data has been changed
    /// </summary>
    public class GetIfDataChangedTokenRequest : TokenRequest
    {
        /// <summary>
        /// The answer to this request comes back as the bool IsChanged of
        /// GetIfDataChangedTokenResponse.
        /// </summary>
        public int ModuleId { get; internal set; }

        public GetIfDataChangedTokenRequest(int moduleId)
        {
            this.ModuleId = moduleId;
        }
    }

    /// <summary>
    /// Provides an instance of GetModuleTable1RamInputFromRevisionTokenRequest
    /// </summary>
    public class GetModuleTable1RamInputFromRevisionTokenRequest : TokenRequest
    {
        public int ModuleId { get; internal set; }
        public string FwRevision { get; internal set; }

        /// <summary>
        /// Table 1 RAM input counterpart of the revision-specific 2A and 2B lookups; its response
        /// type holds a single EEPromObject.
        /// </summary>
        public GetModuleTable1RamInputFromRevisionTokenRequest(int moduleId, string fwRevision)
        {
            this.ModuleId = moduleId;
            this.FwRevision = fwRevision;
        }
    }

    /// <summary>
    /// Provides an instance of GetModuleTable1RamInputTokenRequest
    /// </summary>
    public class GetModuleTable1RamInputTokenRequest : TokenRequest
    {
        public int ModuleId { get; internal set; }

        /// <summary>
        /// Module-wide form of the RAM input lookup; its response holds a string-keyed dictionary.
        /// </summary>
        public GetModuleTable1RamInputTokenRequest(int moduleId)
        {
            this.ModuleId = moduleId;
        }
    }

    /// <summary>
    /// Provides an instance of SetModuleDataChangedAfterDownloadStatusTokenRequest
    /// </summary>
    public class SetModuleDataChangedAfterDownloadStatusTokenRequest : TokenRequest
    {
        public int ModuleId { get; internal set; }
        /// <summary>
        /// The value to record, exactly as the caller gives it; the factory passes its isChanged
        /// argument straight through.
        /// </summary>
        public bool IsChanged { get; internal set; }

        /// <summary>
        /// Both values are set together; there is no constructor that sets only the id.
        /// </summary>
        public SetModuleDataChangedAfterDownloadStatusTokenRequest(int moduleId, bool isChanged)
        {
            this.ModuleId = moduleId;
            this.IsChanged = isChanged;
        }
    }

    /// <summary>
    /// Provides an instance of StopCompilingModuleDataTokenRequest
    /// </summary>
    public class StopCompilingModuleDataTokenRequest : TokenRequest
    {
    }

    /// <summary>
    /// Provides an instance of StartCompilingModuleDataTokenRequest
    /// </summary>
    public class StartCompilingModuleDataTokenRequest : TokenRequest
    {
    }

    /// <summary>
    /// Provides an instance of GetModuleRadioTableFromRevisionTokenRequest
    /// </summary>
    public class GetModuleRadioTableFromRevisionTokenRequest : TokenRequest
    {
        #region ATTRIBUTES & PROPERTIES
        public int ModuleId { get; internal set; }
        public string FwRevision { get; internal set; }
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Radio table lookup narrowed by firmware revision; its response holds one EEPromObject
        /// instead of a dictionary.
        /// </summary>
        public GetModuleRadioTableFromRevisionTokenRequest(int moduleId, string fwRevision)
        {
            this.ModuleId = moduleId;
            this.FwRevision = fwRevision;
        }
        #endregion
    }

    /// <summary>
    /// Provides an instance of GetModule2AEepromFromRevisionTokenRequest
    /// </summary>
    public class GetModule2AEepromFromRevisionTokenRequest : TokenRequest
    {
        #region ATTRIBUTES & PROPERTIES
        public int ModuleId { get; internal set; }
        public string FwRevision { get; internal set; }
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// The 2A counterpart of GetModule2BEepromFromRevisionTokenRequest, with the same two
        /// stored values.
        /// </summary>
        public GetModule2AEepromFromRevisionTokenRequest(int moduleId, string fwRevision)
        {
            this.ModuleId = moduleId;
            this.FwRevision = fwRevision;
        }
        #endregion
    }

    /// <summary>
    /// Provides an instance of GetModuleRadioTableTokenRequest
    /// </summary>
    public class GetModuleRadioTableTokenRequest : TokenRequest
    {
        #region ATTRIBUTES & PROPERTIES
        public int ModuleId { get; internal set; }
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Module-wide radio table lookup; TokenFactory chooses this class when no revision is
        /// given and the FromRevision class when one is.
        /// </summary>
        public GetModuleRadioTableTokenRequest(int moduleId)
        {
            this.ModuleId = moduleId;
        }
        #endregion
    }

    /// <summary>
    /// Provides an instance of GetModule2AEepromTokenRequest
    /// </summary>
    public class GetModule2AEepromTokenRequest : TokenRequest
    {
        #region ATTRIBUTES & PROPERTIES
        public int ModuleId { get; internal set; }
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// TokenFactory.GetModule2AEepromTokenRequest builds this form for its overload without a
        /// revision.
        /// </summary>
        public GetModule2AEepromTokenRequest(int moduleId)
        {
            this.ModuleId = moduleId;
        }
        #endregion
    }
    #endregion
}
