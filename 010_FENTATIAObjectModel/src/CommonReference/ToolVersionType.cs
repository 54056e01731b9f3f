namespace FENTATIA.ObjectModel.CommonReference
{
    /// <summary>
    /// These names may be stored or compared as text, so renaming a member can break existing data.
    /// </summary>
    public enum ToolVersionType
    {
        SHTOOL,
        SBTOOL,
        SBPTOOL,
        SATOOL,
        UWP3TOOL,
        // The tool types the installation's network limits name (seven networks, three for WIDUP).
        VM1,
        VM2,
        VM3,
        VM4,
        WIDUP,
        // Tool types the model's managers compare against (BACnet options, configuration compile steps, groups).
        SBPLus,
        VMUC_8_4,
        VMUC_8_5_EM,
        VMUC_EM_TCP,
        VMUC_EM_SER_TCP,
        Overlay,
        Offline,
        Offline_fe,
        // The tool type of a controller in TOOL-BIU mode (module discovery hides modules it cannot link).
        TOOL_BIU,
        // The controller's firmware image (the version its status reports).
        Image,
        // The tool types the compile step shows its BACnet, car-park and DCT steps by.
        Pannello_XTree,
        Colibrì,
        BACnet_GateWay_IB,
        Etere,
        // The tool types the main views (functions, signals, locations) show or hide their commands by.
        Smart,
        Simple,
        CarPark,
        Kiosk,
        Free_Sbp,
        Master_Sbp,
        Master_Sbpd,
        AntiActiveMatrix,
        Ude,
        StandAlone,
        IntNet,
        IntNetExtended,
        BacNet,
        // The tool versions the user-settings restore, the about window, the master generator and the
        // element and signal finders compare against.
        NONE,
        V3,
        V4,
        V5,
        V6,
        V7,
        SH,
        SB,
        M2tq,
        AMI,
        KNX,
        Generic,
        Compact250,
        ProfessionalSimulator,
        // The tool types the project settings and function wizards show their steps and tags by.
        Classic, ClassicAe, Master, Tiny, Cpy, Evolution, Expert, FullTool, ReducedTool, QaTool, TestMode, UserDefined,
        Bacnet, BACnetIp, DataCollector, CopyServer, DCTool, Display, Tool3, Lemur, FENTATIA, DallaTix,
        BitNetGbusGSM, BitNetMPR, BitNetMVS95, Mvs95GSM, SedecEWIS,
        // The tool types SxTOOL's controller discovery picks the controller model by.
        Enterprise, Modbus, Standard, Dupline,
        // The car park tool that addresses its sensors by lane, line and position (the module match shows its car-park commands).
        CarParkLlp
    }
}
