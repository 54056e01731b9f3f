using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// The Dupline channel a simple (fast I/O) module signal uses. The channel is handed out by the
    /// compile manager among the free ones; while ForceCurrentChannelSet is raised an assignment
    /// is applied and announced even when it names the current channel.
    /// </summary>
    [Serializable]
    public class OptionSimpleDuplineFastIO : Option
    {
        private int _currentChannel;

        public OptionSimpleDuplineFastIO() : base(OptionFamilies.Signal_SimpleDuplineFastIO) { }

        public OptionSimpleDuplineFastIO(IElement owner) : base(OptionFamilies.Signal_SimpleDuplineFastIO, owner) { }

        public bool ForceCurrentChannelSet { get; set; }

        public int CurrentChannel
        {
            get { return _currentChannel; }
            set
            {
                if (_currentChannel == value && !ForceCurrentChannelSet)
                    return;
                _currentChannel = value;
                OnPropertyChanged(nameof(CurrentChannel));
            }
        }

        /// <summary>
        /// Tells the editors to show the channel again.
        /// </summary>
        public void ForceCurrentChannelPropertyChangeNotification()
        {
            OnPropertyChanged(nameof(CurrentChannel));
        }

        /// <summary>
        /// The channel is handed out by the compile manager, so there is no default to go back to.
        /// </summary>
        public override void Reset()
        {
        }

        public override string GetAsTag()
        {
            return string.Empty;
        }
    }
}
