using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace FENTATIA.Model.Configurations.Helpers
{
    /// <summary>
    /// The map of a configuration file: which sub-project folders of the temporary workspace hold
    /// files, and those files. It is written as map.xml at the root of the archive (and not read
    /// back when the archive is opened).
    /// </summary>
    internal static class SerializationManager
    {
        internal static string CreateConfigurationInfosAsString()
        {
            var root = new XElement("configurations");
            var workspace = new DirectoryInfo(ConfigurationFileHelper.GetTempConfigurationPath());
            foreach (var folder in workspace.GetDirectories("IXRITOR_*").OrderBy(d => d.Name))
            {
                var files = folder.GetFiles();
                if (files.Length == 0)
                {
                    continue;
                }

                root.Add(new XElement("configuration",
                    new XAttribute("index", int.Parse(folder.Name.Substring("IXRITOR_".Length))),
                    new XAttribute("folder", folder.Name),
                    files.OrderBy(f => f.Name).Select(f => new XElement("file", f.Name))));
            }

            return root.ToString();
        }
    }
}
