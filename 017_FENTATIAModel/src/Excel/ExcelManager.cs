/*
 * Reads the first sheet of an Excel workbook into raw rows and groups them into ExcelDevice
 * objects with their signals. FileImport clears old state and fills _rows, and BuildDevices must
 * be called afterwards to turn those rows into devices. GetDevices hands back a copy of the
 * result. Progress and failures are published as ExcelLogEvent and ExcelProgressEvent messages
 * instead of being thrown. One shared instance is created by the static constructor.
 */
using ExcelLibrary;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using NLog;
using FENTATIA.Events;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Excel.Events;
using FENTATIA.Model.Excel.Object;
using FENTATIA.Extensions;

namespace FENTATIA.Model.Excel
{
    public class ExcelManager : IExcelManager
    {
        /// <summary>
        /// Raw cell texts keyed by sheet row number; each list holds the nine cells of columns 2 to
        /// 10, so index 0 is column 2.
        /// </summary>
        private IDictionary<int, IList<string>> _rows;
        private readonly IList<ExcelDevice> _devices;

        private const int _rowNum = 2;
        private static readonly Logger Logger;

        static ExcelManager()
        {
            Logger = LogManager.GetCurrentClassLogger();

            if (Instance == null)
            {
                Instance = new ExcelManager();
            }
        }

        private ExcelManager()
        {
            _devices = new List<ExcelDevice>();
        }

        public static ExcelManager Instance { get; }

        public void Reset()
        {
            _devices?.Clear();
            _rows?.Clear();
        }

        public void Compile()
        {
        }

        /// <summary>
        /// Returns a new list, so callers cannot change the manager's own collection.
        /// </summary>
        public IList<ExcelDevice> GetDevices() => _devices.ToList();

        public void FileImport(string fileName)
        {
            Logger.AddInfo($"Importing excel file name = {fileName}", new[] { "ModuleManager" });
            Reset();
            ReadFile(fileName);
        }

        private bool ReadFile(string fileName)
        {
            _rows?.Clear();
            _rows = new Dictionary<int, IList<string>>();

            FileInfo file = new FileInfo(fileName);

            if (!file.Exists)
            {
                EvtService.Publish(new ExcelLogEvent(ExcelState.S01Reding, LogEnum.Error, "File does not exit!"));
                return false;
            }

            // A file held open by another process ends the import with an error event before the
            // workbook library tries to read it.
            if (IsFileLocked(file))
            {
                EvtService.Publish(new ExcelLogEvent(ExcelState.S01Reding, LogEnum.Error, "File is opened by another program!"));
                return false;
            }

            bool eval = true;

            // Sheets are not loaded with the workbook; only the first sheet is opened explicitly
            // below.
            Workbook workbook =
                new Workbook(new WorkbookOptions
                {
                    IncludeHidden = true,
                    LoadSheets = false
                });

            try
            {
                workbook.Open(file.FullName);
                Sheet mySheet = workbook.Sheets.First();
                mySheet.Open();

                int devicesCount = 0;
                int row = _rowNum;
                bool doRow = false;

                // Reads downward from row 2 until the first row whose nine cells are all empty;
                // e.g. data in rows 2 to 5 and an empty row 6 stores rows 2 to 5, so an empty row
                // inside the data ends the import.
                while (!doRow)
                {
                    IList<string> list = new List<string>();
                    for (int i = 2; i <= 10; i++)
                    {
                        Cell cell = mySheet.Cell(row, i);
                        // Missing cells become empty strings, so every stored list has exactly
                        // nine entries.
                        list.Add(cell?.Value ?? string.Empty);
                    }

                    if (list.All(string.IsNullOrEmpty))
                    {
                        doRow = true;
                        continue;
                    }

                    _rows.Add(row, list);
                    row++;

                    // A filled first column marks a device row; rows where it is empty belong to
                    // the device above as signal rows.
                    if (!string.IsNullOrEmpty(list[0]))
                    {
                        devicesCount++;
                        string msg = string.Format(Keys.Logger.Errors.lgrErrModuleFound, devicesCount);
                        EvtService.Publish(new ExcelLogEvent(ExcelState.S01Reding, LogEnum.Info, msg));
                    }
                }

                EvtService.Publish(new ExcelLogEvent(ExcelState.S01Reding, LogEnum.Info, "File has been read "));
            }
            catch
            {
                // Any failure ends reading; rows stored before the failure stay in _rows.
                EvtService.Publish(new ExcelLogEvent(ExcelState.S01Reding, LogEnum.Error, "Error reading file!"));
                eval = false;
            }

            return eval;
        }

        public void BuildDevices()
        {
            if (_rows == null)
                return;

            int deviceCount = 0;
            int rowCount = 0;
            ExcelDevice dev = null;
            foreach (KeyValuePair<int, IList<string>> kvp in _rows)
            {
                EvtService.Publish(new ExcelProgressEvent(++rowCount, _rows.Count));
                // On a device row, the new device also takes its own row as its first signal. Any
                // other row becomes a signal of the most recent device. Signal rows before any
                // device row are dropped because dev is still null.
                if (!string.IsNullOrEmpty(kvp.Value[0]))
                {
                    dev = new ExcelDevice(kvp.Value, kvp.Key);
                    // Devices are appended, so calling this again without Reset adds them a second
                    // time.
                    _devices.Add(dev);
                    deviceCount++;
                    string msg = string.Format(Keys.Logger.Errors.lgrErrModuleCreate, deviceCount);
                    EvtService.Publish(new ExcelLogEvent(ExcelState.S02Building, LogEnum.Info, msg));
                }
                else
                {
                    ExcelDevice.AddSignal(kvp.Value, kvp.Key, dev);
                }
            }

            EvtService.Publish(new ExcelLogEvent(ExcelState.Idle, LogEnum.Info, "Module has been created "));
        }

        private static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                // Exclusive read access fails with IOException while another process holds the
                // file open; the stream is closed again in finally.
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                stream?.Close();
            }

            return false;
        }

        public void SaveTemplateFile(string path)
        {
            // The resource name is the assembly name followed by the resource path. If no such
            // resource exists, readFile is null and an empty file is left at path.
            string file = Assembly.GetExecutingAssembly().GetName().Name + ".Excel.Resources.ModuleTemplate.xlsm";
            using (Stream readFile = Assembly.GetExecutingAssembly().GetManifestResourceStream(file))
            using (FileStream fileToSave = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                readFile?.CopyTo(fileToSave);
            }
        }

        private IEventService EvtService => FactoryEventService.GetEventService();
    }
}
