namespace FENTATIA.Model.Management.Import.ModBus.Instruments.V5.Drivers {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_idtypelabelEnum {
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        EnergyMeter,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        EnergyAnalyzer,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        PowerQualityAnalyzer,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        MultifunctionMeter,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        QuickFitEnergyMeter,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        RetroFitEnergyMeter,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        PowerTransducer,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        DCEnergyMeter,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        BranchCircuitMeter,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("9")]
        Generic,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10")]
        PVInverter,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_instrumtypeEnum {
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        IT_VMU_M,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        IT_VMU_ML,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        IT_ENERGYM,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        IT_INVERTER,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        IT_VIRTEM,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        IT_VIRTINV,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        IT_VMU_C,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        IT_GENERIC,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        IT_ENERGYM_DC,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("9")]
        IT_VIRTENERGYM_DC,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_frameTypeEnum {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("00000001")]
        EM,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("00000002")]
        PV,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("00000003")]
        ALL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("00000005")]
        ReadOnlyEM,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("00000006")]
        ReadOnlyPV,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("00000007")]
        ReadALL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("00000009")]
        WriteOnlyEM,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0000000A")]
        WriteOnlyPV,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0000000B")]
        WriteALL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("00000011")]
        CalculatedEM,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("00000012")]
        CalculatedPV,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("00000013")]
        CalculatedALL,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_funcProtocolREnum {
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        CalculatedVars,
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        ReadHoldingRegisters,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        ReadInputRegisters,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_funcProtocolWEnum {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        ReadOnly,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        PresetSingleRegisters,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10")]
        PresetMultipleRegisters,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_priorityEnum {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Init,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Priority1,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Priority2,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Priority3,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Priority4,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Priority5,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Priority6,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Priority7,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Priority8,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("9")]
        Priority9,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10")]
        Priority10,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("100")]
        EnablePriorityTimer,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_slvaddrtypeEnum {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Fixed,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Consecutive,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Free,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_storageEnum {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        None,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        History,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Plant,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_swapEnum {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Swap16,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Swap32,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Swap64,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_systemEnum {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        ALL,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        OnlyEM,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        OnlyPV,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_trendTypeEnum {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Min,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Avg,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Max,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_typeGroup {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Generic,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Triphase,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        MonophaseDifferentPhase,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        MonophaseSamePhase,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        FixedMonophaseL1,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        FixedMonophaseL2,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        FixedMonophaseL3,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        DC,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Inverter,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_varnameEnum {

        /// <remarks/>
        NONE,

        /// <remarks/>
        A,

        /// <remarks/>
        AdcA,

        /// <remarks/>
        AdcB,

        /// <remarks/>
        AdcC,

        /// <remarks/>
        Al1,

        /// <remarks/>
        Al2,

        /// <remarks/>
        Al3,

        /// <remarks/>
        Hz,

        /// <remarks/>
        PFl1,

        /// <remarks/>
        PFl2,

        /// <remarks/>
        PFl3,

        /// <remarks/>
        PFsys,

        /// <remarks/>
        PSeq,

        /// <remarks/>
        THDAl1,

        /// <remarks/>
        THDAl2,

        /// <remarks/>
        THDAl3,

        /// <remarks/>
        THDVl1n,

        /// <remarks/>
        THDVl2n,

        /// <remarks/>
        THDVl3n,

        /// <remarks/>
        V,

        /// <remarks/>
        VdcA,

        /// <remarks/>
        VdcB,

        /// <remarks/>
        VdcC,

        /// <remarks/>
        Vl1l2,

        /// <remarks/>
        Vl1n,

        /// <remarks/>
        Vl2l3,

        /// <remarks/>
        Vl2n,

        /// <remarks/>
        Vl3l1,

        /// <remarks/>
        Vl3n,

        /// <remarks/>
        Vllsys,

        /// <remarks/>
        Vlnsys,

        /// <remarks/>
        counter1,

        /// <remarks/>
        counter2,

        /// <remarks/>
        counter3,

        /// <remarks/>
        kVAl1,

        /// <remarks/>
        kVAl2,

        /// <remarks/>
        kVAl3,

        /// <remarks/>
        kVAsys,

        /// <remarks/>
        kW,

        /// <remarks/>
        kWdcA,

        /// <remarks/>
        kWdcB,

        /// <remarks/>
        kWdcC,

        /// <remarks/>
        kWh,

        /// <remarks/>
        kWhac,

        /// <remarks/>
        kWhacn,

        /// <remarks/>
        kWhdcA,

        /// <remarks/>
        kWhdcB,

        /// <remarks/>
        kWhdcC,

        /// <remarks/>
        kWhl1,

        /// <remarks/>
        kWhl2,

        /// <remarks/>
        kWhl3,

        /// <remarks/>
        kWl1,

        /// <remarks/>
        kWl2,

        /// <remarks/>
        kWl3,

        /// <remarks/>
        kWsys,

        /// <remarks/>
        kvarh,

        /// <remarks/>
        kvarhacC,

        /// <remarks/>
        kvarhacL,

        /// <remarks/>
        kvarhn,

        /// <remarks/>
        kvarl1,

        /// <remarks/>
        kvarl2,

        /// <remarks/>
        kvarl3,

        /// <remarks/>
        kvarsys,

        /// <remarks/>
        An,

        /// <remarks/>
        Hour,

        /// <remarks/>
        Hourn,

        /// <remarks/>
        Alsys,

        /// <remarks/>
        kvarhl1,

        /// <remarks/>
        kvarhl2,

        /// <remarks/>
        kvarhl3,

        /// <remarks/>
        kvarhnl1,

        /// <remarks/>
        kvarhnl2,

        /// <remarks/>
        kvarhnl3,

        /// <remarks/>
        kWhnl1,

        /// <remarks/>
        kWhnl2,

        /// <remarks/>
        kWhnl3,

        /// <remarks/>
        kVAh,

        /// <remarks/>
        kVAhl1,

        /// <remarks/>
        kVAhl2,

        /// <remarks/>
        kVAhl3,

        /// <remarks/>
        Wdmd,

        /// <remarks/>
        vardmd,

        /// <remarks/>
        VAdmd,

        /// <remarks/>
        genvar1,

        /// <remarks/>
        genvar2,

        /// <remarks/>
        genvar3,

        /// <remarks/>
        genvar4,

        /// <remarks/>
        genvar5,

        /// <remarks/>
        genvar6,

        /// <remarks/>
        genvar7,

        /// <remarks/>
        genvar8,

        /// <remarks/>
        genvar9,

        /// <remarks/>
        genvar10,

        /// <remarks/>
        genvar11,

        /// <remarks/>
        genvar12,

        /// <remarks/>
        genvar13,

        /// <remarks/>
        genvar14,

        /// <remarks/>
        genvar15,

        /// <remarks/>
        genvar16,

        /// <remarks/>
        genvar17,

        /// <remarks/>
        genvar18,

        /// <remarks/>
        genvar19,

        /// <remarks/>
        genvar20,

        /// <remarks/>
        genvar21,

        /// <remarks/>
        genvar22,

        /// <remarks/>
        genvar23,

        /// <remarks/>
        genvar24,

        /// <remarks/>
        genvar25,

        /// <remarks/>
        ctrlvar,

        /// <remarks/>
        infovar,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_varoptypeEnum {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Counter,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        AVG,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Alarm,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        AVG_tensioni,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Swap,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Scale,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Config,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Info,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        DMD,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_vartypeEnum {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        UINT16,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        INT16,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        UINT32,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        INT32,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        UINT64,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        INT64,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        FLOAT,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        STRING,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        INTCOMP,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("9")]
        BITFIELD,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10")]
        HOUR,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        UBYTELOW,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("12")]
        UBYTEHIGH,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("13")]
        BYTELOW,
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("14")]
        BYTEHIGH,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    public enum def_comType {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        RS485,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        ETH,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        RS232,
    }

}
