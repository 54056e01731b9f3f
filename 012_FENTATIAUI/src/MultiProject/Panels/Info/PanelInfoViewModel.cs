/*
 * Holds an editable copy of the project info text fields and moves it to and from a DataInfo
 * record through four base-class hooks. OnReload fills the properties from the record, OnSave
 * writes them back, OnChangeCheck compares them with the record, and OnCopyFrom takes them from
 * another panel of the same type. Each property raises a change notification only when its value
 * really differs, so bindings refresh once per edit. ProjectInfoIsCollapsed is display state only
 * and never reaches the record.
 */
using System;
using FENTATIA.ObjectModel.Settings.Data;
using static FENTATIA.ObjectModel.Settings.DataEnum;

namespace FENTATIA.UI.MultiProject.Panels.Info;

public class PanelInfoViewModel : PanelBaseViewModel
{
    /// <summary>
    /// Expanded or collapsed state of the section; it is not part of the loaded, saved or compared
    /// data.
    /// </summary>
    private bool _projectInfoIsCollapsed;
    private string _description;
    private string _customer;
    private string _address;
    private string _postal;
    private string _city;
    private string _country;
    private string _phone;
    private string _email;
    private string _webPage;
    private string _contact;
    private string _orderInfo;
    private string _notes;

    /// <summary>
    /// The panel starts collapsed; every text field stays null until OnReload or OnCopyFrom fills
    /// it.
    /// </summary>
    public PanelInfoViewModel(DataType pType, int pNum, MultiProjectViewModel vm) : base(pType, pNum, vm)
    {
        _vm = vm;
        ProjectInfoIsCollapsed = true;
    }
    
    public bool ProjectInfoIsCollapsed
    {
        get => _projectInfoIsCollapsed;
        set
        {
            if (_projectInfoIsCollapsed == value) return;
            _projectInfoIsCollapsed = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Any record that is not a DataInfo is ignored and leaves the fields as they were; the
    /// record's Title is shown as Description.
    /// </summary>
    protected override void OnReload(BaseData baseData)
    {
        if (baseData is not DataInfo data) return;
        Description = data.Title;
        Customer = data.Customer;
        Address = data.Address;
        Postal = data.Postal;
        City = data.City;
        Country = data.Country;
        Phone = data.Phone;
        Email = data.Email;
        WebPage = data.WebPage;
        Contact = data.Contact;
        OrderInfo = data.OrderInfo;
        Notes = data.Notes;
    }

    /// <summary>
    /// Copies only the data fields, so the target keeps its own collapsed state; a source of
    /// another panel type changes nothing.
    /// </summary>
    protected override void OnCopyFrom(PanelBaseViewModel source)
    {
        if (source is not PanelInfoViewModel s) return;
        Description = s.Description;
        Customer = s.Customer;
        Address = s.Address;
        Postal = s.Postal;
        City = s.City;
        Country = s.Country;
        Phone = s.Phone;
        Email = s.Email;
        WebPage = s.WebPage;
        Contact = s.Contact;
        OrderInfo = s.OrderInfo;
        Notes = s.Notes;
    }

    /// <summary>
    /// Each field is compared with the string != operator, which is an ordinal value compare in
    /// which null and the empty string differ. For example, Customer "acme" against a stored "ACME"
    /// counts as a change. The |= steps run through every field rather than stopping at the first
    /// difference, and a record of the wrong type reports no change.
    /// </summary>
    protected override bool OnChangeCheck(BaseData baseData)
    {
        bool isChange = false;
        if (baseData is not DataInfo data) return false;
        isChange |= (Description != data.Title);
        isChange |= (Customer != data.Customer);
        isChange |= (Address != data.Address);
        isChange |= (Postal != data.Postal);
        isChange |= (City != data.City);
        isChange |= (Country != data.Country);
        isChange |= (Phone != data.Phone);
        isChange |= (Email != data.Email);
        isChange |= (WebPage != data.WebPage);
        isChange |= (Contact != data.Contact);
        isChange |= (OrderInfo != data.OrderInfo);
        isChange |= (Notes != data.Notes);
        return isChange;
    }

    /// <summary>
    /// Writes every field, whether it changed or not, into the given DataInfo, with Description
    /// going back into Title.
    /// </summary>
    protected override void OnSave(BaseData baseData)
    {
        if (baseData is not DataInfo data) return;
        data.Title = Description;
        data.Customer = Customer;
        data.Address = Address;
        data.Postal = Postal;
        data.City = City;
        data.Country = Country;
        data.Phone = Phone;
        data.Email = Email;
        data.WebPage = WebPage;
        data.Contact = Contact;
        data.OrderInfo = OrderInfo;
        data.Notes = Notes;
    }
    
    /// <summary>
    /// Same setter pattern as the other text fields: an ordinal, case-sensitive compare, so only a
    /// real difference raises a notification and a change of letter case still counts.
    /// </summary>
    public string Description
    {
        get => _description;
        set
        {
            if (String.Equals(_description, value, StringComparison.Ordinal)) return;
            _description = value;
            OnPropertyChanged();
        }
    }

    public string Customer
    {
        get => _customer;
        set
        {
            if (String.Equals(_customer, value, StringComparison.Ordinal)) return;
            _customer = value;
            OnPropertyChanged();
        }
    }

    public string Address
    {
        get => _address;
        set
        {
            if (String.Equals(_address, value, StringComparison.Ordinal)) return;
            _address = value;
            OnPropertyChanged();
        }
    }

    public string Postal
    {
        get => _postal;
        set
        {
            if (String.Equals(_postal, value, StringComparison.Ordinal)) return;
            _postal = value;
            OnPropertyChanged();
        }
    }

    public string City
    {
        get => _city;
        set
        {
            if (String.Equals(_city, value, StringComparison.Ordinal)) return;
            _city = value;
            OnPropertyChanged();
        }
    }

    public string Country
    {
        get => _country;
        set
        {
            if (String.Equals(_country, value, StringComparison.Ordinal)) return;
            _country = value;
            OnPropertyChanged();
        }
    }

    public string Phone
    {
        get => _phone;
        set
        {
            if (String.Equals(_phone, value, StringComparison.Ordinal)) return;
            _phone = value;
            OnPropertyChanged();
        }
    }

    public string Email
    {
        get => _email;
        set
        {
            if (String.Equals(_email, value, StringComparison.Ordinal)) return;
            _email = value;
            OnPropertyChanged();
        }
    }

    public string WebPage
    {
        get => _webPage;
        set
        {
            if (String.Equals(_webPage, value, StringComparison.Ordinal)) return;
            _webPage = value;
            OnPropertyChanged();
        }
    }

    public string Contact
    {
        get => _contact;
        set
        {
            if (String.Equals(_contact, value, StringComparison.Ordinal)) return;
            _contact = value;
            OnPropertyChanged();
        }
    }

    public string OrderInfo
    {
        get => _orderInfo;
        set
        {
            if (String.Equals(_orderInfo, value, StringComparison.Ordinal)) return;
            _orderInfo = value;
            OnPropertyChanged();
        }
    }

    public string Notes
    {
        get => _notes;
        set
        {
            if (String.Equals(_notes, value, StringComparison.Ordinal)) return;
            _notes = value;
            OnPropertyChanged();
        }
    }
}
