/*
 * Holds a name, description and optional flag for one documented property.
 */
namespace FENTATIA.Model.Management.Bacnet.DocInfo
{
    internal class Property
    {
        public string Description { get; set; }

        public string Name { get; set; }

        public bool Optional { get; set; }
    }
}
