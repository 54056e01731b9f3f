/*
 * Holds the display state of one signal in a function's detail list, as a bindable view model. The
 * constructor copies the signal's id, name and path, looks up its type icon and panel icon, and
 * takes the group's system name; later changes come through the setters. Each setter returns early
 * when the new value equals the stored one, so a change notification is raised only on a real
 * change.
 */
using System;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainPanel.PanelIcon;
using Color = System.Windows.Media.Color;
using ImageSource = System.Windows.Media.ImageSource;

namespace FENTATIA.UI.MainPanel.DetailFunction
{
    public class DetailFunctionRow:BaseViewModel
    {
        private ISignal signal;

        /// <summary>
        /// Both arguments must be non-null, since their members are read at once. Signal is set
        /// before ImageSignal because the icon lookup reads the Signal property. The group options
        /// are used only for GroupName, so Group stays null. LiveValue and RealTime start as empty
        /// strings rather than null.
        /// </summary>
        public DetailFunctionRow(ISignal iSig, LocalGroupOptions lGrp)
        {
            Signal = iSig;
            Id = iSig.UId;
            Name = iSig.Name;
            Path = iSig.Path;
            ImageSignal = ObjectTypeManager.Instance.GetIconPath(Signal);
            GroupName = lGrp.Identifier.SystemName;
            IconPanel = PanelIconHelper.GetPanelIcon(iSig);
            LiveValue = "";
            RealTime = "";
        }

        public ISignal Signal
        {
            get { return signal; }
            set
            {
                // object.Equals treats two nulls as equal and otherwise uses the signal's own
                // equality, so assigning the same signal again raises nothing.
                if (Equals(signal, value)) return;
                signal = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Backs the Group property despite its name.
        /// </summary>
        private LocalGroupOptions split;

        public LocalGroupOptions Group
        {
            get { return split; }
            set
            {
                if (Equals(split, value)) return;
                split = value;
                OnPropertyChanged();
            }
        }

        private int id;

        public int Id
        {
            get { return id; }
            set
            {
                if (id == value)
                {
                    return;
                }
                id = value;
                base.OnPropertyChanged("Id");
            }
        }

        private string name;

        public string Name
        {
            get { return name; }
            set
            {
                // Ordinal comparison makes any change in case, such as "Pump" to "pump", count as
                // a change and notify.
                if (string.Equals(name, value, StringComparison.Ordinal))
                {
                    return;
                }
                name = value;
                base.OnPropertyChanged("Name");
            }
        }

        private string path;

        public string Path
        {
            get { return path; }
            set
            {
                if (string.Equals(path, value, StringComparison.Ordinal))
                {
                    return;
                }
                path = value;
                base.OnPropertyChanged("Path");
            }
        }

        private System.Windows.Media.ImageSource imageSignal;

        public ImageSource ImageSignal
        {
            get { return imageSignal; }
            set
            {
                if (Equals(imageSignal, value)) return;
                imageSignal = value;
                OnPropertyChanged();
            }
        }

        private string groupName;

        public string GroupName
        {
            get { return groupName; }
            set
            {
                if (string.Equals(groupName, value, StringComparison.Ordinal))
                {
                    return;
                }
                groupName = value;
                base.OnPropertyChanged("GroupName");
            }
        }

        private PanelIconBaseViewModel iconPanel;

        public PanelIconBaseViewModel IconPanel
        {
            get { return iconPanel; }
            set
            {
                if (Equals(iconPanel, value)) return;
                iconPanel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts as an empty string from the constructor; nothing in this class fills it later.
        /// </summary>
        private string liveValue;

        public string LiveValue
        {
            get { return liveValue; }
            set
            {
                if (string.Equals(liveValue, value, StringComparison.Ordinal)) return;
                liveValue = value;
                OnPropertyChanged();
            }
        }

        private string realTime;

        public string RealTime
        {
            get { return realTime; }
            set
            {
                if (string.Equals(realTime, value, StringComparison.Ordinal)) return;
                realTime = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts false; no code here sets it.
        /// </summary>
        private bool inContext;

        public bool InContext
        {
            get { return inContext; }
            set
            {
                if (inContext == value) return;
                inContext = value;
                OnPropertyChanged();
            }
        }
    }
}
