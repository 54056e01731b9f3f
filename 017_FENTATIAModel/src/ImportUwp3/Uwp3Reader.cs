/*
 * Opens a .uwp3 ZIP archive for reading and converts its XML files into a Uwp3Source. Read first
 * finds configuration folders by locating installation.xml entries outside Global, and keeps only
 * the alphabetically first one. It then loads five XML files from that folder through a local
 * helper that yields null for a missing or unparseable entry. Each Parse method tolerates a null
 * document and appends its records to the shared source, skipping records without a positive id.
 * The StrOf, IntOf, BoolOf and Decode helpers turn missing elements and bad values into defaults
 * instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.ImportUwp3
{
    /// <summary>
    /// Legge un archivio .uwp3 v2 estraendo le strutture rilevanti nel modello
    /// intermedio <see cref="Uwp3Source"/>. Il parsing e' in sola lettura.
    /// <para>
    /// Formato .uwp3 v2: archivio ZIP con i file XML in una cartella per
    /// configurazione (es. <c>{Nome}/installation.xml</c>); le cartelle
    /// <c>Global</c> sono ignorate.
    /// </para>
    /// </summary>
    internal static class Uwp3Reader
    {
        private const string FileInstallation = "installation.xml";
        private const string FileLocations = "locations.xml";
        private const string FileFunctions = "functions_configuration.xml";
        private const string FileBacnet = "installation_bacnetmanager.xml";
        private const string FileModbus = "installation_modbus_v2.xml";
        private const string FileModulesConfig = "modules_configuration.xml";

        /// <summary>Legge un .uwp3 v2 e restituisce il modello intermedio. Sola lettura.</summary>
        public static Uwp3Source Read(string filePath)
        {
            Uwp3Source src = new Uwp3Source();
            using ZipArchive archive = ZipFile.OpenRead(filePath);

            // Entry names are normalized to forward slashes without a leading slash, so archives
            // written with backslashes match the same lookups; entries with an empty name are
            // dropped.
            var entries = archive.Entries
                .Select((ZipArchiveEntry e) => new { Entry = e, Norm = Normalize(e.FullName) })
                .Where(x => !string.IsNullOrEmpty(x.Norm))
                .ToList();
            // A configuration folder is the path in front of '/installation.xml':
            // 'Plant_A_/installation.xml' gives 'Plant_A_' and 'A/B/installation.xml' gives 'A/B',
            // while a root-level installation.xml has no slash before it and is not counted.
            // Folders named Global or lying under Global/ are excluded, and the rest are
            // de-duplicated and sorted ignoring case.
            List<string> table = entries
                .Where(x => x.Norm.EndsWith("/" + FileInstallation, StringComparison.OrdinalIgnoreCase))
                .Select(x => x.Norm.Substring(0, x.Norm.Length - FileInstallation.Length - 1))
                .Where((string dir) => !dir.Equals("Global", StringComparison.OrdinalIgnoreCase) && !dir.StartsWith("Global/", StringComparison.OrdinalIgnoreCase))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .OrderBy((string dir) => dir, StringComparer.OrdinalIgnoreCase)
                .ToList();
            // The count covers every configuration found, even though only the first one is parsed
            // below.
            src.ControllersInFile = table.Count;
            if (table.Count == 0)
            {
                throw new InvalidDataException("The .uwp3 file does not contain a valid configuration (installation.xml missing).");
            }
            // Only the first folder in sorted order is imported. Underscores are trimmed from both
            // ends for the name, so 'Plant_A_' becomes 'Plant_A', while prefix keeps the raw
            // folder name for entry lookups.
            string prefix = table[0];
            src.ControllerName = prefix.Trim('_');

            XDocument? LoadDocument(string fileName)
            {
                // Matches exactly prefix/fileName ignoring case, so a file placed in a subfolder
                // of the configuration is not found.
                var entry = entries.FirstOrDefault(x => x.Norm.Equals(prefix + "/" + fileName, StringComparison.OrdinalIgnoreCase));
                if (entry == null)
                {
                    return null;
                }
                // The reader honours a byte-order mark and otherwise reads UTF-8. Any read or XML
                // error makes the document count as absent rather than failing the whole import.
                try
                {
                    using Stream stream = entry.Entry.Open();
                    using StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8, detectEncodingFromByteOrderMarks: true);
                    return XDocument.Load(reader);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            XDocument? installation = LoadDocument(FileInstallation);
            XDocument? locationsDoc = LoadDocument(FileLocations);
            XDocument? bacnetDoc = LoadDocument(FileBacnet);
            XDocument? modbusDoc = LoadDocument(FileModbus);
            XDocument? modulesConfig = LoadDocument(FileModulesConfig);

            // Each step returns early on a null document, so a configuration lacking one of these
            // files simply yields empty lists for that part.
            ParseLocations(installation, locationsDoc, src);
            ParseModules(installation, modulesConfig, src);
            ParseFunctions(installation, src);
            ParseBacnet(bacnetDoc, src);
            ParseModbus(modbusDoc, src);

            return src;
        }

        private static string Normalize(string name)
        {
            // Uniformo i separatori a "/" e rimuovo eventuali separatori iniziali.
            if (string.IsNullOrEmpty(name))
            {
                return name!;
            }
            return name.Replace('\\', '/').TrimStart('/');
        }

        private static void ParseLocations(XDocument? installation, XDocument? locationsDoc, Uwp3Source src)
        {
            // Names and parents come from locations.xml, keyed by unique id, and a later duplicate
            // id overwrites the earlier entry. A missing or unparseable parent_id becomes -1.
            Dictionary<int, (string Name, int ParentUId)> meta = new Dictionary<int, (string, int)>();
            if (locationsDoc != null)
            {
                foreach (XElement el in locationsDoc.Descendants("location"))
                {
                    int uid = IntOf(el.Element("unique_id"));
                    if (uid <= 0)
                    {
                        continue;
                    }
                    int parentUid = IntOf(el.Element("parent_id"), fallback: -1);
                    string name = Decode(StrOf(el.Element("display_name")));
                    meta[uid] = (name, parentUid);
                }
            }

            if (installation == null)
            {
                return;
            }

            // installation.xml decides which locations exist. An id present only in locations.xml
            // produces nothing, and an id missing from locations.xml keeps a null name and the
            // default parent -1.
            foreach (XElement el in installation.Descendants("location"))
            {
                XElement? abs = el.Element("abstract_element_parameters");
                if (abs == null)
                {
                    continue;
                }
                int uid = IntOf(abs.Element("unique_id"));
                if (uid <= 0)
                {
                    continue;
                }
                string family = StrOf(abs.Element("family"));
                // IsRoot matches any family that contains 'InstallationRoot' in any letter case,
                // not only an exact match.
                Uwp3Location model = new Uwp3Location
                {
                    UId = uid,
                    Family = family,
                    IsRoot = family != null &&
                             family.IndexOf("InstallationRoot", StringComparison.OrdinalIgnoreCase) >= 0
                };
                if (meta.TryGetValue(uid, out (string Name, int ParentUId) m))
                {
                    model.Name = m.Name;
                    model.ParentUId = m.ParentUId;
                }
                src.Locations.Add(model);
            }
        }

        private static void ParseModules(
            XDocument? installation,
            XDocument? modulesConfig,
            Uwp3Source src)
        {
            if (installation == null)
            {
                return;
            }

            // Nome "custom" del modulo (display_name in modules_configuration.xml),
            // usato al posto del nome in installation.xml se valorizzato.
            Dictionary<int, string> customNames = new Dictionary<int, string>();
            // Every element at any depth that has both unique_id and display_name children counts.
            // The first entry for an id wins and later ones are ignored.
            if (modulesConfig != null)
            {
                foreach (XElement node in modulesConfig.Descendants())
                {
                    XElement uidEl = node.Element("unique_id");
                    XElement nameEl = node.Element("display_name");
                    if (uidEl == null || nameEl == null)
                    {
                        continue;
                    }
                    int uid = IntOf(uidEl);
                    if (uid <= 0 || customNames.ContainsKey(uid))
                    {
                        continue;
                    }
                    customNames[uid] = Decode(StrOf(nameEl));
                }
            }

            foreach (XElement el in installation.Descendants("module"))
            {
                XElement? abs = el.Element("abstract_element_parameters");
                XElement? sp = el.Element("signal_provider_parameters");
                if (abs == null || sp == null)
                {
                    continue;
                }
                int uid = IntOf(abs.Element("unique_id"));
                // Name prefers a non-empty custom name and otherwise decodes the name from
                // installation.xml. The module is built even with a non-positive id and is
                // filtered only at the end.
                Uwp3Module model = new Uwp3Module
                {
                    UId = uid,
                    Family = StrOf(abs.Element("family")),
                    PartNumber = StrOf(sp.Element("part_number")),
                    LocationUId = IntOf(sp.Element("current_location_id")),
                    Name = customNames.TryGetValue(uid, out string cn) && !string.IsNullOrEmpty(cn)
                        ? cn
                        : Decode(StrOf(abs.Element("name")))
                };

                // Indirizzo fisico di rete del modulo.
                XElement? address = el.Element("module_parameters")?.Element("address");
                // The address is stored as three dotted numbers, with missing parts counting as 0:
                // maca 1, macb 2, macc 3 gives '1.2.3', and maca 1 alone gives '1.0.0'.
                if (address != null)
                {
                    int ma = IntOf(address.Element("maca"));
                    int mb = IntOf(address.Element("macb"));
                    int mc = IntOf(address.Element("macc"));
                    model.FormattedSin = $"{ma}.{mb}.{mc}";
                    model.Subnet = StrOf(address.Element("subnet"));
                }

                // Rete posseduta dal modulo (module_submaster_parameters).
                XElement? sub = el.Element("module_submaster_parameters");
                if (sub != null)
                {
                    model.OwnedNetwork = StrOf(sub.Element("owned_network"));
                }

                XElement? signals = sp.Element("signals");
                if (signals != null)
                {
                    // Signals keep file order and are added even when their sections are missing,
                    // in which case name and direction are null and both counters are 0.
                    foreach (XElement sig in signals.Elements("signal"))
                    {
                        XElement? sigAbs = sig.Element("abstract_element_parameters");
                        XElement? sigParams = sig.Element("signal_parameters");
                        string name = Decode(StrOf(sigAbs?.Element("name")));
                        model.Signals.Add(new Uwp3Signal
                        {
                            Name = name,
                            Direction = StrOf(sigParams?.Element("direction")),
                            OrdinalCounter = IntOf(sigParams?.Element("ordinal_counter")),
                            RelativeCounter = IntOf(sigParams?.Element("relative_counter"))
                        });
                    }
                }

                // Modules without a positive id or a part number are dropped here, together with
                // their parsed signals.
                if (model.UId > 0 && !string.IsNullOrEmpty(model.PartNumber))
                {
                    src.Modules.Add(model);
                }
            }
        }

        private static void ParseModbus(XDocument? modbusDoc, Uwp3Source src)
        {
            if (modbusDoc == null)
            {
                return;
            }
            foreach (XElement mapEl in modbusDoc.Descendants("ModbusMap"))
            {
                // Maps without a positive owner id are skipped entirely.
                int ownerUid = IntOf(mapEl.Element("MappedElementIdPrimaryId"));
                if (ownerUid <= 0)
                {
                    continue;
                }
                int index = 0;
                // All InputRegister elements of a map come before all HoldingRegister elements,
                // and Index restarts at 0 for each map. Two input registers and one holding
                // register get indexes 0, 1 and 2.
                foreach (XElement regEl in mapEl.Descendants("InputRegister").Concat(mapEl.Descendants("HoldingRegister")))
                {
                    XElement? content = regEl.Element("Content");
                    src.Modbus.Add(new Uwp3ModbusReg
                    {
                        OwnerUId = ownerUid,
                        RegisterType = StrOf(regEl.Element("RegisterType")),
                        Address = IntOf(regEl.Element("Address")),
                        IsPublished = BoolOf(content?.Element("IsPublished")),
                        MappedInstallationUid = IntOf(content?.Element("MappedInstallationUid")),
                        Index = index++
                    });
                }
            }
        }

        private static void ParseFunctions(XDocument? installation, Uwp3Source src)
        {
            if (installation == null)
            {
                return;
            }
            // Functions need a positive id. The signal provider section is optional; without it
            // the part number is null and the location id is 0.
            foreach (XElement el in installation.Descendants("function"))
            {
                XElement? abs = el.Element("abstract_element_parameters");
                if (abs == null)
                {
                    continue;
                }
                int uid = IntOf(abs.Element("unique_id"));
                if (uid <= 0)
                {
                    continue;
                }
                XElement? sp = el.Element("signal_provider_parameters");
                src.Functions.Add(new Uwp3Function
                {
                    UId = uid,
                    Family = StrOf(abs.Element("family")),
                    PartNumber = StrOf(sp?.Element("part_number")),
                    Name = Decode(StrOf(abs.Element("name"))),
                    LocationUId = IntOf(sp?.Element("current_location_id"))
                });
            }
        }

        private static void ParseBacnet(XDocument? bacnetDoc, Uwp3Source src)
        {
            if (bacnetDoc == null)
            {
                return;
            }
            foreach (XElement mapEl in bacnetDoc.Descendants("MapTemplate"))
            {
                int ownerUid = IntOf(mapEl.Element("MappedElementPrimaryId"));
                if (ownerUid <= 0)
                {
                    continue;
                }
                // Every MappedObject below the template, at any depth, becomes one entry tagged
                // with the template's owner id. Missing numbers read as 0 and IsPublished reads as
                // false.
                foreach (XElement objEl in mapEl.Descendants("MappedObject"))
                {
                    src.Bacnet.Add(new Uwp3Bacnet
                    {
                        OwnerUId = ownerUid,
                        ObjectType = StrOf(objEl.Element("ObjectType")),
                        InstanceNumber = IntOf(objEl.Element("InstanceNumber")),
                        IsPublished = BoolOf(objEl.Element("IsPublished")),
                        Ordinal = IntOf(objEl.Element("Ordinal"))
                    });
                }
            }
        }

        private static string? StrOf(XElement? e)
        {
            // Returns null when the element is absent and the trimmed text otherwise.
            return e?.Value?.Trim();
        }

        private static int IntOf(XElement? e, int fallback = 0)
        {
            // A missing element and text that is not an integer after trimming both yield the
            // fallback, which is 0 unless given.
            return e != null && int.TryParse(e.Value.Trim(), out int v) ? v : fallback;
        }

        private static bool BoolOf(XElement? e)
        {
            // True only for text that parses as true in any letter case; an absent element or any
            // other text gives false.
            return e != null && bool.TryParse(e.Value.Trim(), out bool v) && v;
        }

        /// <summary>
        /// Tries to decode the text through the FromBase64String extension and keeps the original
        /// text when that call throws. Null or empty input is returned as it is.
        /// </summary>
        private static string Decode(string base64OrPlain)
        {
            if (string.IsNullOrEmpty(base64OrPlain))
            {
                return base64OrPlain;
            }
            try
            {
                return base64OrPlain.FromBase64String(true);
            }
            catch
            {
                return base64OrPlain;
            }
        }
    }
}
