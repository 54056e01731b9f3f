using System.Collections.Generic;

using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Import.Network.Object
{
    /// <summary>
    /// Import tool style module.
    /// </summary>
    public class RowModule : IResettable
    {
        public readonly IList<RowSignal> RowSignaList;
        public readonly IList<string> Errors;

        /// <summary>
        /// Initializes a new instance of the <see cref="RowModule"/> class.
        /// </summary>
        public RowModule()
        {
            // Both lists are created once and are readonly, so Reset clears them instead of
            // replacing them.
            this.Errors = new List<string>();
            this.RowSignaList = new List<RowSignal>();
        }

        #region Properties

        /// <summary>
        /// Gets or sets the excelRow.
        /// </summary>
        public string ExcelRow { get; set; }

        /// <summary>
        /// Gets or sets the PartNumber.
        /// </summary>
        public string PartNumber { get; set; }

        /// <summary>
        /// Gets or sets the Sin.
        /// </summary>
        public string Sin { get; set; }

        /// <summary>
        /// Gets or sets the SinLow.
        /// </summary>
        public byte? SinLow { get; set; }

        /// <summary>
        /// Gets or sets the SinMed.
        /// </summary>
        public byte? SinMed { get; set; }

        /// <summary>
        /// Gets or sets the SinHigh.
        /// </summary>
        public byte? SinHigh { get; set; }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the location path.
        /// </summary>
        public string LocationPath { get; set; }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        public RowLocation Location { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Resets the instance
        /// </summary>
        public void Reset()
        {
            // SinLow, SinMed and SinHigh are not cleared here and keep their old values after a
            // reset.
            this.PartNumber = string.Empty;
            this.Sin = string.Empty;
            this.Name = string.Empty;
            this.LocationPath = string.Empty;
            this.ExcelRow = string.Empty;
            // Dropping the reference does not reset the shared location tree, which LocationHelper
            // owns.
            this.Location = null;
            this.Errors.Clear();
            // Each signal is reset before the list is cleared, in case other code still holds a
            // reference to those signals.
            foreach (var rowSignal in this.RowSignaList)
            {
                rowSignal.Reset();
            }
            this.RowSignaList.Clear();
        }


        #endregion
    }
}
