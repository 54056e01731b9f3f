/*
 * Code-behind for the SMS receiver selector control; its constructor only loads the XAML layout
 * and holds no further logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.Components.SmsReceiver;

/// <summary>
/// 短信接收者选择器用户控件
/// </summary>
public partial class SmsReceiverSelectorUc
{
    /// <summary>
    /// 短信接收者选择器用户控件
    /// </summary>
    public SmsReceiverSelectorUc()
    {
        InitializeComponent();
    }
}
