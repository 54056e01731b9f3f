/*
 * Defines the settings objects stored for each project, each serialized with Newtonsoft.Json under
 * short fixed property names. Each settings class derives from BaseData, which carries the
 * settings type and the owning project number. Those two have internal setters, so code in this
 * assembly stamps them when it builds the objects. Constructors and property initializers supply
 * defaults, and a deserialized object keeps those defaults for any key missing from the JSON.
 * DataBacnet pairs most of its properties with ShouldSerialize methods, so empty strings and zero
 * counts are left out of the output and come back as defaults when read.
 */
using System;
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.Settings.Data
{
    /// <summary>
    /// Common header of every settings object: which DataType slot it fills and which project it
    /// belongs to, both written to JSON under their full names.
    /// </summary>
    public class BaseData
    {
        #region Properties

        /// <summary>
        /// The setter is internal, so only code in this assembly assigns it; the JsonProperty
        /// attribute still lets Newtonsoft.Json set it when reading.
        /// </summary>
        [JsonProperty( "DataType" )]
        public DataEnum.DataType DataType { get; internal set; }

        [JsonProperty( "ProjectNum" )]
        public int ProjectNum { get; internal set; }


        #endregion Properties
    }

    public class DataApp : BaseData
    {
        #region Constructors

        /// <summary>
        /// These values are what a project gets before any settings are loaded, and what
        /// deserialization keeps for any key absent from the JSON.
        /// </summary>
        public DataApp()
        {            
            this.UnitTemperature   = 0;
            this.WeekStartDay      = 1;
            this.ShutdownTime      = 240;
            this.EnableCo2Cal      = true;
            this.Co2Period         = 1;
            this.Co2MinLevel       = 400;
            this.Co2MinSamples     = 1000;
            this.FilterFastInput   = false;
            this.RelayDelayPatchTime = 0;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The short JSON keys are the stored names; renaming one means existing files no longer
        /// fill that property on load, and it stays at the constructor default.
        /// </summary>
        [JsonProperty("ute" )]
        public int    UnitTemperature      { get; set; }

        [JsonProperty("wsd")]
        public int    WeekStartDay         { get; set; }

        [JsonProperty("sdt")]
        public int    ShutdownTime         { get; set; }

        [JsonProperty("eco" )]
        public bool   EnableCo2Cal         { get; set; }

        [JsonProperty("cpe")]
        public int    Co2Period            { get; set; }

        [JsonProperty("cmi")]
        public int    Co2MinLevel          { get; set; }

        [JsonProperty("csa")]
        public int    Co2MinSamples        { get; set; }

        [JsonProperty("ffi" )]
        public bool   FilterFastInput      { get; set; }

        [JsonProperty("rdp")]
        public int    RelayDelayPatchTime  { get; set; }


        #endregion Properties
    }

    public class DataBacnet : BaseData
    {
        #region Constructors

        /// <summary>
        /// Identifier starts at 5000 and Port at 47808, the standard BACnet/IP UDP port, while
        /// DeviceName comes from the localization keys; BinaryValue gets no explicit default and
        /// starts at the int default 0.
        /// </summary>
        public DataBacnet()
        {            
            this.Enable           = false ;
            this.Identifier       = 5000  ;
            this.DeviceName       = FENTATIA.Localization.Keys.Settings.Bacnet.DeviceDefaultName;
            this.Password         = ""    ;
            this.Port             = 47808 ;
            this.EnableBbmd       = false ;
            this.Bbmd1            = "";
            this.Bbmd2            = "";
            this.Bbmd3            = "";
            this.MaskBbmd1        = ""    ;
            this.MaskBbmd2        = ""    ;
            this.MaskBbmd3        = ""    ;

            this.BinaryInput      = 0 ;
            this.BinaryOutput     = 0 ;
            this.AnalogInput      = 0 ;
            this.AnalogOutput     = 0 ;
            this.MultistateInput  = 0 ;
            this.MultistateOutput = 0 ;
            this.BitStringInput   = 0 ;
            this.AnalogueValue    = 0 ;
        }

        #endregion Constructors

        #region Properties

        [ JsonProperty("en") ]
        public bool   Enable            { get; set; } 

        [ JsonProperty("ide") ]
        public int    Identifier        { get; set; } 

        [ JsonProperty("dn") ]
        public string DeviceName        { get; set; } 

        [ JsonProperty("psw") ]
        public string Password          { get; set; }

        /// <summary>
        /// Unlike the other properties here, this one is written under the full name "Port".
        /// </summary>
        [ JsonProperty("Port" )]
        public int    Port              { get; set; }

        [ JsonProperty("ebb") ]
        public bool   EnableBbmd        { get; set; }

        [ JsonProperty("b1" ) ]
        public string Bbmd1             { get; set; }

        /// <summary>
        /// Newtonsoft.Json calls ShouldSerialize plus the property name before writing a value; a
        /// null or empty Bbmd1 omits "b1", and on reading the missing key leaves the constructor's
        /// empty string.
        /// </summary>
        public bool   ShouldSerializeBbmd1 ()   { return !String.IsNullOrEmpty( this.Bbmd1 ); }

        [ JsonProperty("b2") ]
        public string Bbmd2             { get; set; }

        public bool   ShouldSerializeBbmd2 ()   { return !String.IsNullOrEmpty( this.Bbmd2 ); }

        [ JsonProperty("b3") ]
        public string Bbmd3             { get; set; }

        public bool   ShouldSerializeBbmd3 ()   { return !String.IsNullOrEmpty( this.Bbmd3 ); }

        [ JsonProperty("m1") ]
        public string MaskBbmd1         { get; set; }

        public bool   ShouldSerializeMaskBbmd1 ()   { return !String.IsNullOrEmpty( this.MaskBbmd1 ); }

        [ JsonProperty("m2") ]
        public string MaskBbmd2         { get; set; }

        public bool   ShouldSerializeMaskBbmd2 ()   { return !String.IsNullOrEmpty( this.MaskBbmd2 ); }

        [ JsonProperty("m3") ]
        public string MaskBbmd3         { get; set; }

        public bool   ShouldSerializeMaskBbmd3 ()   { return !String.IsNullOrEmpty( this.MaskBbmd3 ); }         


        [ JsonProperty("bin") ]
        public int BinaryInput          { get; set; }

        /// <summary>
        /// Zero counts are omitted the same way: BinaryInput = 0 writes no "bin" key, while
        /// BinaryInput = 3 writes "bin": 3.
        /// </summary>
        public bool ShouldSerializeBinaryInput ()   { return this.BinaryInput != 0 ; }

        [ JsonProperty("bou") ]
        public int BinaryOutput         { get; set; }

        public bool ShouldSerializeBinaryOutput ()   { return this.BinaryOutput != 0 ; }


        [ JsonProperty("bva") ]
        public int BinaryValue          { get; set; }

        public bool ShouldSerializeBinaryValue ()   { return this.BinaryValue != 0 ; }

        [ JsonProperty("ain") ]
        public int AnalogInput          { get; set; }

        public bool ShouldSerializeAnalogInput ()   { return this.AnalogInput != 0 ; }

        [ JsonProperty("aou") ]
        public int AnalogOutput         { get; set; }

        public bool ShouldSerializeAnalogOutput ()   { return this.AnalogOutput != 0 ; }

        [ JsonProperty("min") ]
        public int MultistateInput      { get; set; }

        public bool ShouldSerializeMultistateInput ()   { return this.MultistateInput != 0 ; }

        [ JsonProperty("mou") ]
        public int MultistateOutput     { get; set; }

        public bool ShouldSerializeMultistateOutput ()   { return this.MultistateOutput != 0 ; }

        [ JsonProperty("bsi") ]
        public int BitStringInput       { get; set; }

        public bool ShouldSerializeBitStringInput ()   { return this.BitStringInput != 0 ; }

        [ JsonProperty("ava") ]
        public int AnalogueValue        { get; set; }   

        public bool ShouldSerializeAnalogueValue ()   { return this.AnalogueValue != 0 ; }


        #endregion Properties
    }

    public class DataCntrl : BaseData
    {
        #region Constructors

        /// <summary>
        /// Profile is created up front, so code reading a new DataCntrl can use it without a null
        /// check.
        /// </summary>
        public DataCntrl()
        {            
            this.Profile     = new Objects.Profile.ProfileElement();
        }

        #endregion Constructors
        
        #region Properties
        
        [ JsonProperty( "pro")]
        public Objects.Profile.ProfileElement Profile   { get; set; }


        #endregion Properties
    }

    /// <summary>
    /// Sets no defaults, so its strings start as null, MaxId and ProjectLoaded start as 0, and
    /// ProjectBits starts as None.
    /// </summary>
    public class DataGlobal : BaseData
    {
        #region Properties

        [JsonProperty("gna")]
        public string GlobalName    { get; set; }

        [JsonProperty("pau")]
        public string PathUser      { get; set; }

        [JsonProperty("ver")]
        public string Version       { get; set; }

        [JsonProperty("gui" )]
        public string Guid          { get; set; }

        [JsonProperty("mid" )]
        public int    MaxId         { get; set; }

        /// <summary>
        /// Stored as a PrjEnBit flags value, so several project bits can be set at once.
        /// </summary>
        [JsonProperty("prjb")]
        public DataEnum.PrjEnBit ProjectBits  { get; set; }

        [JsonProperty("prjl")]
        public int    ProjectLoaded { get; set; }

        public DataGlobal() : base()
        {
        }


        #endregion Properties
    }
           
    public class DataIde : BaseData
    {
        #region Constructors

        /// <summary>
        /// Property initializers run before this body, so FilterOptPrj is 0 on entry and the three
        /// ORs leave it at 0x0E (2 + 4 + 8 = 14); the other filter options stay 0.
        /// </summary>
        public DataIde()
        {            
            this.FilterOptPrj  |= 0x04 ;
            this.FilterOptPrj  |= 0x02 ;
            this.FilterOptPrj  |= 0x08 ;
        }

        #endregion Constructors

        #region Properties

        [JsonProperty("aen")]
        public bool AppEnergy   { get; set; } = true;
        
        [JsonProperty("abu")]
        public bool AppBuilding { get; set; } = true;

        [JsonProperty("plo")]
        public string PrefixLoc { get; set; } = "L";

        [JsonProperty("pmo")]
        public string PrefixMod { get; set; } = "K";

        [JsonProperty("pfu")]
        public string PrefixFun { get; set; } = "F";

        [JsonProperty("fmp")]
        public int FilterModePrj   { get; set; } = 0;

        [JsonProperty("fop")]
        public int FilterOptPrj    { get; set; } = 0;

        [JsonProperty("fmm")]
        public int FilterModeMod   { get; set; } = 0;

        [JsonProperty("fom")]
        public int FilterOptMod    { get; set; } = 0;

        [JsonProperty("fmf")]
        public int FilterModeFun   { get; set; } = 0;

        [JsonProperty("fof")]
        public int FilterOptFun    { get; set; } = 0;


        #endregion Properties
    }

    /// <summary>
    /// No defaults are set, so every string starts as null and CompileTime as 0.
    /// </summary>
    public class DataInfo : BaseData
    {
        #region Properties

        [JsonProperty("tit")]
        public string Title     { get; set; }

        [JsonProperty("cus")]
        public string Customer  { get; set; }

        [JsonProperty("add")]
        public string Address   { get; set; }

        [JsonProperty("pos")]
        public string Postal    { get; set; }

        [JsonProperty("cit")]
        public string City      { get; set; }

        [JsonProperty("cou")]
        public string Country   { get; set; }

        [JsonProperty("pho")]
        public string Phone     { get; set; }

        [JsonProperty("mai")]
        public string Email     { get; set; }

        [JsonProperty("web")]
        public string WebPage   { get; set; }

        [JsonProperty("con")]
        public string Contact   { get; set; }

        [JsonProperty("oin")]
        public string OrderInfo { get; set; }

        [JsonProperty("ct")]
        public long   CompileTime   { get; set; }

        [JsonProperty("cov")]
        public string CompileVersion { get; set; }

        [JsonProperty("nt")]
        public string Notes     { get; set; }

        [JsonProperty("crv")]
        public string CreationVersion   { get; set; }


        #endregion Properties
    }     
}
