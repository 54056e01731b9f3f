/*
 * Keeps a function's log-enable bit mask in step with the list of options selected in the view.
 * The constructor picks the option dictionary, keyed by bit value, from the function's type.
 * SetEnable turns a stored mask into a selection list. Setting Selected turns a selection back
 * into the mask by OR-ing its items, so LogEnable always ends up as the mask of the selection last
 * applied.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.Components.LogEnable
{
    public class LogViewModel : BaseViewModel
    {
        private int _logEnable;
        private IList<object> _selected;
        private IDictionary<int, string> _showInfoList;

        public LogViewModel(FnBase fx)
        {
            // The first matching type wins; a null function, or any type not listed, gets the
            // standard list.
            if (fx is FnSmartLight)
                ShowInfoList = LogEnableEnum.GetLogEnableSmartLightList();
            else if (fx is FnTemperatureZone)
                ShowInfoList = LogEnableEnum.GetLogEnableTemperatureZoneList();
            else if (fx is FnTemperatureSystem)
                ShowInfoList = LogEnableEnum.GetLogEnableTemperatureSystemList();
            else if (fx is FnMath)
                ShowInfoList = LogEnableEnum.GetLogEnableMathList();
            else if (fx is FnMultigate)
                ShowInfoList = LogEnableEnum.GetLogEnableMultigateList();
            else if (fx is FnMotor)
                ShowInfoList = LogEnableEnum.GetLogEnableMotorList();
            else
                ShowInfoList = LogEnableEnum.GetLogEnableStdList();
        }

        /// <summary>
        /// Items must be boxed int bit values, because each one is cast to int. A non-null empty
        /// list is ignored, leaving the selection and LogEnable as they were. Items 1 and 4, for
        /// example, give LogEnable 5.
        /// </summary>
        public IList<object> Selected
        {
            get => _selected;
            set
            {
                if (!ReferenceEquals(_selected, value))
                {
                    if (value != null && value.Any())
                    {
                        _selected = value;
                        OnPropertyChanged();
                        var logEnable = 0;
                        if (_selected != null)
                            foreach (var item in _selected)
                                logEnable |= (int)item;
                        LogEnable = logEnable;
                    }
                    else if (value == null)
                    {
                        _selected = null;
                        OnPropertyChanged();
                        LogEnable = 0;
                    }
                }
            }
        }

        /// <summary>
        /// LogEnable is set first and then recomputed through Selected from only the bits that are
        /// keys of ShowInfoList: enable 11 (bits 1, 2, 8) with keys 1, 2, 4 ends as 3. If no set
        /// bit is a key, the list is empty, Selected stays as it was, and LogEnable keeps the raw
        /// value.
        /// </summary>
        public void SetEnable(int enable)
        {
            LogEnable = enable;
            IList<object> listEnable = new List<object>();
            // All 32 bits are checked; at i = 31 the bit is int.MinValue, which still works as a
            // dictionary key.
            for (var i = 0; i < 32; i++)
            {
                var bit = 1 << i;
                if ((enable & bit) != 0)
                    if (ShowInfoList.ContainsKey(bit))
                        listEnable.Add(bit);
            }
            Selected = listEnable;
        }

        public int LogEnable
        {
            get => _logEnable;

            set
            {
                if (_logEnable == value)
                    return;
                _logEnable = value;
                OnPropertyChanged();
            }
        }

        public IDictionary<int, string> ShowInfoList
        {
            get => _showInfoList;
            set
            {
                if (Equals(_showInfoList, value))
                    return;
                _showInfoList = value;
                OnPropertyChanged();
            }
        }
    }
}
