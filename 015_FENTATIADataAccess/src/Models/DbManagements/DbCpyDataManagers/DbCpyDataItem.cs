using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace FENTATIA.DataAccess.Models.DbManagements.DbCpyDataManagers
{
    /// <summary>
    /// Handles an opaque object.
    /// </summary>
    public class DbCpyDataItem
    {
        /// <summary>
        /// Unique id for every item. inside the DbCpyDataManager table.
        /// </summary>
        [Key, Column(Order = 0)]
        public int Id { get; set; }

        /// <summary>
        /// Unique id of the related manager.
        /// </summary>
        [Key, Column(Order = 1), ForeignKey("Manager")]
        public int ManagerId { get; set; }

        /// <summary>
        /// The associated manager object.
        /// </summary>
        public virtual DbCpyDataManager Manager { get; set; }

        /// <summary>
        /// The type name of the enclosed object.
        /// </summary>
        public string ObjectTypeName { get; set; }

        /// <summary>
        /// A JSON encoded object. (Reflection)
        /// </summary>
        public string ObjectContent { get; set; }
    }

    /// <summary>
    /// Handles a list of DbCpyDataItem entries via Entity Framework at the Database. 
    /// 
    /// This will simplify save and restore from or to database.
    /// </summary>
    public class DbCpyDataManager
    {
        /// <summary>
        /// Unique id for every DbCpyDataManager table.
        /// </summary>
        [Key, Column(Order = 0)]
        public int Id { get; set; }

        /// <summary>
        /// Constructor of DbCpyDataManager
        /// </summary>
        public DbCpyDataManager()
        {
            // Starts with an empty list so that a new manager can take items before Entity
            // Framework fills the collection.
            Items = new System.Collections.Generic.List<DbCpyDataItem>();
        }

        /// <summary>
        /// The items container
        /// </summary>
        public ICollection<DbCpyDataItem> Items { get; set; }
    }
}
