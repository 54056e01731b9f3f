/*
 * One stored car-park object keyed by BayId within its manager; the composite key of BayId and
 * ManagerId lets the same bay appear under different configuration indexes, and ObjectType holds
 * the enum value as text.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FENTATIA.DataAccess.Models.DbManagements.DbCarParkLlpManagers
{
    public class DbCarParkLlpObject
    {
        [Key]
        [Column(Order = 0)]
        public int BayId { get; set; }

        [ForeignKey(nameof(Manager))]
        [Key]
        [Column(Order = 1)]
        public int ManagerId { get; set; }
        public virtual DbCarParkLlpManager Manager { get; set; }

        public int ObjectId { get; set; }

        public string ObjectType { get; set; }

        public int Lane { get; set; }

        public int Line { get; set; }

        public int Position { get; set; }
    }
}
