using System.Collections.Generic;
using System.Text;

namespace FENTATIA.Model.Serializations
{
    /// <summary>
    /// The sub-files of a sub-project, each written by its serializer, and the drivers the
    /// configuration carries (filled by the caller before they are stored).
    /// </summary>
    public class Global
    {
        /// <summary>
        /// Sub-file name and the serializer that writes it.
        /// </summary>
        private static readonly (string FileName, Serializer Serializer)[] SubFiles =
        {
            ("installation.json", new SerializerElements()),
            ("functions.json", new SerializerFunctions()),
            ("installation_modbus.json", new SerializerGwModbus()),
            ("installation_bacnet.json", new SerializerGwBacnet()),
        };

        public Dictionary<string, StringBuilder> SubFilesContent { get; } = new Dictionary<string, StringBuilder>();

        /// <summary>
        /// Whether the configuration last read back (the older document's is_necessary_compiling tag)
        /// still needed a compile.
        /// </summary>
        public static bool ReloadedIsNecessaryCompile { get; set; }

        public Dictionary<string, StringBuilder> CustomUsedDriverDct { get; } = new Dictionary<string, StringBuilder>();

        /// <summary>
        /// Runs every serializer on the project; a serializer that gives nothing leaves an empty
        /// content, so a file of that name left from before is deleted on save.
        /// </summary>
        public static Global Serialize(Project.Project project)
        {
            var global = new Global();
            foreach (var (fileName, serializer) in SubFiles)
            {
                serializer.Init(project);
                global.SubFilesContent[fileName] = serializer.GetDocument();
            }
            return global;
        }
    }
}
