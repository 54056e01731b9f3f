/*
 * Groups gateway settings, object entries and int-keyed string lookup tables into one container.
 */
namespace FENTATIA.Model.GatewayBacnet.Serialization;

using System.Collections.Generic;
using System.Collections.Concurrent;
using BacnetObjects = ObjectModel.GatewayBacnet.BacnetXmlObjectJson;
using SettingsData = ObjectModel.Settings.Data;


public class BacnetJson
{
    /// <summary>
    /// Only the two collections are created here; Settings stays null until assigned, and the
    /// setters may replace either collection with another implementation.
    /// </summary>
    public BacnetJson()
    {
        Items = new List<BacnetObjects>();
        Enums = new ConcurrentDictionary<int, IDictionary<int, string>>();
    }

    public SettingsData.DataBacnet Settings { get; set; }

    public IList<BacnetObjects> Items { get; set; }

    public IDictionary<int, IDictionary<int, string>> Enums { get; set; }
}
