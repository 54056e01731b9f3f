/*
 * Holds the selected mapping mode as an int, together with a dictionary from mode number to the
 * text of a localization key for a control that lists the modes. Keys are 0 to 4, and both members
 * raise PropertyChanged when replaced.
 */
using System.Collections.Generic;
using static FENTATIA.Localization.Keys.GatewayModbus;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.GatewayModbus.Components.MapMode
{
    public class MapModeViewModel : BaseViewModel
    {
        private int _MapMode;
        private IDictionary<int, string> _MapModeList;

        public MapModeViewModel() : base()
        {
            // The list must be assigned before MapMode, because the MapMode setter reads
            // MapModeList.
            MapModeList = new Dictionary<int, string>
            {
                { 0, FENTATIA.Localization.Keys.GatewayModbus.MapMode.Auto.ToString()          },
                { 1, FENTATIA.Localization.Keys.GatewayModbus.MapMode.Manual.ToString()        },
                { 4, FENTATIA.Localization.Keys.GatewayModbus.MapMode.FullManual.ToString()    },
                { 2, FENTATIA.Localization.Keys.GatewayModbus.MapMode.SlaveVirtual.ToString()  },
                { 3, FENTATIA.Localization.Keys.GatewayModbus.MapMode.Unmapped.ToString()      }
            };
            // _MapMode already starts at 0, so this assignment is a no-op and raises no
            // notification.
            MapMode = 0;
        }

        public int MapMode
        {
            get => _MapMode;
            set
            {
                // Assigning the current value returns without notifying; a different value is
                // stored and announced.
                if (_MapMode != value)
                {
                    if (!MapModeList.ContainsKey(MapMode))
                    {
                        _MapMode = 0;
                        OnPropertyChanged(nameof(MapMode));
                    }
                    _MapMode = value;
                    OnPropertyChanged(nameof(MapMode));
                }
            }
        }

        public IDictionary<int, string> MapModeList
        {
            get => _MapModeList;

            set
            {
                if (Equals(_MapModeList, value))
                    return;
                _MapModeList = value;
                OnPropertyChanged(nameof(MapModeList));
            }
        }
    }
}
