/*
 * Entity row holding one serialized tool element: a caller-assigned integer key, the element's
 * project number, its data type code and the element's JSON text.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FENTATIA.DataAccess.Models.DbTool {
    public class DbTool {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 0)]
        public int Key { get; set; }
        public int ProjectNum { get; set; }
        public int DataType { get; set; }
        public string DataJson { get; set; }
    }
}
