namespace FENTATIA.Model.Management.Import.ModBus.Instruments.V5.Drivers
{
    // Parts of the driver document (EOS_driver) that the instrument import carries but does not
    // read: the XML serializer fills what it reads and skips the elements of these parts.

    /// <remarks/>
    [System.SerializableAttribute()]
    public class def_language
    {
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
    public class def_cfgValue
    {
    }

    /// <remarks>Category of a variable group, as the driver file numbers it.</remarks>
    [System.SerializableAttribute()]
    public enum def_catEnum
    {
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Sum,

        [System.Xml.Serialization.XmlEnumAttribute("1")]
        System,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Meter,
    }
}
