namespace FENTATIA.UI.Controls.CpySendConfiguration
{
    using System;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Extensions;

    /// <summary>
    /// It defines a step.
    /// </summary>
    public class CpySendConfigurationStepObject : BaseViewModel
    {
        /// <summary>
        /// Key to identify the current step
        /// </summary>
        private string _stepKeyName;

        /// <summary>
        /// order of the step
        /// </summary>
        private int _index;

        /// <summary>
        /// The step title shown to the user.
        /// </summary>
        private string _mainDescription;

        /// <summary>
        /// Secondary text under the title.
        /// </summary>
        private string _subDescription;

        /// <summary>
        /// One of the Constants.STATE_* icon paths. It drives the icon, IsRotating and the tooltip.
        /// </summary>
        private string _currentStateImagePath;

        /// <summary>
        /// Gets or sets the step key name.
        /// </summary>
        /// <value>
        /// The step key name.
        /// </value>
        public string StepKeyName
        {
            get
            {
                return _stepKeyName;
            }

            set
            {
                // Ordinal comparison, so keys differing only in case count as different.
                if (string.Equals(_stepKeyName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _stepKeyName = value;
                OnPropertyChanged("StepKeyName");
            }
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public int Index
        {
            get
            {
                return _index;
            }

            set
            {
                // 0 for the first step, 1 for the second, as set by the view model.
                if (_index != value)
                {
                    _index = value;
                    OnPropertyChanged("Index");
                }
            }
        }

        /// <summary>
        /// Gets or sets the main step description.
        /// </summary>
        /// <value>
        /// The main step description.
        /// </value>
        public string MainDescription
        {
            get
            {
                return _mainDescription;
            }

            set
            {
                if (_mainDescription != value)
                {
                    _mainDescription = value;
                    OnPropertyChanged("MainDescription");
                }
            }
        }

        /// <summary>
        /// Gets or sets the sub step description.
        /// </summary>
        /// <value>
        /// The sub step description.
        /// </value>
        public string SubDescription
        {
            get
            {
                return _subDescription;
            }

            set
            {
                if (_subDescription != value)
                {
                    _subDescription = value;
                    OnPropertyChanged("SubDescription");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is rotating.
        /// It is used to simulate an spinner.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is rotating; otherwise, <c>false</c>.
        /// </value>
        public bool IsRotating
        {
            get
            {
                // This literal must equal Constants.STATE_RUNNING, or the spinner never starts.
                return this.CurrentStateImagePath == "pack://application:,,,/UWP.UI;component/Resources/progress.png";
            }
        }

        /// <summary>
        /// Gets or sets the state image path.
        /// </summary>
        /// <value>
        /// The state image path.
        /// </value>
        public string CurrentStateImagePath
        {
            get
            {
                return _currentStateImagePath;
            }

            set
            {
                // A change notifies IsRotating and ToolTipDescription too, because both are
                // derived from this path and have no setter of their own.
                if (_currentStateImagePath != value)
                {
                    _currentStateImagePath = value;
                    OnPropertyChanged("CurrentStateImagePath");
                    OnPropertyChanged("IsRotating");
                    OnPropertyChanged("ToolTipDescription");
                }
            }
        }

        /// <summary>
        /// Gets the tool tip description.
        /// </summary>
        /// <value>
        /// The tool tip description.
        /// </value>
        public string ToolTipDescription
        {
            get
            {
                // Recomputed and localized on every read.
                return GetToolTipDescription(_currentStateImagePath);
            }
        }

        /// <summary>
        /// Gets the tool tip description.
        /// </summary>
        /// <param name="currentStateImagePath">The current state image path.</param>
        private string GetToolTipDescription(string currentStateImagePath)
        {
            // Matches the exact Constants paths.
            switch (currentStateImagePath)
            {
                case Constants.STATE_ERROR:
                {
                    return UILabels.Error.Localize();
                }

                case Constants.STATE_WARNING:
                {
                    return UILabels.Warning.Localize();
                }

                case Constants.STATE_RUNNING:
                {
                    return UILabels.Runnning.Localize();
                }

                case Constants.STATE_COMPLETED:
                {
                    return UILabels.Completed.Localize();
                }

                case Constants.STATE_TOBECOMPUTED:
                {
                    return UILabels.ToBeComputed.Localize();
                }

                // The blocked-warning path, any other path and null all show the Error label.
                default:
                {
                    return UILabels.Error.Localize();
                }
            }
        }
    }
}
