/*
 * Builds a tab-separated text table of sensor readings in which each row is one field and each
 * call to AddToChartDataText adds one sensor as a column. AddToChartDataText writes the scalar
 * fields to fixed row positions and then each sample array as a titled block. Both go through
 * AddGraphToChartDataTextElement, which grows the row list and adds a tab separator only once
 * _hasColumn is set. ResetText empties the rows and clears _hasColumn, so the next sensor starts
 * the first column again. GetChartDataText joins the rows with line breaks for output.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace FENTATIA.UI.Controls.CarPark8Manager
{
    public class ChartDataText : BaseViewModel
    {
        #region Declaration
        private UcCarPark8ViewModel _vm;
        /// <summary>
        /// One string per table row; row i holds field i of every sensor added so far, with the
        /// sensors' values separated by tabs.
        /// </summary>
        private List<string> _chartDataTextList;
        /// <summary>
        /// False until the first sensor has been written in full; it decides whether a new cell is
        /// assigned directly or appended after a tab.
        /// </summary>
        private bool _hasColumn;
        #endregion

        #region Constructor
        public ChartDataText(UcCarPark8ViewModel vm)
        {
            _vm = vm;
            ChartDataTextList = new List<string>();
            ResetText();
        }
        #endregion

        /// <summary>
        /// Clears the rows in place rather than assigning a new list, so the ChartDataTextList
        /// setter and its change notification are not triggered.
        /// </summary>
        public void ResetText()
        {
            ChartDataTextList.Clear();
            _hasColumn = false;
        }

        /// <summary>
        /// Appends a newline after every row, so the result ends with a newline, and it is an empty
        /// string when no sensor has been added.
        /// </summary>
        public string GetChartDataText()
        {
            string ret = String.Empty;
            foreach (string text in ChartDataTextList)
            {
                ret = ret + text + System.Environment.NewLine;
            }
            return ret;
        }

        /// <summary>
        /// The setter raises a change notification only when a different list object is assigned;
        /// Clear and Add on the existing list do not raise it.
        /// </summary>
        private List<string> ChartDataTextList
        {
            get { return _chartDataTextList; }
            set
            {
                if (object.Equals(_chartDataTextList, value))
                    return;

                _chartDataTextList = value;

                OnPropertyChanged("ChartDataTextList");
            }
        }

        /// <summary>
        /// Passing clearText true starts a new table with this sensor as the only column; false
        /// appends it as the next column. Rows are addressed by position, so every sensor writes
        /// the same fields in the same order, which keeps the columns aligned: 42 scalar rows at
        /// indices 0 to 41 are followed by the titled array blocks.
        /// </summary>
        public void AddToChartDataText(SensorData sensor, bool clearText)
        {
            if (clearText)
                ResetText();
            // Running row position; each call uses the current value and then moves it on by one.
            int indices = 0;
            AddGraphToChartDataTextElement(indices++, sensor.sensorHolderTxt);
            AddGraphToChartDataTextElement(indices++, sensor.sensorTxt);
            AddGraphToChartDataTextElement(indices++, "Status: " + sensor.SensorStatus.ToString());
            // Each selected setting is looked up in its option dictionary and shows as a blank
            // value after the label when the dictionary or the key is missing.
            AddGraphToChartDataTextElement(indices++, "FilterMeas: " + GetStringFromList(sensor.FilterMeasList, sensor.FilterMeasSelected));
            AddGraphToChartDataTextElement(indices++, "NearPeakOut: " + GetStringFromList(sensor.NearPeakOutList, sensor.NearPeakOutSelected));
            AddGraphToChartDataTextElement(indices++, "TotalPeakOut: " + GetStringFromList(sensor.TotalPeakOutList, sensor.TotalPeakOutSelected));
            AddGraphToChartDataTextElement(indices++, "PeakMissed: " + GetStringFromList(sensor.PeakMissedList, sensor.PeakMissedSelected));
            AddGraphToChartDataTextElement(indices++, "TotalPeak: " + GetStringFromList(sensor.TotalPeakOutList, sensor.TotalPeakSelected));
            AddGraphToChartDataTextElement(indices++, "ForceNumSample: " + GetStringFromList(sensor.AreaNumSampleList, sensor.ForceNumSampleSelected));
            AddGraphToChartDataTextElement(indices++, "ForceValue: " + GetStringFromList(sensor.AreaMinDiffValueList, sensor.ForceValueSelected));
            AddGraphToChartDataTextElement(indices++, "MaskWidth: " + GetStringFromList(sensor.MaskWidthList, sensor.MaskWidthSelected));
            AddGraphToChartDataTextElement(indices++, "NearPositionSample: " + GetStringFromList(sensor.NearPositionSampleList, sensor.NearPositionSampleSelected));
            AddGraphToChartDataTextElement(indices++, "NearPeakValue: " + GetStringFromList(sensor.NearPeakValueList, sensor.NearPeakValueSelected));
            AddGraphToChartDataTextElement(indices++, "FarPositionSample: " + GetStringFromList(sensor.FarPositionSampleList, sensor.FarPositionSampleSelected));
            AddGraphToChartDataTextElement(indices++, "FarPeakValue: " + GetStringFromList(sensor.FarPeakValueList, sensor.FarPeakValueSelected));
            AddGraphToChartDataTextElement(indices++, "EnableNoPeakCheck: " + GetStringFromList(sensor.EnableNoPeakCheckList, sensor.EnableNoPeakCheckSelected));
            AddGraphToChartDataTextElement(indices++, "CrossTalkLevel: " + GetStringFromList(sensor.CrossTalkLevelList, sensor.CrossTalkLevelSelected));
            AddGraphToChartDataTextElement(indices++, "CrossTalkCounter: " + GetStringFromList(sensor.CrossTalkCounterList, sensor.CrossTalkCounterSelected));
            AddGraphToChartDataTextElement(indices++, "EnableLocalCal: " + Convert.ToString(sensor.EnableLocalCal));
            AddGraphToChartDataTextElement(indices++, "DisableLed: " + Convert.ToString(sensor.DisableLed));
            AddGraphToChartDataTextElement(indices++, "EnableAutoCalAmp: " + Convert.ToString(sensor.EnableAutoCalAmp));
            AddGraphToChartDataTextElement(indices++, "EnableLockLedOccupied: " + Convert.ToString(sensor.EnableLockLedOccupied));
            AddGraphToChartDataTextElement(indices++, "EnableLockLedNotOccupied: " + Convert.ToString(sensor.EnableLockLedNotOccupied));
            AddGraphToChartDataTextElement(indices++, "EnableLockStatusOccupied: " + Convert.ToString(sensor.EnableLockStatusOccupied));
            AddGraphToChartDataTextElement(indices++, "EnableLockStatusNotOccupied: " + Convert.ToString(sensor.EnableLockStatusNotOccupied));
            AddGraphToChartDataTextElement(indices++, "EnableDemoCaseMode: " + Convert.ToString(sensor.EnableDemoCaseMode));
            // Each diagnostic row shows, as True or False, whether one flag is set in the sensor's
            // Diagnostic value.
            AddGraphToChartDataTextElement(indices++, "DiagnosticPowVoltage: " + Convert.ToString(sensor.Diagnostic.HasFlag(FENTATIA.ObjectModel.OptionModels.CarParkModels.DiagnosticByteEnum.POWER_VOLTAGE_PRESENT)));
            AddGraphToChartDataTextElement(indices++, "DiagnosticDupVoltage: " + Convert.ToString(sensor.Diagnostic.HasFlag(FENTATIA.ObjectModel.OptionModels.CarParkModels.DiagnosticByteEnum.DUP_VOLTAGE_PRESENT)));
            AddGraphToChartDataTextElement(indices++, "DiagnosticBaseHolderFault: " + Convert.ToString(sensor.Diagnostic.HasFlag(FENTATIA.ObjectModel.OptionModels.CarParkModels.DiagnosticByteEnum.BASE_HOLDER_FAULT)));
            AddGraphToChartDataTextElement(indices++, "DiagnosticLocalButton: " + Convert.ToString(sensor.Diagnostic.HasFlag(FENTATIA.ObjectModel.OptionModels.CarParkModels.DiagnosticByteEnum.LOCAL_BUTTON)));
            AddGraphToChartDataTextElement(indices++, "DiagnosticCalibrationRequested: " + Convert.ToString(sensor.Diagnostic.HasFlag(FENTATIA.ObjectModel.OptionModels.CarParkModels.DiagnosticByteEnum.CALIBRATION_REQUESTED)));
            AddGraphToChartDataTextElement(indices++, "DiagnosticSensorError: " + Convert.ToString(sensor.Diagnostic.HasFlag(FENTATIA.ObjectModel.OptionModels.CarParkModels.DiagnosticByteEnum.SENSOR_ERROR)));
            AddGraphToChartDataTextElement(indices++, "DiagnosticCrossTalk: " + Convert.ToString(sensor.Diagnostic.HasFlag(FENTATIA.ObjectModel.OptionModels.CarParkModels.DiagnosticByteEnum.CROSS_TALK_DETECTED)));
            AddGraphToChartDataTextElement(indices++, "Power voltage: " + sensor.PowVoltageTxt);
            AddGraphToChartDataTextElement(indices++, "Dupline voltage: " + sensor.DupVoltageTxt);
            AddGraphToChartDataTextElement(indices++, "Temperature: " + sensor.TemperatureTxt);
            AddGraphToChartDataTextElement(indices++, "Treference: " + sensor.Tref.ToString());
            AddGraphToChartDataTextElement(indices++, "ADTreference: " + sensor.TADref.ToString());
            AddGraphToChartDataTextElement(indices++, "Tburst: " + sensor.Tburst.ToString());
            AddGraphToChartDataTextElement(indices++, "NumBurst: " + sensor.NumBurst.ToString());
            AddGraphToChartDataTextElement(indices++, "CalAmp: " + sensor.CalAmp.ToString());
            AddGraphToChartDataTextElement(indices++, "CalAmpTe: " + sensor.CalAmpTe.ToString());
            // Each block takes one title row plus exactly numData value rows whatever the sample
            // count, and returns the next free row. This way later blocks start at the same row
            // for every sensor. The first block uses rows 42 to 170 and returns 171.
            indices = AddGraphToChartDataTextElementChart(indices, "MeasureArray", sensor.Measure128GraphsValues, 128);
            indices = AddGraphToChartDataTextElementChart(indices, "ReferenceArray", sensor.Reference128GraphsValues, 128);
            indices = AddGraphToChartDataTextElementChart(indices, "NearPeakOutArray", sensor.NearPeakOutGraphsValues, 32);
            indices = AddGraphToChartDataTextElementChart(indices, "TotalPeakOutArry", sensor.TotalPeakOutGraphsValues, 32);
            indices = AddGraphToChartDataTextElementChart(indices, "PeakMissedArray", sensor.PeakMissedGraphsValues, 32);
            indices = AddGraphToChartDataTextElementChart(indices, "TotalPeakArray", sensor.TotalPeakGraphsValues, 32);
            indices = AddGraphToChartDataTextElementChart(indices, "AreaArray", sensor.AreaGraphsValues, 32);
            indices = AddGraphToChartDataTextElementChart(indices, "StatusArray", sensor.StatusGraphsValues, 32);
            indices = AddGraphToChartDataTextElementChart(indices, "PeakArray", sensor.PeakGraphsValues, 128);
            indices = AddGraphToChartDataTextElementChart(indices, "MaskArray", sensor.MaskGraphsValues, 128);
            indices = AddGraphToChartDataTextElementChart(indices, "Cross-talk", sensor.CrossTalkGraphsValues, 32);
            // Set only after the whole sensor is written, so every row of the first column is
            // assigned without a tab and each later sensor's cells are prefixed by one.
            _hasColumn = true;
        }

        /// <summary>
        /// Returns the text stored for key, or an empty string when the dictionary is null or lacks
        /// the key.
        /// </summary>
        private string GetStringFromList(Dictionary<int, string> list, int key)
        {
            if (list == null)
                return "";
            if (!list.ContainsKey(key))
                return "";
            return list[key];
        }

        /// <summary>
        /// Writes title at index and then the last numData samples, one per row, padding with empty
        /// cells when there are fewer. For example, with 40 samples and numData 32, start is 8 and
        /// samples 8 to 39 are written. With 20 samples, start stays 0, the 20 samples are written
        /// and 12 empty rows follow. Either way the returned index is the input plus numData + 1.
        /// </summary>
        private int AddGraphToChartDataTextElementChart(int index, string title, List<int> graphsValues, int numData)
        {
            AddGraphToChartDataTextElement(index++, title);
            List<int> samples = new List<int>();
            // Works on a copy of graphsValues; AddRange throws if graphsValues is null.
            samples.AddRange(graphsValues);
            int i = 0;
            int start = 0;
            // When there are fewer samples than numData, start stays 0 and reading begins at the
            // oldest sample.
            if (samples.Count >= numData)
                start = samples.Count() - numData;

            for (i = 0; i < numData; i++)
            {
                // Padding cells past the end of the samples keep every sensor's block the same
                // height.
                if (start < samples.Count)
                {
                    AddGraphToChartDataTextElement(index++, Convert.ToString(samples[start]));
                }
                else
                {
                    AddGraphToChartDataTextElement(index++, String.Empty);
                }
                start++;
            }
            return index;
        }

        private void AddGraphToChartDataTextElement(int index, string text)
        {
            // Extends the table with empty rows up to index, so the first sensor written creates
            // every row it uses before its text is placed.
            while (ChartDataTextList.Count <= index)
            {
                ChartDataTextList.Add(string.Empty);
            }

            // Once a column exists, every row gets a tab before the new field, even an empty row;
            // the first column takes the text as is, with no leading tab.
            if (_hasColumn)
                ChartDataTextList[index] = ChartDataTextList[index] + "\t" + text;
            else
                ChartDataTextList[index] = text;
        }
    }
}
