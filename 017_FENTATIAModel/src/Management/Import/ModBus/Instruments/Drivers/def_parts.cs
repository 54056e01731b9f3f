namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Drivers
{
    // Parts of the driver document (EOS_driver) that the instrument import carries but does not
    // read: the XML serializer fills what it reads and skips the elements of these parts.

    /// <remarks>A label of a group in one language (the import reads the English one).</remarks>
    [System.SerializableAttribute()]
    public class def_language
    {
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string langid { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string langDesc { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    public class def_frames
    {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    public class def_trend
    {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    public class def_superframe
    {
    }

    /// <remarks>Address mapping of the driver's registers, as the driver file numbers it.</remarks>
    [System.SerializableAttribute()]
    public enum def_addresstypeEnum
    {
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Word,
    }

    /// <remarks>How slave addresses are given, as the driver file numbers it.</remarks>
    [System.SerializableAttribute()]
    public enum def_slvaddrtypeEnum
    {
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,

        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }

    /// <remarks>Kind of instrument the driver's labels name, as the driver file numbers it.</remarks>
    [System.SerializableAttribute()]
    public enum def_idtypelabelEnum
    {
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        EnergyMeter,

        [System.Xml.Serialization.XmlEnumAttribute("1")]
        EnergyAnalyzer,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        PowerQualityAnalyzer,

        [System.Xml.Serialization.XmlEnumAttribute("3")]
        MultifunctionMeter,
    }
}
