/*
 * Groups ProjectJson entries under int keys together with file identity fields. The constructor
 * starts Projects as an empty Dictionary, so a fresh instance never has a null map.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.WorkSpace.Serialization
{
    public class ProjectsJson
    {

        public ProjectsJson()
        {
            Projects = new Dictionary<int, ProjectJson>();
        }

        public string Guid { get; set; }
        public string FileName { get; set; }
        public string FullFileName { get; set; }
        public int PrjLoaded { get; set; }
        public IDictionary<int, ProjectJson> Projects { get; set; }

    }
}
