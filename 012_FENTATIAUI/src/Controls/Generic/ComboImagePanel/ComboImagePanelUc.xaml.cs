/*
 * Provides a user control whose dependency properties are kept in step with a
 * ComboImagePanelViewModel taken from the DataContext of the grid grdMain. A value set on the
 * control is pushed into the view model by its change callback, and a change raised by the view
 * model is copied back onto the control, so bindings on either side see the same value. The view
 * model also loads an SVG named after the selected value under ImagePath, and it opens or closes a
 * panel through a PanelCommand.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using DevExpress.Xpf.Editors.Flyout;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.Generic.ComboImagePanel
{
    public partial class ComboImagePanelUc : UserControl
    {
        #region COMBO TEXT
        public static readonly DependencyProperty ComboTextProperty =
            DependencyProperty.Register(
                "ComboText",
                typeof(string),
                typeof(ComboImagePanelUc),
                new PropertyMetadata(null, OnComboTextChanged));

        public string ComboText
        {
            get => (string)GetValue(ComboTextProperty);
            set => SetValue(ComboTextProperty, value);
        }

        /// <summary>
        /// This runs only when the dependency property value actually changes. The view model
        /// ignores null, so clearing ComboText on the control leaves the view model's text as it
        /// was.
        /// </summary>
        private static void OnComboTextChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var ui = d as ComboImagePanelUc;
            if (ui == null) return;
            ui.ViewModel.ComboText = (string)e.NewValue;
        }
        #endregion

        #region COMBO VALUE
        public static readonly DependencyProperty ComboValueProperty =
           DependencyProperty.Register(
               "ComboValue",
               typeof(int),
               typeof(ComboImagePanelUc),
               new PropertyMetadata(0, OnComboValueChanged));

        public int ComboValue
        {
            get => (int)GetValue(ComboValueProperty);
            set => SetValue(ComboValueProperty, value);
        }

        /// <summary>
        /// Forwarding the value makes the view model load the matching image, so ImagePath must
        /// already be set for the right file to be found.
        /// </summary>
        private static void OnComboValueChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var ui = d as ComboImagePanelUc;
            if (ui == null) return;
            ui.ViewModel.ComboValue = (int)e.NewValue;
        }
        #endregion

        #region COMBO LIST
        public static readonly DependencyProperty ComboListProperty =
           DependencyProperty.Register(
               "ComboList",
               typeof(IDictionary<int, string>),
               typeof(ComboImagePanelUc),
               new PropertyMetadata(null, OnComboListChanged));

        public IDictionary<int, string> ComboList
        {
            get => (IDictionary<int, string>)GetValue(ComboListProperty);
            set => SetValue(ComboListProperty, value);
        }

        private static void OnComboListChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var ui = d as ComboImagePanelUc;
            if (ui == null) return;
            ui.ViewModel.ComboList = (IDictionary<int, string>)e.NewValue;
        }
        #endregion

        #region IMAGE PATH
        public static readonly DependencyProperty ImagePathProperty =
           DependencyProperty.Register(
               "ImagePath",
               typeof(string),
               typeof(ComboImagePanelUc),
               new PropertyMetadata(null, OnImagePathChanged));

        public string ImagePath
        {
            get => (string)GetValue(ImagePathProperty);
            set => SetValue(ImagePathProperty, value);
        }

        private static void OnImagePathChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var ui = d as ComboImagePanelUc;
            if (ui == null) return;
            ui.ViewModel.ImagePath = (string)e.NewValue;
        }
        #endregion

        /// <summary>
        /// The subscription needs grdMain's DataContext to be a ComboImagePanelViewModel by the
        /// time InitializeComponent returns. If it is not, ViewModel is null and this line throws.
        /// </summary>
        public ComboImagePanelUc()
        {
            InitializeComponent();
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        /// <summary>
        /// This is read afresh on every access, so it follows whatever DataContext grdMain holds
        /// now. It returns null when that context is of another type.
        /// </summary>
        protected ComboImagePanelViewModel ViewModel
        {
            get
            {
                var vm = grdMain.DataContext as ComboImagePanelViewModel;
                return vm;
            }
        }

        /// <summary>
        /// Copies view model changes back onto the dependency properties. The round trip stops
        /// because the view model raises PropertyChanged only when its field changes, and WPF calls
        /// a property's change callback only when the new value differs, so writing the same value
        /// back does not echo.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.ComboText):
                    this.ComboText = ViewModel.ComboText;
                    break;
                case nameof(ViewModel.ComboValue):
                    this.ComboValue = ViewModel.ComboValue;
                    break;
                case nameof(ViewModel.ComboList):
                    this.ComboList = ViewModel.ComboList;
                    break;
                case nameof(ViewModel.ImagePath):
                    this.ImagePath = ViewModel.ImagePath;
                    break;

            }
        }
    }

    public class ComboImagePanelViewModel : BaseViewModel
    {
        IDictionary<int, string> _comboList;
        private int _comboValue;
        private string _comboText;
        private string _imagePath;
        private ImageSource _ImageHelper;
        private Visibility _SelectVisibility;
        private PanelCommand _PanelCmd;
        private bool _ShowPanel;

        /// <summary>
        /// SelectVisibility starts collapsed, and PanelCmd routes its string parameter to
        /// PanelCmdExecute.
        /// </summary>
        public ComboImagePanelViewModel()
        {
            this.PanelCmd = new PanelCommand(this);
            this.SelectVisibility = Visibility.Collapsed;
        }
        public IDictionary<int, string> ComboList
        {
            get
            {
                return _comboList;
            }

            set
            {
                // Null is ignored. The list is compared by reference, so a new dictionary with the
                // same entries still raises ComboList.
                if (_comboList != value && value != null)
                {
                    _comboList = value;
                    OnPropertyChanged("ComboList");
                }
            }
        }

        public int ComboValue
        {
            get
            {
                return _comboValue;
            }

            set
            {
                // The image file name joins ImagePath, the value's decimal text and ".svg" with no
                // separator, so ImagePath "Icons/Fade" with value 3 gives "Icons/Fade3.svg".
                // Changing ImagePath later does not reload the image.
                if (_comboValue != value)
                {
                    _comboValue = value;
                    OnPropertyChanged("ComboValue");
                    this.ImageHelper = ObjectTypeManager.Instance.LoadImage(this.ImagePath + value.ToString() + ".svg");
                }
                // When the value is unchanged but no image is held yet, for example because an
                // earlier load returned null, the load is tried again on every set.
                if (this.ImageHelper == null)
                    this.ImageHelper = ObjectTypeManager.Instance.LoadImage(this.ImagePath + value.ToString() + ".svg");
            }
        }

        public string ComboText
        {
            get
            {
                return _comboText;
            }

            set
            {
                if (_comboText != value && value != null)
                {
                    _comboText = value;
                    OnPropertyChanged("ComboText");
                }
            }
        }
        public string ImagePath
        {
            get
            {
                return _imagePath;
            }
            set
            {
                // Null is ignored, so once ImagePath is set it can only change to another non-null
                // string.
                if (_imagePath != value
                        && value != null)
                {
                    _imagePath = value;
                    OnPropertyChanged("ImagePath");
                }
            }
        }

        public ImageSource ImageHelper
        {
            get
            {
                return _ImageHelper;
            }
            set
            {
                // The notification is skipped when the new source equals the current one under
                // object.Equals.
                if (object.Equals(_ImageHelper, value))
                {
                    return;
                }
                _ImageHelper = value;
                OnPropertyChanged("ImageHelper");
            }
        }
        public Visibility SelectVisibility
        {
            get
            {
                return this._SelectVisibility;
            }
            set
            {
                if (this._SelectVisibility == value)
                {
                    return;
                }
                this._SelectVisibility = value;
                OnPropertyChanged("SelectVisibility");
            }
        }
        public PanelCommand PanelCmd
        {
            get
            {
                return this._PanelCmd;
            }
            set
            {
                if (object.Equals(this._PanelCmd, value))
                {
                    return;
                }
                this._PanelCmd = value;
                OnPropertyChanged("PanelCmd");
            }
        }
        public bool ShowPanel
        {
            get
            {
                return this._ShowPanel;
            }
            set
            {
                if (this._ShowPanel == value)
                {
                    return;
                }
                this._ShowPanel = value;
                OnPropertyChanged("ShowPanel");
            }
        }


        /// <summary>
        /// Only "Open" and "Close" change ShowPanel. Null, empty or any other command text is
        /// ignored, and the match is case-sensitive.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd)) return;
            switch (cmd)
            {
                case "Open":
                    ShowPanel = true;
                    break;
                case "Close":
                    ShowPanel = false;
                    break;
            }
        }
    }

}
