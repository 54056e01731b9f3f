using System.Collections.Generic;

using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Import.Network.Object
{
    public class RowSignal : IResettable
    {
        /// <summary>
        /// Unknown has no matching signal direction, so BuildModule cannot find a signal for it.
        /// </summary>
        public enum KindOfSignal
        {
            In,
            Out,
            Dia,
            Unknown
        }

        #region Constructors

        public RowSignal()
        {
            this.Errors = new List<string>();
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets the direction.
        /// </summary>
        public KindOfSignal Direction { get; set; }

        /// <summary>
        ///     Gets or sets the ordinal number of the signal.
        /// </summary>
        public int? Ordinal { get; set; }

        /// <summary>
        ///     Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the ExcelRow
        /// </summary>
        public int ExcelRow { get; set; }

        /// <summary>
        /// Gets the errors
        /// </summary>
        public IList<string> Errors;

        #endregion

        #region Methods

        /// <inheritdoc />
        public void Reset()
        {
            this.Ordinal = null;
            this.Name = string.Empty;
            // After a reset the row is -1, which no spreadsheet row uses.
            this.ExcelRow = -1;
            this.Errors.Clear();
        }
        #endregion


    }
}
