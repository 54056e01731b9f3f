/*
 * Edits the mail receivers shared in the workspace mail settings and chooses which of them a
 * function notifies. The constructor copies the workspace receivers into rows. Load then applies a
 * function's receiver parameter, setting the enable flag and marking the rows whose Id it lists.
 * The add and delete commands change the rows in between, and Save writes every row back to the
 * workspace settings and the enable flag plus the selected Ids back to the parameter. Toggling
 * Enable tells the owning function manager view model to update its options.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using FENTATIA.ObjectModel.Settings.Data.Objects.Mail;
using FENTATIA.UI.Controls;
using FENTATIA.Model.WorkSpace;

namespace FENTATIA.UI.FunctionManagers.Components.MailReceiver
{
    public class MailReceiverSelectorViewModel : BaseViewModel
    {
        /// <summary>
        /// Owning function manager view model; each real change of Enable calls its UpdateOptions.
        /// </summary>
        private readonly FunctionManagerBaseViewModel _vm;
        private MailReceiverRow _currentMailReceiver;
        private System.Collections.ObjectModel.ObservableCollection<MailReceiverRow> _mailReceiverList;
        private bool _enable;
        private string _enableTxt;
        private MailReceiverCommand _mailReceiverCmd;

        public MailReceiverSelectorViewModel(FunctionManagerBaseViewModel vm)
        {
            _vm = vm;

            MailReceiverCmd = new MailReceiverCommand(this);
            MailReceiverList = new System.Collections.ObjectModel.ObservableCollection<MailReceiverRow>();

            // In the designer the list stays empty and no workspace settings are read.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return;

            var fnMail = WorkSpace.GetMailSettings();
            // Without mail settings the list stays empty, so Load can select nothing.
            if (fnMail == null)
                return;

            MailReceiverList.Clear();
            foreach (var receverMail in fnMail.Object.Receivers)
                MailReceiverList.Add(new MailReceiverRow(receverMail));
        }
        
        public MailReceiverRow CurrentMailReceiver
        {
            get => _currentMailReceiver;
            set
            {
                if (Equals(_currentMailReceiver, value)) return;
                _currentMailReceiver = value;
                OnPropertyChanged();
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<MailReceiverRow> MailReceiverList
        {
            get => _mailReceiverList;
            set
            {
                if (Equals(_mailReceiverList, value)) return;
                _mailReceiverList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Must run after the constructor has filled the rows. Ids with no matching row are
        /// skipped, and this method only sets Selected to true, never back to false.
        /// </summary>
        public void Load(ObjectModel.OptionModels.Functions.FnSmsMail.ReceiverParameter p)
        {
            if (p == null)
                return;

            EnableTxt = p.LocalizationKey.Localize();
            // Goes through the Enable setter, so a change here also updates ListVisibility and
            // calls UpdateOptions on the owner.
            Enable = p.ReceiverEnable.Value;

            foreach (var id in p.Receivers.Items)
            {
                var recevier = MailReceiverList.FirstOrDefault(o => o.Id == id);
                if (recevier != null)
                    recevier.Selected = true;
            }
        }

        /// <summary>
        /// Every row, selected or not and including blank rows from AddReceiver, replaces the
        /// workspace receivers. Without mail settings that step is skipped, but the parameter is
        /// still written.
        /// </summary>
        public void Save(ObjectModel.OptionModels.Functions.FnSmsMail.ReceiverParameter p)
        {
            if (p == null)
                return;

            var mail = WorkSpace.GetMailSettings();
            mail?.Object.Receivers.Clear();
            foreach (var o in MailReceiverList)
            {
                var e = new MailReceiverElement();
                e.Id = o.Id;
                e.Name = o.Name;
                e.Mail = o.Mail;
                mail?.Object.Receivers.Add(e);
            }

            p.ReceiverEnable.Value = Enable;
            p.Receivers.Items.Clear();
            // Rows 1, 2 and 5 with 2 and 5 selected, for example, store the Ids 2 and 5.
            p.Receivers.Items = MailReceiverList.Where(o => o.Selected).Select(o => o.Id).ToList();
        }

        /// <summary>
        /// Only a real change updates ListVisibility and notifies the owner; the receiver list is
        /// shown only while enabled.
        /// </summary>
        public bool Enable
        {
            get => _enable;
            set
            {
                if (_enable != value)
                {
                    _enable = value;
                    OnPropertyChanged();
                    ListVisibility = Enable ? Visibility.Visible : Visibility.Collapsed;
                    _vm.UpdateOptions();
                }
            }
        }

        private Visibility _listVisibility = Visibility.Collapsed;

        public Visibility ListVisibility
        {
            get => _listVisibility;
            set
            {
                if (_listVisibility == value) return;
                _listVisibility = value;
                OnPropertyChanged();
            }
        }

        public string EnableTxt
        {
            get => _enableTxt;
            set
            {
                if (string.Equals(_enableTxt, value)) return;
                _enableTxt = value;
                OnPropertyChanged();
            }
        }

        public MailReceiverCommand MailReceiverCmd
        {
            get => _mailReceiverCmd;
            set
            {
                if (Equals(_mailReceiverCmd, value)) return;
                _mailReceiverCmd = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Empty strings and unknown commands are ignored.
        /// </summary>
        public void ReceiverCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;

            switch (cmd)
            {
                case "AddReceiver":
                    {
                        // The new Id is one above the current largest, or 1 for an empty list: Ids
                        // 1 and 4 give 5, so a deleted lower Id is not reused.
                        int next = 0;
                        if (MailReceiverList.Any())
                            next = MailReceiverList.Max(o => o.Id);
                        MailReceiverList.Add(new MailReceiverRow(next + 1));
                        break;
                    }
                case "DeleteReceiver":
                    {
                        // With no current row nothing is removed, but the last row still becomes
                        // current. After a removal the last remaining row becomes current, or null
                        // once the list is empty.
                        if (CurrentMailReceiver != null)
                            MailReceiverList.Remove(CurrentMailReceiver);
                        CurrentMailReceiver = MailReceiverList.LastOrDefault();
                        break;
                    }
            }
        }

        /// <summary>
        /// Workspace singleton holding the mail settings that the constructor reads and Save
        /// rewrites.
        /// </summary>
        private static FENTATIA.Model.WorkSpace.WorkSpace WorkSpace => FENTATIA.Model.WorkSpace.WorkSpace.Instance;
    }
}
