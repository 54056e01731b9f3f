/*
 * Code-behind for the controller panel view. Each mouse handler flips IsCollapsed on one section's
 * view model, taken from the CtrlViewModel in DataContext, so a click expands a collapsed section
 * or collapses an open one. The handlers do nothing else; showing or hiding the section follows
 * from the view model's change notification. No state is kept in the control, so each click reads
 * the current flag afresh.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace FENTATIA.UI.MainPanel.PanelCtrl
{
  public partial class PanelCtrlUc : UserControl
  {
    #region ctor
    public PanelCtrlUc()
    {
      InitializeComponent();
    }
    #endregion
    #region private properties
    /// <summary>
    /// The "as" cast yields null when DataContext is not a CtrlViewModel, and any handler then
    /// throws NullReferenceException.
    /// </summary>
    private CtrlViewModel Vm => DataContext as CtrlViewModel;
    #endregion
    #region event handlers
    private void OnClickClock(object sender, MouseButtonEventArgs e)
    {
      // Example: IsCollapsed true becomes false on a click and true again on the next.
      Vm.Clock.IsCollapsed = !Vm.Clock.IsCollapsed;
    }

    private void OnClickIp(object sender, MouseButtonEventArgs e)
    {
      Vm.Ip.IsCollapsed = !Vm.Ip.IsCollapsed;
    }

    private void OnClickDynDns(object sender, MouseButtonEventArgs e)
    {
      Vm.DynDns.IsCollapsed = !Vm.DynDns.IsCollapsed;
    }

    private void OnClickHttp(object sender, MouseButtonEventArgs e)
    {
      Vm.Http.IsCollapsed = !Vm.Http.IsCollapsed;
    }

    private void OnClickAcl(object sender, MouseButtonEventArgs e)
    {
      Vm.Acl.IsCollapsed = !Vm.Acl.IsCollapsed;
    }

    private void OnClickPsw(object sender, MouseButtonEventArgs e)
    {
      Vm.Psw.IsCollapsed = !Vm.Psw.IsCollapsed;
    }

    private void OnClickAbout(object sender, MouseButtonEventArgs e)
    {
      Vm.About.IsCollapsed = !Vm.About.IsCollapsed;
    }

    /// <summary>
    /// Each remaining handler repeats the same toggle for its own section property of the view
    /// model.
    /// </summary>
    private void OnClickCommands(object sender, MouseButtonEventArgs e)
    {
      Vm.Commands.IsCollapsed = !Vm.Commands.IsCollapsed;
    }

    private void OnClickMaster(object sender, MouseButtonEventArgs e)
    {
      Vm.Master.IsCollapsed = !Vm.Master.IsCollapsed;
    }

    private void OnClickResources(object sender, MouseButtonEventArgs e)
    {
      Vm.Resources.IsCollapsed = !Vm.Resources.IsCollapsed;
    }

    private void OnClickServices(object sender, MouseButtonEventArgs e)
    {
      Vm.Services.IsCollapsed = !Vm.Services.IsCollapsed;
    }

    private void OnClickTestMail(object sender, MouseButtonEventArgs e)
    {
      Vm.TestMail.IsCollapsed = !Vm.TestMail.IsCollapsed;
    }

    private void OnClickTestModem(object sender, MouseButtonEventArgs e)
    {
      Vm.TestModem.IsCollapsed = !Vm.TestModem.IsCollapsed;
    }

    private void OnClickTestSms(object sender, MouseButtonEventArgs e)
    {
      Vm.TestSms.IsCollapsed = !Vm.TestSms.IsCollapsed;
    }

    private void OnClickRemoteServer(object sender, MouseButtonEventArgs e)
    {
      Vm.RemoteServer.IsCollapsed = !Vm.RemoteServer.IsCollapsed;
    }

    private void OnClickBackup(object sender, MouseButtonEventArgs e)
    {
      Vm.Backup.IsCollapsed = !Vm.Backup.IsCollapsed;
    }

    private void OnClickDatabase(object sender, MouseButtonEventArgs e)
    {
      // Same toggle for the database section; like the others it reads Vm twice, and each read
      // re-evaluates DataContext.
      Vm.Database.IsCollapsed = !Vm.Database.IsCollapsed;
    } 
    #endregion
  }
}
