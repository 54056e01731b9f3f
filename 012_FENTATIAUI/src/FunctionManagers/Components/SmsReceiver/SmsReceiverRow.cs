using FENTATIA.ObjectModel.Settings.Data.Objects.Sms;

namespace FENTATIA.UI.FunctionManagers.Components.SmsReceiver;

/// <summary>
/// 短信接收者行
/// </summary>
public class SmsReceiverRow
{
    /// <summary>
    /// A row built from a stored element always starts unselected.
    /// </summary>
    public SmsReceiverRow(SmsElement e)
    {
        Id = e.Id;
        Name = e.Name;
        Phone = e.Phone;
        Password = e.Password;
        Selected = false;
    }

    /// <summary>
    /// A blank row that has only an ID; the text fields are empty strings, not null.
    /// </summary>
    public SmsReceiverRow(int id)
    {
        Id = id;
        Name = "";
        Phone = "";
        Password = "";
        Selected = false;
    }

    /// <summary>
    /// ID
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// 电话
    /// </summary>
    public string Phone { get; set; }

    /// <summary>
    /// 密码
    /// </summary>
    public string Password { get; set; }

    /// <summary>
    /// 是否选中
    /// </summary>
    public bool Selected { get; set; }
}
