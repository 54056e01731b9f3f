/*
 * Parent row for one configuration index whose Items hold the car-park objects saved under that
 * index; the constructor starts the collection empty so objects can be added at once.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FENTATIA.DataAccess.Models.DbManagements.DbCarParkLlpManagers
{
    public class DbCarParkLlpManager
    {
        public DbCarParkLlpManager()
        {
            this.Items = new List<DbCarParkLlpObject>();
        }

        [Key]
        [Column(Order = 0)]
        public int Id { get; set; }

        public ICollection<DbCarParkLlpObject> Items { get; set; }
    }
}
