/*
 * Holds a fixed grid of 16 SlotRow entries and relays calls to them. The constructor builds the
 * rows, handing each its index and this view model, then marks slots 0 to 4 through SetContent.
 * SetContent and GetBooked pass each call on to every row, and UpdateCmdIsEnabled folds the rows'
 * answers into one bindable flag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Model.Core;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.ProjectItems.Components.SlotMap
{
    public class SlotMapViewModel : BaseViewModel
    {
        private AsyncObservableCollection<SlotRow> _mapSlots;
        private Visibility _visibility = Visibility.Collapsed;
        private bool _cmdIsEnabled;
        public SlotMapViewModel()
        {
            MapSlots = new AsyncObservableCollection<SlotRow>();
            // Rows are numbered 0 to 15 in the order they appear in MapSlots.
            for(int j = 0; j < 16; j++)
            {
                MapSlots.Add(new SlotRow(j, this));
            }
            // Runs after all 16 rows exist, so every row receives the initial list.
            SetContent(new List<int> {0, 1, 2, 3, 4});
        }

        public AsyncObservableCollection<SlotRow> MapSlots
        {
            get { return _mapSlots; }
            set
            {
                // Assigning the same collection raises no change notification.
                if (Equals(_mapSlots, value))
                {
                    return;
                }
                _mapSlots = value;
                OnPropertyChanged("MapSlots");
            }
        }

        public Visibility MapVisibility
        {
            get { return _visibility; }
            set
            {
                if (_visibility == value)
                {
                    return;
                }
                _visibility = value;
                OnPropertyChanged("MapVisibility");
            }
        }

        public bool CmdIsEnabled
        {
            get
            {
                return _cmdIsEnabled;
            }
            set
            {
                if(_cmdIsEnabled == value)
                {
                    return;
                }
                _cmdIsEnabled = value;
                OnPropertyChanged("CmdIsEnabled");
            }
        }

        public void UpdateCmdIsEnabled()
        {
            // Stops at the first row that reports true; with no rows, or none reporting true, the
            // flag ends false.
            foreach (var s in MapSlots)
            {
                if (s.GetCmdIsEnable())
                {
                    CmdIsEnabled = true;
                    return;
                }
            }
            CmdIsEnabled = false;
        }

        /// <summary>
        /// Dit gebruiken om wijzingen te doen in het drag and drop style
        /// </summary>
        public void SetContent(IList<int> used)
        {
            foreach (var s in MapSlots)
            {
                s.SetContent(used);
            }
        }

        public IList<int> GetBooked()
        {
            // One list is shared by all rows, so the result holds whatever each row adds to it.
            List<int> slots = new List<int>();

            foreach (var s in MapSlots)
            {
                s.GetBooked(slots);
            }

            return slots;
        }

        public ImageSource IconOn
        {
            // Each read calls LoadImage again; nothing is kept here.
            get { return ObjManager.LoadImage("ModuleManager/CopyModuleProperties.svg"); }
        }

        public ImageSource IconOff
        {
            get { return ObjManager.LoadImage("ModuleManager/SetDatabase.svg"); }
        }

        protected static IObjectTypeManager ObjManager
        {
            get { return ObjectTypeManager.Instance; }
        }
    }
}
