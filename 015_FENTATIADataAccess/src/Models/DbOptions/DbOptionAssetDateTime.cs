using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FENTATIA.DataAccess.Models.DbOptions
{
    /// <summary>
    /// Handles a dateTime value.
    /// </summary>
    public class DbOptionAssetDateTime : DbOptionAsset
    {
        /// <summary>
        /// The property value.
        /// </summary>
        public DateTime ValueDateTime { get; set; }

        /// <summary>
        /// The minimal value of the property.
        /// </summary>
        public DateTime? ValueDateTimeMin { get; set; }

        /// <summary>
        /// The maximal value of the property.
        /// </summary>
        public DateTime? ValueDateTimeMax { get; set; }
    }
}
