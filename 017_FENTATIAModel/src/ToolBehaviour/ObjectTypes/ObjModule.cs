/*
 * Builds ObjectTypeInfo entries for modules and submasters from a part number, names and an icon
 * supplied by the caller. Get also derives two short category tags from a single tag string by
 * substring search and keeps the full string as Tag3. GetSubmaster sets IsSubmaster instead of
 * IsModule and sets no tags.
 */
namespace FENTATIA.Model.ToolBehaviour.ObjectTypes;

public static class ObjModule
{
    /// <summary>
    /// tag must not be null, because both helpers call Contains on it; for "Smart-Dupline
    /// LightSwitch", Tag1 becomes "Smart-Dupline", Tag2 "LightSwitch" and Tag3 the whole string.
    /// </summary>
    public static ObjectTypeInfo Get(string pn, string tag, string defName, string description, string iconPath)
    {
        return new ObjectTypeInfo()
        {
            IsModule = true,
            PartNumber = pn,
            IconPath = iconPath,
            DefaultName = defName,
            Description = description,
            Tag1 = GetTag1(tag),
            Tag2 = GetTag2(tag),
            Tag3 = tag
        };
    }

    public static ObjectTypeInfo GetSubmaster(string pn, string defName, string description, string iconPath)
    {
        return new ObjectTypeInfo()
        {
            IsSubmaster = true,
            PartNumber = pn,
            IconPath = iconPath,
            DefaultName = defName,
            Description = description,
        };
    }

    private static string GetTag1(string tag)
    {
        // This test comes before the plain Dupline test because any tag containing Smart-Dupline
        // also contains Dupline; the first match wins.
        if (tag.Contains("Smart-Dupline"))
        {
            return "Smart-Dupline";
        }

        if (tag.Contains("Wireless"))
        {
            return "Wireless";
        }

        if (tag.Contains("Dupline"))
        {
            return "Dupline";
        }

        if (tag.Contains("Tcp"))
        {
            return "Tcp";
        }

        if (tag.Contains("Rs485"))
        {
            return "Rs485";
        }

        return "";
    }

    /// <summary>
    /// The first match in the listed order wins, so a tag containing both LightSwitch and Alarm
    /// yields LightSwitch; a tag with no match gives an empty string.
    /// </summary>
    private static string GetTag2(string tag)
    {
        if (tag.Contains("LightSwitch"))
        {
            return "LightSwitch";
        }

        if (tag.Contains("MotionDetector"))
        {
            return "MotionDetector";
        }

        if (tag.Contains("Alarm"))
        {
            return "Alarm";
        }

        if (tag.Contains("Temperature"))
        {
            return "Temperature";
        }

        if (tag.Contains("DecentralDigital"))
        {
            return "DecentralDigital";
        }

        if (tag.Contains("DecentralAnalog"))
        {
            return "DecentralAnalog";
        }

        if (tag.Contains("Cabinet"))
        {
            return "Cabinet";
        }

        if (tag.Contains("Environmental"))
        {
            return "Environmental";
        }

        if (tag.Contains("GlassKeypad"))
        {
            return "GlassKeypad";
        }

        return "";
    }
}
