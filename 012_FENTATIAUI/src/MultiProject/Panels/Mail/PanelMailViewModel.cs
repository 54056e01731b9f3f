/*
 * Holds an editable copy of the mail settings and the receiver list, and moves them to and from a
 * DataMail record through the base-class hooks OnReload, OnSave, OnChangeCheck and OnCopyFrom.
 * Scalar fields are plain notifying properties, and EnableMail also drives MailVisibility so the
 * settings area shows only while mail is on. Receivers live in an ObservableCollection of
 * ReceiverAddRow rows that ReceiverCommand edits through ReceiverCmdExecute. The collection
 * instance stays in place and is only cleared and refilled, so a list bound to it keeps working.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using FENTATIA.ObjectModel.Settings.Data;
using FENTATIA.ObjectModel.Settings.Data.Objects.Mail;
using static FENTATIA.ObjectModel.Settings.DataEnum;

namespace FENTATIA.UI.MultiProject.Panels.Mail;

public class PanelMailViewModel : PanelBaseViewModel
{
    private bool _mailIsCollapsed;
    private bool _enableMail;
    /// <summary>
    /// Derived from EnableMail and kept in step by its setter rather than stored in the record.
    /// </summary>
    private Visibility _mailVisibility;
    private string _subject;
    private string _sender;
    private string _senderMail;
    private string _serverSMTP;
    private string _username;
    private string _password;
    private int _serverPort;
    private int _timeout;
    private bool _enableCert;
    private int _mailRetry;
    private int _mailQueueTime;
    private int _mailMaxQueue;
    /// <summary>
    /// The row picked in the receiver list; DeleteReceiver removes this row.
    /// </summary>
    private ReceiverAddRow _currentReceiver;
    private ObservableCollection<ReceiverAddRow> _receiverList;
    private ReceiverCommand _receiverCmd;

    /// <summary>
    /// ReceiverList has to exist before any reload, because OnReload clears it without a null
    /// check. MailVisibility starts Collapsed to match EnableMail's default of false.
    /// </summary>
    public PanelMailViewModel(DataType pType, int pNum, MultiProjectViewModel vm) : base(pType, pNum, vm)
    {
        _vm = vm;
        ReceiverCmd = new ReceiverCommand(this);
        ReceiverList = new ObservableCollection<ReceiverAddRow>();
        MailVisibility = Visibility.Collapsed;
        MailIsCollapsed = true;
    }

    public bool MailIsCollapsed
    {
        get => _mailIsCollapsed;
        set
        {
            if (_mailIsCollapsed == value) return;
            _mailIsCollapsed = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// A record of another type is ignored. Receivers are cleared and then rebuilt from the record,
    /// so rows from an earlier load cannot linger, and rows built from the record start unselected.
    /// </summary>
    protected override void OnReload(BaseData baseData)
    {
        if (baseData is not DataMail data) return;
        EnableMail = data.EnableMail;
        Subject = data.Subject;
        Sender = data.Sender;
        SenderMail = data.SenderMail;
        ServerSMTP = data.ServerSMTP;
        Username = data.Username;
        Password = data.Password;
        ServerPort = data.ServerPort;
        Timeout = data.Timeout;
        EnableCert = data.EnableCert;
        MailRetry = data.MailRetry;
        MailQueueTime = data.MailQueueTime;
        MailMaxQueue = data.MailMaxQueue;
        ReceiverList.Clear();
        foreach (MailReceiverElement receiver in data.Object.Receivers)
        {
            ReceiverList.Add(new ReceiverAddRow(receiver));
        }
    }

    /// <summary>
    /// Each receiver is copied into a new row instead of sharing the source's row objects, so later
    /// edits in one panel leave the other alone. Ids, names and mail addresses carry over, but
    /// Selected does not and resets to false.
    /// </summary>
    protected override void OnCopyFrom(PanelBaseViewModel source)
    {
        if (source is not PanelMailViewModel s) return;
        EnableMail = s.EnableMail;
        Subject = s.Subject;
        Sender = s.Sender;
        SenderMail = s.SenderMail;
        ServerSMTP = s.ServerSMTP;
        Username = s.Username;
        Password = s.Password;
        ServerPort = s.ServerPort;
        Timeout = s.Timeout;
        EnableCert = s.EnableCert;
        MailRetry = s.MailRetry;
        MailQueueTime = s.MailQueueTime;
        MailMaxQueue = s.MailMaxQueue;
        
        ReceiverList.Clear();
        foreach (ReceiverAddRow receiver in s.ReceiverList)
        {
            ReceiverAddRow row = new ReceiverAddRow(receiver.Id);
            row.Name = receiver.Name;
            row.Mail = receiver.Mail;
            ReceiverList.Add(row);
        }
    }

    /// <summary>
    /// Scalar fields are compared first, then the receiver counts. Only when all of those match are
    /// receivers paired by Id. For example, rows with ids 1 and 2 against stored ids 1 and 3 have
    /// the same count, but id 3 has no row, so the result is true. Row order is ignored, and with
    /// duplicate ids only the first matching row is checked.
    /// </summary>
    protected override bool OnChangeCheck(BaseData baseData)
    {
        if (baseData is not DataMail data) return false;
        bool isChange = false;
        isChange |= (EnableMail != data.EnableMail);
        isChange |= (Subject != data.Subject);
        isChange |= (Sender != data.Sender);
        isChange |= (SenderMail != data.SenderMail);
        isChange |= (ServerSMTP != data.ServerSMTP);
        isChange |= (Username != data.Username);
        isChange |= (Password != data.Password);
        isChange |= (ServerPort != data.ServerPort);
        isChange |= (Timeout != data.Timeout);
        isChange |= (EnableCert != data.EnableCert);
        isChange |= (MailRetry != data.MailRetry);
        isChange |= (MailQueueTime != data.MailQueueTime);
        isChange |= (MailMaxQueue != data.MailMaxQueue);
        isChange |= (ReceiverList.Count != data.Object.Receivers.Count);
        // When a difference is already known, the per-receiver lookup is skipped.
        if (!isChange)
        {
            foreach (MailReceiverElement r in data.Object.Receivers)
            {
                ReceiverAddRow receiverRow = ReceiverList.FirstOrDefault(o => o.Id == r.Id);
                if (receiverRow == null)
                {
                    isChange = true;
                    break;
                }
                else if (receiverRow.Name != r.Name)
                {
                    isChange = true;
                    break;
                }
                else if (receiverRow.Mail != r.Mail)
                {
                    isChange = true;
                    break;
                }
            }
        }
        return isChange;
    }

    /// <summary>
    /// The stored receiver list is replaced as a whole with new elements built from the current
    /// rows, in list order; Selected is not saved.
    /// </summary>
    protected override void OnSave(BaseData baseData)
    {
        if (baseData is not DataMail data) return;
        data.EnableMail = EnableMail;
        data.Subject = Subject;
        data.Sender = Sender;
        data.SenderMail = SenderMail;
        data.ServerSMTP = ServerSMTP;
        data.Username = Username;
        data.Password = Password;
        data.ServerPort = ServerPort;
        data.Timeout = Timeout;
        data.EnableCert = EnableCert;
        data.MailRetry = MailRetry;
        data.MailQueueTime = MailQueueTime;
        data.MailMaxQueue = MailMaxQueue;
        
        data.Object.Receivers.Clear();
        foreach (ReceiverAddRow receiver in ReceiverList)
        {
            MailReceiverElement row = new MailReceiverElement();
            row.Id = receiver.Id;
            row.Name = receiver.Name;
            row.Mail = receiver.Mail;
            data.Object.Receivers.Add(row);
        }
    }
    
    /// <summary>
    /// The visibility is recomputed even when the value does not change, so assigning the same
    /// value still brings MailVisibility back into line with the flag.
    /// </summary>
    public bool EnableMail
    {
        get => _enableMail;
        set
        {
            if (_enableMail != value)
            {
                _enableMail = value;
                OnPropertyChanged();
            }
            MailVisibility = EnableMail ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    public System.Windows.Visibility MailVisibility
    {
        get => _mailVisibility;
        set
        {
            if (_mailVisibility == value) return;
            _mailVisibility = value;
            OnPropertyChanged();
        }
    }

    public string Subject
    {
        get => _subject;
        set
        {
            if (String.Equals(_subject, value, StringComparison.Ordinal)) return;
            _subject = value;
            OnPropertyChanged();
        }
    }

    public string Sender
    {
        get => _sender;
        set
        {
            if (string.Equals(_sender, value, StringComparison.Ordinal)) return;
            _sender = value;
            OnPropertyChanged();
        }
    }

    public string SenderMail
    {
        get => _senderMail;
        set
        {
            if (string.Equals(_senderMail, value, StringComparison.Ordinal)) return;
            _senderMail = value;
            OnPropertyChanged();
        }
    }

    public string ServerSMTP
    {
        get => _serverSMTP;
        set
        {
            if (String.Equals(_serverSMTP, value, StringComparison.Ordinal)) return;
            _serverSMTP = value;
            OnPropertyChanged();
        }
    }

    public string Username
    {
        get => _username;
        set
        {
            if (String.Equals(_username, value, StringComparison.Ordinal)) return;
            _username = value;
            OnPropertyChanged();
        }
    }

    public string Password
    {
        get => _password;
        set
        {
            if (String.Equals(_password, value, StringComparison.Ordinal)) return;
            _password = value;
            OnPropertyChanged();
        }
    }

    public int ServerPort
    {
        get => _serverPort;
        set
        {
            if (_serverPort == value) return;
            _serverPort = value;
            OnPropertyChanged();
        }
    }

    public int Timeout
    {
        get => _timeout;
        set
        {
            if (_timeout == value) return;
            _timeout = value;
            OnPropertyChanged();
        }
    }

    public bool EnableCert
    {
        get => _enableCert;
        set
        {
            if (_enableCert == value) return;
            _enableCert = value;
            OnPropertyChanged();
        }
    }

    public int MailRetry
    {
        get => _mailRetry;
        set
        {
            if (_mailRetry == value) return;
            _mailRetry = value;
            OnPropertyChanged();
        }
    }

    public int MailQueueTime
    {
        get => _mailQueueTime;
        set
        {
            if (_mailQueueTime == value) return;
            _mailQueueTime = value;
            OnPropertyChanged();
        }
    }

    public int MailMaxQueue
    {
        get => _mailMaxQueue;
        set
        {
            if (_mailMaxQueue == value) return;
            _mailMaxQueue = value;
            OnPropertyChanged();
        }
    }

    public ReceiverAddRow CurrentReceiver
    {
        get => _currentReceiver;
        set
        {
            if (Equals(_currentReceiver, value)) return;
            _currentReceiver = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Equals here compares collection references, so refilling the existing instance raises no
    /// notification, while assigning a new instance does.
    /// </summary>
    public ObservableCollection<ReceiverAddRow> ReceiverList
    {
        get => _receiverList;
        set
        {
            if (Equals(_receiverList, value)) return;
            _receiverList = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Bound in the view so that the Add and Delete actions reach ReceiverCmdExecute.
    /// </summary>
    public ReceiverCommand ReceiverCmd
    {
        get => _receiverCmd;
        set
        {
            if (Equals(_receiverCmd, value)) return;
            _receiverCmd = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// A null or empty command, or any text other than the two known names, does nothing.
    /// AddReceiver appends an empty row with an id one above the current maximum, for example ids 1
    /// and 4 give 5 and an empty list gives 1, so ids below the maximum freed by a delete are not
    /// handed out again. DeleteReceiver removes the selected row if there is one, then selects the
    /// last remaining row, or null once the list is empty.
    /// </summary>
    public void ReceiverCmdExecute(string cmd)
    {
        if (String.IsNullOrEmpty(cmd)) return;
        if (cmd == "AddReceiver")
        {
            int maxId = 0;
            if (ReceiverList.Any())
            {
                maxId = ReceiverList.Max(o => o.Id);
            }
            ReceiverList.Add(new ReceiverAddRow(maxId + 1));
        }
        else if (cmd == "DeleteReceiver")
        {
            if (CurrentReceiver != null) ReceiverList.Remove(CurrentReceiver);
            CurrentReceiver = ReceiverList.LastOrDefault();
        }
    }
}
