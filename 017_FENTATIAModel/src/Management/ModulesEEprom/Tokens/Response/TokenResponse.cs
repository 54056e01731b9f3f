/*
 * Response tokens for the module EEPROM store, each built from the request it answers plus the
 * result data; every constructor passes the request to the TokenResponse base and stores the data.
 * Each constructor's parameter type ties a response to exactly one request type, so a response can
 * only be built from its matching request. Three result shapes appear: one EEPromObject for
 * revision-specific lookups, a string-keyed dictionary for one module, and an int-keyed dictionary
 * of those for the GetAll lookups. A bool answers the changed-flag query.
 */
using FENTATIA.Model.Management.ModulesEEprom.Tokens.Request;
using System.Collections.Generic;

namespace FENTATIA.Model.Management.ModulesEEprom.Tokens.Response
{
    public class GetAllModule2BEepromTokenResponse : TokenResponse
    {
        /// <summary>
        /// Each int key maps to a dictionary of the same shape that GetModule2BEepromTokenResponse
        /// holds for a single module.
        /// </summary>
        public Dictionary<int, Dictionary<string, EEPromObject>> ResponseList { get; internal set; }

        public GetAllModule2BEepromTokenResponse(GetAllModule2BEepromTokenRequest request, Dictionary<int, Dictionary<string, EEPromObject>> responseList)
            :base(request)
        {
            // The dictionary is assigned by reference, not copied, so later changes made through
            // the caller's reference are visible here too.
            this.ResponseList = responseList;
        }
    }

    public class GetModule2BEepromFromRevisionTokenResponse : TokenResponse
    {
        /// <summary>
        /// The constructor stores whatever object it is given, null included, so readers should
        /// check it before use.
        /// </summary>
        public EEPromObject Response { get; internal set; }

        public GetModule2BEepromFromRevisionTokenResponse(GetModule2BEepromFromRevisionTokenRequest request, EEPromObject response)
            :base(request)
        {
            this.Response = response;
        }
    }

    public class GetModule2BEepromTokenResponse : TokenResponse
    {
        /// <summary>
        /// String-keyed entries for the one module named in the request; null or empty dictionaries
        /// are stored as given.
        /// </summary>
        public Dictionary<string, EEPromObject> ResponseList { get; internal set; }

        public GetModule2BEepromTokenResponse(GetModule2BEepromTokenRequest request, Dictionary<string, EEPromObject> responseList)
            :base(request)
        {
            this.ResponseList = responseList;
        }
    }

    public class GetAllModule2AEepromTokenResponse : TokenResponse
    {
        public Dictionary<int, Dictionary<string, EEPromObject>> ResponseList { get; internal set; }

        /// <summary>
        /// Same nested shape as the 2B GetAll response; only the request type it accepts differs.
        /// </summary>
        public GetAllModule2AEepromTokenResponse(GetAllModule2AEepromTokenRequest request, Dictionary<int, Dictionary<string, EEPromObject>> responseList)
            :base(request)
        {
            this.ResponseList = responseList;
        }
    }

    public class GetAllModuleRadioTableTokenResponse : TokenResponse
    {
        /// <summary>
        /// Radio table data for all modules, in the same int-to-dictionary shape as the 2A and 2B
        /// GetAll responses.
        /// </summary>
        public Dictionary<int, Dictionary<string, EEPromObject>> ResponseList { get; internal set; }

        public GetAllModuleRadioTableTokenResponse(GetAllModuleRadioTableTokenRequest request, Dictionary<int, Dictionary<string, EEPromObject>> responseList)
            :base(request)
        {
            this.ResponseList = responseList;
        }
    }

    public class GetAllModuleTable1RamInputTokenResponse : TokenResponse
    {
        /// <summary>
        /// RAM input table data for all modules, in the same nested shape as the other GetAll
        /// responses.
        /// </summary>
        public Dictionary<int, Dictionary<string, EEPromObject>> ResponseList { get; internal set; }

        public GetAllModuleTable1RamInputTokenResponse(GetAllModuleTable1RamInputTokenRequest request, Dictionary<int, Dictionary<string, EEPromObject>> responseList)
            :base(request)
        {
            this.ResponseList = responseList;
        }
    }

    public class GetIfDataChangedTokenResponse : TokenResponse
    {
        public bool IsChanged { get; internal set; }

        /// <summary>
        /// The constructor's response argument becomes IsChanged; this query has no separate result
        /// object.
        /// </summary>
        public GetIfDataChangedTokenResponse(GetIfDataChangedTokenRequest request, bool response)
            : base(request)
        {
            this.IsChanged = response;
        }
    }

    public class GetModuleTable1RamInputFromRevisionTokenResponse : TokenResponse
    {
        public EEPromObject Response { get; internal set; }

        /// <summary>
        /// Single RAM input entry for one module and revision, stored as passed, null included.
        /// </summary>
        public GetModuleTable1RamInputFromRevisionTokenResponse(GetModuleTable1RamInputFromRevisionTokenRequest request, EEPromObject response)
            :base(request)
        {
            this.Response = response;
        }
    }

    public class GetModuleTable1RamInputTokenResponse : TokenResponse
    {
        public Dictionary<string, EEPromObject> ResponseList { get; internal set; }

        public GetModuleTable1RamInputTokenResponse(GetModuleTable1RamInputTokenRequest request, Dictionary<string, EEPromObject> responseList)
            :base(request)
        {
            this.ResponseList = responseList;
        }
    }

    public class GetModuleRadioTableFromRevisionTokenResponse : TokenResponse
    {
        public EEPromObject Response { get; internal set; }

        /// <summary>
        /// Single radio table entry for the module and revision named in the request.
        /// </summary>
        public GetModuleRadioTableFromRevisionTokenResponse(GetModuleRadioTableFromRevisionTokenRequest request, EEPromObject response)
            :base(request)
        {
            this.Response = response;
        }
    }

    public class GetModule2AEepromFromRevisionTokenResponse : TokenResponse
    {
        public EEPromObject Response { get; internal set; }

        /// <summary>
        /// Single 2A entry answering a module-plus-revision lookup; the module-wide form returns a
        /// dictionary instead.
        /// </summary>
        public GetModule2AEepromFromRevisionTokenResponse(GetModule2AEepromFromRevisionTokenRequest request, EEPromObject response)
            :base(request)
        {
            this.Response = response;
        }
    }

    public class GetModuleRadioTableTokenResponse : TokenResponse
    {
        public Dictionary<string, EEPromObject> ResponseList { get; internal set; }
        
        /// <summary>
        /// Module-wide radio table result; its string-keyed entries are kept by reference.
        /// </summary>
        public GetModuleRadioTableTokenResponse(GetModuleRadioTableTokenRequest request, Dictionary<string, EEPromObject> responseList)
            :base (request)
        {
            this.ResponseList = responseList;
        }
    }

    public class GetModule2AEepromTokenResponse : TokenResponse
    {
        public Dictionary<string, EEPromObject> ResponseList { get; internal set; }

        /// <summary>
        /// Module-wide 2A result, paired with GetModule2AEepromTokenRequest, which carries only a
        /// module id.
        /// </summary>
        public GetModule2AEepromTokenResponse(GetModule2AEepromTokenRequest request, Dictionary<string, EEPromObject> responseList)
            :base(request)
        {
            this.ResponseList = responseList;
        }
    }
}
