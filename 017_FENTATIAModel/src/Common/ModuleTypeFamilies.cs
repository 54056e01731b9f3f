namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Firmware type families a module reports in its revision data (Revision.TypeFamily), named
    /// for the modules that set them by name; the numbers are those the sibling modules set as
    /// plain values (for example the PIR 150 sensors report 0x16, the four-button bus switch 1).
    /// </summary>
    public enum TypeFamilies : byte
    {
        SmartActuators = 0x00,
        Rearrangeable = 0x01,
        SmartSensors = 0x16
    }

    /// <summary>
    /// Sub-families within <see cref="TypeFamilies"/>, after the order of the sibling modules
    /// (A4X before E5X, plain before lux).
    /// </summary>
    public enum TypeSubFamilies : byte
    {
        ActuatorVLightSek = 0x30,
        SensorPirPresenceMovLux = 0x20
    }

    /// <summary>
    /// Sub-families of the rearrangeable bus switches (inputs x outputs); the four-input switch
    /// is 0x10.
    /// </summary>
    public enum RearrangeableSubFamilies : byte
    {
        ModuleType3x0 = 0x20,
        ModuleType2x1 = 0x30,
        ModuleType1x2 = 0x40
    }

    /// <summary>
    /// Family of the decentral smart bus units (the input units report 2).
    /// </summary>
    public enum ModuleTypeFamilies : byte
    {
        Smart = 0x02
    }

    /// <summary>
    /// Sub-families of the decentral smart bus units; the input units use 0x30 to 0x50.
    /// </summary>
    public enum ModuleTypeSubFamilies : byte
    {
        IOC8 = 0x10,
        DUP4 = 0x20
    }

    /// <summary>
    /// Type families of the relay modules that report their own family, with
    /// <see cref="FamiliesSubFamiliesType.Module_ReleModule"/> as sub-family.
    /// </summary>
    public enum Module_Type : byte
    {
        SH2RE16A4 = 0x07,
        SH2RE1A424 = 0x0D
    }

    /// <summary>
    /// Sub-family shared by the relay modules of <see cref="Module_Type"/>.
    /// </summary>
    public enum FamiliesSubFamiliesType : byte
    {
        Module_ReleModule = 0x20
    }

    /// <summary>
    /// Secondary addresses of a Smart Dupline module's registers used in write commands.
    /// </summary>
    public enum Sec_Addr_Enum
    {
        WIREW0 = 64
    }

    /// <summary>
    /// Indexes of the WIREW0 register.
    /// </summary>
    public enum IndexWIREW0
    {
        No_Ack = 32
    }
}
