/*
 * Base view-model state shared by the main views: a name that notifies on change, a live-data flag
 * with a derived inverse, and shortcuts to the option manager, the current installation and the
 * current sub-project settings. The nested RowOrdinalSorter orders row view models by their
 * Ordinal.
 */
using FENTATIA.Model.Parameters.v2;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.UI.Controls;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using System.Collections;
using System;

// ReSharper disable NonLocalizedString

namespace FENTATIA.UI.MainViewsV2
{
    public abstract class MainViewModel : BaseViewModel
    {
        #region Private Fields

        private string _viewModelName;
        private bool _isLiveDataEnabled;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Non-generic comparer that orders rows by ascending Ordinal. For example, ordinals 3 and
        /// 7 give a negative result, so 3 sorts first. Both arguments must be RowViewModelBase
        /// instances, because the `as` casts yield null for anything else and the following member
        /// access then throws.
        /// </summary>
        public class RowOrdinalSorter : IComparer
        {
            #region Implementation of IComparer

            /// <inheritdoc />
            public int Compare(object x, object y)
            {
                if ((x as RowViewModelBase)!.Ordinal == (y as RowViewModelBase)!.Ordinal)
                {
                    return 0;
                }

                return (x as RowViewModelBase)!.Ordinal.CompareTo((y as RowViewModelBase)!.Ordinal);
            }

            #endregion
        }

        /// <summary>
        /// Gets or sets the view model name
        /// </summary>
        public string ViewModelName
        {
            get => _viewModelName;

            protected set
            {
                // Uses an ordinal comparison, and returns when the value is unchanged so no
                // PropertyChanged is raised.
                if (string.Equals(_viewModelName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _viewModelName = value;
                OnPropertyChanged(nameof(ViewModelName));
            }
        }

        #endregion Public Properties

        #region Protected Properties

        /// <summary>
        /// Gets the parameters
        /// </summary>
        protected OptionManager Parameters
        {
            get
            {
                // Each read goes to the singleton, so nothing is cached on the view model.
                return OptionManager.Instance;
            }
        }

        /// <summary>
        /// Gets the curr installation
        /// </summary>
        protected static Installation CurrInstallation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        /// <summary>
        /// Reads the current sub-project settings on every access, so it follows any change of the
        /// current sub-project.
        /// </summary>
        protected SubProjectSettingsModel CurSubProjSettings => ConfigurationModel.Instance.CurrentSubProjectSettings;

        #endregion Protected Properties

        public bool IsLiveDataEnabled
        {
            get => _isLiveDataEnabled;
            set
            {
                if (_isLiveDataEnabled == value)
                {
                    return;
                }

                _isLiveDataEnabled = value;
                // The inverted property has no backing field, so it must be notified explicitly
                // here or bindings to it would go stale.
                OnPropertyChanged(nameof(IsLiveDataEnabledInverted));
                OnPropertyChanged(nameof(IsLiveDataEnabled));
            }
        }

        public bool IsLiveDataEnabledInverted => !IsLiveDataEnabled;
    }
}
