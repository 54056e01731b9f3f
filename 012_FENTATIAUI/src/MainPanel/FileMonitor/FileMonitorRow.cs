/*
 * Holds the bindable state of one monitored step: its id, group, texts, status icon and progress
 * bar. The constructor looks up the texts and the group through the owning FileMonitorViewModel,
 * and the State setter asks that view model for the icon. Every setter raises a change
 * notification only when the value actually changes. Setting State also updates the icon, its
 * visibility and the rotation flag, and the two SetProgressBar overloads fill the progress fields
 * and show the bar.
 */
using FENTATIA.Model.WorkSpace.Events;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Controls;
using System.Windows;
using System.Windows.Media;

namespace FENTATIA.UI.MainPanel.FileMonitor
{
    using FENTATIA.Common;

    public class FileMonitorRow : BaseViewModel
    {
        /// <summary>
        /// Owning view model that supplies step strings, groups and icons. The State setter calls
        /// it, so it must be assigned before State is first set.
        /// </summary>
        private FileMonitorViewModel _vm;

        public FileMonitorRow(FileMonitorEvent.StepEnum id, int groupId, FileMonitorViewModel vm)
        {
            _vm = vm;
            MsgId = (int)id;
            // A negative groupId means the group is looked up from the step id; for example,
            // groupId -1 with step 5 takes vm.GetGroup(5).
            MsgGroupId = groupId >= 0 ? groupId : (int)vm.GetGroup(MsgId);
            Description = vm.GetStepString(MsgId);
            // Title uses the group id with the same string lookup, so the row shows its group's
            // text as title and its own step text as description.
            Title = vm.GetStepString(MsgGroupId);
            State = StatusEnum.unknown;
            // Progress starts at -1 with the bar collapsed; one of the SetProgressBar overloads
            // makes it visible.
            Progress = -1;
            ProgressStr = "";
            VisState = Visibility.Collapsed;
            VisProgress = Visibility.Collapsed;
        }

        private int msgId;

        public int MsgId
        {
            get => msgId;
            set
            {
                if (msgId == value)
                {
                    return;
                }
                msgId = value;
                OnPropertyChanged("MsgId");
            }
        }

        private int msgGroupId;

        public int MsgGroupId
        {
            get => msgGroupId;
            set
            {
                if (msgGroupId == value)
                {
                    return;
                }
                msgGroupId = value;
                OnPropertyChanged("MsgGroupId");
            }
        }

        private string description;

        public string Description
        {
            get => description;
            set
            {
                // string.Equals treats two nulls as equal, so assigning null over null raises
                // nothing.
                if (string.Equals(description, value))
                {
                    return;
                }
                description = value;
                OnPropertyChanged("Description");
            }
        }

        private string title;

        public string Title
        {
            get => title;
            set
            {
                if (string.Equals(title, value))
                {
                    return;
                }
                title = value;
                OnPropertyChanged("Title");
            }
        }

        private Visibility visState;

        public Visibility VisState
        {
            get => visState;
            set
            {
                if (visState == value)
                {
                    return;
                }
                visState = value;
                OnPropertyChanged("VisState");
            }
        }

        private ImageSource stateIcon;

        public ImageSource StateIcon
        {
            get => stateIcon;
            set
            {
                // The static Equals handles a null current or new icon without throwing.
                if (Equals(stateIcon, value))
                {
                    return;
                }
                stateIcon = value;
                OnPropertyChanged("StateIcon");
            }
        }

        private StatusEnum _state;

        public StatusEnum State
        {
            get => _state;
            set
            {
                if (_state != value)
                {
                    _state = value;
                    OnPropertyChanged("State");
                    // The icon is collapsed first, so a state for which GetStepIcon returns null
                    // leaves it hidden instead of keeping the previous visibility.
                    VisState = Visibility.Collapsed;
                    StateIcon = _vm.GetStepIcon(_state);
                    if (StateIcon != null)
                    {
                        VisState = Visibility.Visible;
                    }
                    // Rotation is on only for wip; any other state stops it.
                    IsRotating = _state == StatusEnum.wip;
                }
            }
        }


        private bool isRotating;

        public bool IsRotating
        {
            get => isRotating;
            set
            {
                if (isRotating == value)
                {
                    return;
                }
                isRotating = value;
                OnPropertyChanged("IsRotating");
            }
        }

        /// <summary>
        /// Sets a single value with optional text. ProgressMax becomes 100 when progress is 0 and
        /// otherwise equals progress itself, so progress 40 gives Progress 40 and ProgressMax 40.
        /// </summary>
        public void SetProgressBar(int progress, string text = "")
        {
            Progress = progress;
            ProgressMax = Progress == 0 ? 100 : progress;
            ProgressStr = text;
            VisProgress = Visibility.Visible;
        }

        /// <summary>
        /// Sets a count-based bar: tot 10 and done 3 give ProgressMax 10, Progress 3 and the text
        /// "(3/10)".
        /// </summary>
        public void SetProgressBar(int tot, int done)
        {
            ProgressMax = tot;
            Progress = done;
            ProgressStr = string.Format("({0}/{1})", done, tot);
            VisProgress = Visibility.Visible;
        }

        private Visibility visProgress;

        public Visibility VisProgress
        {
            get => visProgress;
            set
            {
                if (visProgress == value)
                {
                    return;
                }
                visProgress = value;
                OnPropertyChanged("VisProgress");
            }
        }

        private int progress;

        public int Progress
        {
            get => progress;
            set
            {
                if (progress == value)
                {
                    return;
                }
                progress = value;
                OnPropertyChanged("Progress");
            }
        }

        private int progressMax;

        public int ProgressMax
        {
            get => progressMax;
            set
            {
                if (progressMax == value)
                {
                    return;
                }
                progressMax = value;
                OnPropertyChanged("ProgressMax");
            }
        }

        private string progressStr;

        public string ProgressStr
        {
            get => progressStr;
            set
            {
                if (string.Equals(progressStr, value))
                {
                    return;
                }
                progressStr = value;
                OnPropertyChanged("ProgressStr");
            }
        }
    }
}
