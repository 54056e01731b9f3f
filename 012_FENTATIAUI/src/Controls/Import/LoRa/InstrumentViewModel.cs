/*
 * Models a two-level tree of instruments for display and publishing: a root node holds a list of
 * child instruments, and each child node points back to its root. IsRoot decides which members are
 * active, so Instruments can be read only on a root and Root only on a child, and setting either
 * one on the wrong kind of node is ignored. A root's IsPublished is derived from its children, and
 * a child's IsPublished setter asks its root to raise that derived value again. The publish and
 * unpublish commands are built only by the constructor that takes the import view model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.UI.Controls.Import.LoRa.Commands;

namespace FENTATIA.UI.Controls.Import.LoRa
{
    public class InstrumentViewModel: BaseViewModel
    {
        private string _name;
        private string _deviceId;
        private string _newTimeStamp;
        private string _currentTimeStamp;
        private bool _isPublished;
        private PublishAllInstrumentCommand _publishAllInstrument;
        private UnPublishAllInstrumentCommand _unPublishAllInstrument;
        private bool _isNodeExpanded;
        private long _idx;
        private bool _isRoot;
        private InstrumentViewModel _root;
        private IList<InstrumentViewModel> _instruments;

        /// <summary>
        /// The list always starts out empty, so a node that is later switched to root has a
        /// non-null Instruments to enumerate.
        /// </summary>
        public InstrumentViewModel()
        {
            _instruments = new List<InstrumentViewModel>();
        }

        public InstrumentViewModel(ImportModuleLoRaSignalViewModel vm)
            : this()
        {
            PublishAllInstrument = new PublishAllInstrumentCommand(vm);
            UnPublishAllInstrument = new UnPublishAllInstrumentCommand(vm);
        }

        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value, System.StringComparison.Ordinal))
                {
                    return;
                }
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public string DevEUI
        {
            get => _deviceId;
            set
            {
                if (string.Equals(_deviceId, value, System.StringComparison.Ordinal))
                {
                    return;
                }
                _deviceId = value;
                OnPropertyChanged(nameof(DevEUI));
            }
        }

        public string NewTimeStamp
        {
            get => _newTimeStamp;
            set
            {
                if (string.Equals(_newTimeStamp, value, System.StringComparison.Ordinal))
                {
                    return;
                }
                _newTimeStamp = value;
                OnPropertyChanged(nameof(NewTimeStamp));
            }
        }

        public string CurrentTimeStamp
        {
            get => _currentTimeStamp;
            set
            {
                if (string.Equals(_currentTimeStamp, value, System.StringComparison.Ordinal))
                {
                    return;
                }
                _currentTimeStamp = value;
                OnPropertyChanged(nameof(CurrentTimeStamp));
            }
        }

        /// <summary>
        /// This is a plain auto-property, so setting it raises no change notification, unlike the
        /// other properties.
        /// </summary>
        public bool IsNew { get; set; }

        public bool IsPublished
        {
            // For a root the value is computed: it is true if at least one child is published, so
            // children false, true, false give true, and an empty list gives false. The root's own
            // stored flag is never read.
            get => IsRoot ? Instruments.Any(o => o.IsPublished) : _isPublished;
            set
            {
                // Only a real change reaches the root, so setting the same value again causes no
                // refresh. Setting this on a root stores a flag that its getter ignores.
                if (_isPublished != value)
                {
                    _isPublished = value;
                    Root?.RefreshIsPublished();
                    OnPropertyChanged(nameof(IsPublished));
                }
            }
        }

        public PublishAllInstrumentCommand PublishAllInstrument
        {
            get => _publishAllInstrument;
            set
            {
                if (Equals(_publishAllInstrument, value))
                {
                    return;
                }
                _publishAllInstrument = value;
                OnPropertyChanged(nameof(PublishAllInstrument));
            }
        }

        public UnPublishAllInstrumentCommand UnPublishAllInstrument
        {
            get => _unPublishAllInstrument;
            set
            {
                if (Equals(_unPublishAllInstrument, value))
                {
                    return;
                }
                _unPublishAllInstrument = value;
                OnPropertyChanged(nameof(UnPublishAllInstrument));
            }
        }

        internal void RefreshIsPublished()
        {
            // Only a root re-raises the event, because only a root's IsPublished depends on other
            // nodes; on a child this method does nothing.
            if (IsRoot)
            {
                OnPropertyChanged(nameof(IsPublished));
            }
        }

        public bool IsNodeExpanded
        {
            get => _isNodeExpanded;
            set
            {
                if (_isNodeExpanded != value)
                {
                    _isNodeExpanded = value;
                }

                // PropertyChanged is raised on every set, even when the value is unchanged.
                OnPropertyChanged(nameof(IsNodeExpanded));
            }
        }

        /// <summary>
        /// A child must have Root set before this is read; otherwise Root is null and reading it
        /// throws.
        /// </summary>
        public long RootIdx => IsRoot ? -1 : Root.Idx;

        public long Idx
        {
            get => _idx;
            set
            {
                if (_idx == value)
                {
                    return;
                }
                _idx = value;
                OnPropertyChanged(nameof(Idx));
            }
        }

        public bool IsNode => !IsRoot;

        public bool IsRoot
        {
            get => _isRoot;
            set
            {
                if (_isRoot == value)
                {
                    return;
                }
                // Flipping IsRoot changes the meaning of every derived member, so all of them are
                // announced, not only IsRoot.
                _isRoot = value;
                OnPropertyChanged(nameof(IsNode));
                OnPropertyChanged(nameof(IsPublished));
                OnPropertyChanged(nameof(Root));
                OnPropertyChanged(nameof(NodeVisibility));
                OnPropertyChanged(nameof(Instruments));
                OnPropertyChanged(nameof(RootVisibility));
                OnPropertyChanged(nameof(IsRoot));
            }
        }

        public InstrumentViewModel Root
        {
            // The stored root is kept when a node becomes a root, and it shows again if the node
            // later becomes a child.
            get => IsNode ? _root : null;
            set
            {
                if (Equals(_root, value))
                {
                    return;
                }
                // On a root this assignment is silently dropped, so IsRoot must be false before
                // Root is set.
                if (IsNode)
                {
                    _root = value;
                    OnPropertyChanged(nameof(Root));
                }
            }
        }

        public IList<InstrumentViewModel> Instruments
        {
            get => IsRoot ? _instruments : null;
            set
            {
                if (Equals(_instruments, value))
                {
                    return;
                }
                // The assignment takes effect only on a root, so IsRoot must be set first or the
                // new list is discarded. IsPublished is raised as well because it is computed from
                // this list.
                if (IsRoot)
                {
                    _instruments = value;
                    OnPropertyChanged(nameof(IsPublished));
                    OnPropertyChanged(nameof(Instruments));
                }
            }
        }

        public Visibility RootVisibility => IsRoot ? Visibility.Visible : Visibility.Collapsed;

        public Visibility NodeVisibility => IsNode ? Visibility.Visible : Visibility.Collapsed;
    }
}
