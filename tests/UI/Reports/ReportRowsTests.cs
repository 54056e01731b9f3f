/*
 * Builds a started installation with two modules of the same part number and two functions, and
 * links one function's first input to the first module's first input signal. It then reads the
 * rows that the function-list and bill-of-materials reports produce. The linked function gets a
 * row naming its input and the signal, and the unlinked function gets a row with no signal. The
 * bill of materials gives one row for that part number with quantity 2. The finally block deletes
 * all four inserted elements, so later tests in the collection do not find them.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.Tests.Model;
using FENTATIA.UI.Reports;
using Xunit;

namespace FENTATIA.Tests.UI.Reports
{
    /// <summary>
    /// The SxTOOL reports' rows, read from the installation as the report commands build them.
    /// </summary>
    [Collection("EventService")]
    public class ReportRowsTests
    {
        [Fact]
        public void FunctionListHasARowPerLinkedSignalAndBillOfMaterialsCountsEachPartNumber()
        {
            var installation = InstallationTests.StartedInstallation();
            var first = (ISignalProvider)FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "Switch A", installation.RootLocation));
            // A second module of the same part number, which is what makes the bill of materials
            // count 2.
            var second = (ISignalProvider)FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "Switch B", installation.RootLocation));
            var linked = InstallationTests.NewFunction(installation);
            var alone = InstallationTests.NewFunction(installation);
            linked.RawFunction.Name = "Linked";
            alone.RawFunction.Name = "Alone";
            installation.Insert(first);
            installation.Insert(second);
            installation.Insert(linked.RawFunction);
            installation.Insert(alone.RawFunction);
            var push = first.ProvidedSignals[SignalDirections.Input][0];
            linked.InputsFirst.AddConsumedSignalTokenRequest(push.UId, new List<Option>());
            try
            {
                var functionRows = XtraReportFunctionList.GetRows();
                // The SignalName filter picks the linked signal's row out of any other rows the
                // linked function may have.
                var linkedRow = Assert.Single(functionRows, r => r.FunctionName == linked.RawFunction.Name && r.SignalName != null);
                Assert.Equal((linked.InputsFirst.Name, push.Name), (linkedRow.FunctionItem, linkedRow.SignalName));
                var aloneRow = Assert.Single(functionRows, r => r.FunctionName == alone.RawFunction.Name);
                Assert.Null(aloneRow.SignalName);

                var bill = Assert.Single(XtraReportBillOfMaterials.GetRows(), r => r.PartNumber == first.PartNumberDisplay);
                // Quantity is compared as the text the report shows, not as a number.
                Assert.Equal("2", bill.Quantity);
            }
            finally
            {
                installation.Delete(first);
                installation.Delete(second);
                installation.Delete(linked.RawFunction);
                installation.Delete(alone.RawFunction);
            }
        }
    }
}
