using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace FENTATIA.UI.Core.Wizards
{
    /// <summary>
    /// One step's entry in the Wizard3 step menu. While the item is enabled its name is a link
    /// that switches the wizard to the step; while disabled it is plain text.
    /// </summary>
    public class WizardStepPageMenuItem : UserControl, INotifyPropertyChanged
    {
        public static readonly RoutedEvent StepMenuItemClickedEvent = EventManager.RegisterRoutedEvent(
            "StepMenuItemClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(WizardStepPageMenuItem));

        private bool _isItemEnabled;
        private StepStates _state;

        public WizardStepPageMenuItem()
        {
            lnkLabel = new Label { Foreground = Brushes.Blue, Cursor = Cursors.Hand };
            lnkLabel.MouseLeftButtonUp += (sender, e) => RaiseEvent(new RoutedEventArgs(StepMenuItemClickedEvent, this));
            txtLabel = new Label();
            var panel = new StackPanel();
            panel.Children.Add(lnkLabel);
            panel.Children.Add(txtLabel);
            Content = panel;
            IsItemEnabled = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event RoutedEventHandler StepMenuItemClicked
        {
            add { AddHandler(StepMenuItemClickedEvent, value); }
            remove { RemoveHandler(StepMenuItemClickedEvent, value); }
        }

        public WizardStepPage StepPage { get; set; }

        /// <summary>
        /// The step's name as a link, shown while the item is enabled.
        /// </summary>
        public Label lnkLabel { get; private set; }

        /// <summary>
        /// The step's name as plain text, shown while the item is disabled.
        /// </summary>
        public Label txtLabel { get; private set; }

        public bool IsItemEnabled
        {
            get { return _isItemEnabled; }
            set
            {
                _isItemEnabled = value;
                lnkLabel.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                txtLabel.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
                OnPropertyChanged("IsItemEnabled");
            }
        }

        public StepStates State
        {
            get { return _state; }
            set
            {
                _state = value;
                OnPropertyChanged("State");
            }
        }

        /// <summary>
        /// Moves the item right, under its parent step.
        /// </summary>
        public void Indent()
        {
            Margin = new Thickness(15, 0, 0, 0);
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
