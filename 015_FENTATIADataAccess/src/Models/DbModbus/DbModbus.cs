using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace FENTATIA.DataAccess.Models.DbModbus
{
    /// <summary>
    /// Generic key/value row for protocol mapping data stored as JSON.
    /// </summary>
    public class DbModbus
    {
        /// <summary>
        /// Key of the db object
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public string Key { get; set; }

        /// <summary>
        /// The object type (optional)
        /// </summary>
        public string ObjectType { get; set; }

        /// <summary>
        /// The object content in Json format. 
        /// Include the type if the recorded value is a polymorphic type.
        /// </summary>
        public string ObjectContent { get; set; }
    }
}
