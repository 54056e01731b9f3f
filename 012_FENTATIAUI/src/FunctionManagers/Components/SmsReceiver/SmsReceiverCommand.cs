/*
 * Command that hands each execution to the SMS receiver selector view model, passing the command
 * parameter on as a string; it always reports itself executable and never raises
 * CanExecuteChanged.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.FunctionManagers.Components.SmsReceiver;

/// <summary>
/// 短信接收者编辑器
/// </summary>
/// <inheritdoc />
public class SmsReceiverCommand : ICommand
{
    private readonly SmsReceiverSelectorViewModel _vm;

    /// <inheritdoc />
    // ReSharper disable once EventNeverSubscribedTo.Global
#pragma warning disable CS0067 
    public event EventHandler? CanExecuteChanged;
#pragma warning restore CS0067
    
    /// <inheritdoc />
    public SmsReceiverCommand(SmsReceiverSelectorViewModel vm) => _vm = vm;

    /// <inheritdoc />
    public bool CanExecute(object? parameter) => true; // 命令是否可用

    /// <inheritdoc />
    public void Execute(object? parameter) => _vm.ReceiverCmdExecute((string)parameter!);
}
