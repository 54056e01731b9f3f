/*
 * Edits the SMS receivers shared in the workspace modem settings and chooses which of them a
 * function notifies. The constructor copies the modem receivers into rows. Load applies a
 * function's receiver parameter, setting the enable flag and marking the rows whose Id it lists.
 * The add and delete commands change the rows, and Save writes every row, with name, phone and
 * password, back to the modem settings and the enable flag plus the selected Ids back to the
 * parameter. Toggling Enable calls the owning function manager view model's UpdateOptions.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using FENTATIA.ObjectModel.Settings.Data.Objects.Sms;
using FENTATIA.UI.Controls;
using FENTATIA.Model.WorkSpace;

namespace FENTATIA.UI.FunctionManagers.Components.SmsReceiver
{
    public class SmsReceiverSelectorViewModel : BaseViewModel
    {
        /// <summary>
        /// Owning function manager view model; each real change of Enable calls its UpdateOptions.
        /// </summary>
        private readonly FunctionManagerBaseViewModel _vm;
        private SmsReceiverRow _currentSmsReceiver;
        private System.Collections.ObjectModel.ObservableCollection<SmsReceiverRow> _smsReceiverList;
        private bool _enable;
        private string _enableTxt;
        private SmsReceiverCommand _smsReceiverCmd;

        public SmsReceiverSelectorViewModel(FunctionManagerBaseViewModel vm)
        {
            _vm = vm;

            SmsReceiverCmd = new SmsReceiverCommand(this);
            SmsReceiverList = new System.Collections.ObjectModel.ObservableCollection<SmsReceiverRow>();

            // In the designer the list stays empty and no modem settings are read.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return;

            var fnModem = WorkSpace.GetModemSettings();
            // Without modem settings the list stays empty, so Load can select nothing.
            if (fnModem == null)
                return;

            SmsReceiverList.Clear();
            foreach (var recevierModem in fnModem.Object.Receivers)
                SmsReceiverList.Add(new SmsReceiverRow(recevierModem));
        }

        public SmsReceiverRow CurrentSmsReceiver
        {
            get => _currentSmsReceiver;
            set
            {
                if (Equals(_currentSmsReceiver, value)) return;
                _currentSmsReceiver = value;
                OnPropertyChanged();
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<SmsReceiverRow> SmsReceiverList
        {
            get => _smsReceiverList;
            set
            {
                if (Equals(_smsReceiverList, value)) return;
                _smsReceiverList = value;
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
                var recevier = SmsReceiverList.FirstOrDefault(o => o.Id == id);
                if (recevier != null)
                {
                    recevier.Selected = true;
                    recevier.Password = recevier.Password;
                }
            }
        }

        /// <summary>
        /// Every row, selected or not and including blank rows from AddReceiver, replaces the modem
        /// receivers. Without modem settings that step is skipped, but the parameter is still
        /// written.
        /// </summary>
        public void Save(ObjectModel.OptionModels.Functions.FnSmsMail.ReceiverParameter p)
        {
            if (p == null)
                return;

            var modem = WorkSpace.GetModemSettings();
            modem?.Object.Receivers.Clear();
            foreach (var o in SmsReceiverList)
            {
                var e = new SmsElement();
                e.Id = o.Id;
                e.Name = o.Name;
                e.Phone = o.Phone;
                e.Password = o.Password;
                modem?.Object.Receivers.Add(e);
            }

            p.ReceiverEnable.Value = Enable;
            p.Receivers.Items.Clear();
            // Rows 1, 2 and 5 with only 1 selected, for example, store the single Id 1.
            p.Receivers.Items = SmsReceiverList.Where(o => o.Selected).Select(o => o.Id).ToList();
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

        public SmsReceiverCommand SmsReceiverCmd
        {
            get => _smsReceiverCmd;
            set
            {
                if (Equals(_smsReceiverCmd, value)) return;
                _smsReceiverCmd = value;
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
                        // 2 and 7 give 8, so a deleted lower Id is not reused.
                        int next = 0;
                        if (SmsReceiverList.Any())
                            next = SmsReceiverList.Max(o => o.Id);
                        SmsReceiverList.Add(new SmsReceiverRow(next + 1));
                        break;
                    }
                case "DeleteReceiver":
                    {
                        // With no current row nothing is removed, but the last row still becomes
                        // current. After a removal the last remaining row becomes current, or null
                        // once the list is empty.
                        if (CurrentSmsReceiver != null)
                            SmsReceiverList.Remove(CurrentSmsReceiver);
                        CurrentSmsReceiver = SmsReceiverList.LastOrDefault();
                        break;
                    }
            }
        }

        /// <summary>
        /// Workspace singleton holding the modem settings that the constructor reads and Save
        /// rewrites.
        /// </summary>
        private static FENTATIA.Model.WorkSpace.WorkSpace WorkSpace => FENTATIA.Model.WorkSpace.WorkSpace.Instance;
    }
}
