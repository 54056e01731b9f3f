using System.Collections.Generic;
using FENTATIA.Model.Excel.Object;

namespace FENTATIA.Model.Excel
{
    /// <summary>
    /// Internal Excel import contract: reset, import a file, build devices, list them.
    /// </summary>
    interface IExcelManager
    {
        void Reset();
        void FileImport(string file);

        void BuildDevices();
        IList<ExcelDevice> GetDevices();
    }
}
