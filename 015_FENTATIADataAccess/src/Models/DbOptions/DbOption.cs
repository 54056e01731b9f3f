/*
 * An option row that owns a list of typed assets; the lookups search that in-memory list, so they
 * see only assets that were loaded into it or added to it.
 */
using System.Collections.Generic;
using System.Linq;


using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace FENTATIA.DataAccess.Models.DbOptions
{
    public class DbOption
    {
        public DbOption()
        {
            Assets = new List<DbOptionAsset>();
        }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 0)]
        public string SystemName { get; set; }
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 1)]
        public int OwnerId { get; set; }
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 2)]
        public string Context { get; set; }

        public virtual ICollection<DbOptionAsset> Assets { get; set; }

        public DbOptionAsset GetAssets(string name)
        {
            var assetSelected = Assets.FirstOrDefault(o => o.Name == name);
            return assetSelected;
        }

        public void AddAssets(DbOptionAsset oa)
        {
            Assets.Add(oa);
        }

        /// <summary>
        /// Returns ValueInt of the asset named "ParameterId" when that asset is a DbOptionAssetInt;
        /// returns null when no such asset exists or when it has any other type, such as a string
        /// asset of that name.
        /// </summary>
        public int? GetParameterId()
        {
            var paramIdDataAccess = Assets.FirstOrDefault(o => o.Name == "ParameterId");
            if (paramIdDataAccess is DbOptionAssetInt)
                return (paramIdDataAccess as DbOptionAssetInt).ValueInt;
            else
                return null;
        }
    }
}
