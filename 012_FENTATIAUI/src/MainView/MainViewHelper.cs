/*
 * Drives two DevExpress splash screens from static state: a startup splash whose progress advances
 * by one on each status update, and a wait indicator created on first use and then shown or closed
 * on demand. Updates made before SetSplashScreenManager is called are still logged and counted, so
 * the splash starts from the accumulated count.
 */
using FENTATIA.Extensions;

namespace FENTATIA.UI.MainView
{
    public static class MainViewHelper
    {
        private static DevExpress.Xpf.Core.SplashScreenManager? _ssm; // for start up
        private static int _progress;
      
        public static void SetSplashScreenManager(DevExpress.Xpf.Core.SplashScreenManager ssm)
        {
            _ssm = ssm;
        }

        public static void UpdateSplashScreenManager(string status)
        {
            // Every status is logged, even when no startup splash manager has been set.
            Logger.AddInfo(status, ["Starting"]);        
            // Progress is a running call count, not a percentage; for example, the third update
            // shows 3.
            _progress += 1;
            if (_ssm != null)
            {
                _ssm.ViewModel.Progress = _progress;
                _ssm.ViewModel.Status = status;
            }
        }

        private static DevExpress.Xpf.Core.SplashScreenManager? _ssi;
        public static void SetWaiting(bool onoff, string txt = "")
        {

            // This code creates and displays a wait indicator.
            if (_ssi == null)
            {
                // Created once and reused by every later show or close.
                _ssi = DevExpress.Xpf.Core.SplashScreenManager.CreateWaitIndicator(new DevExpress.Mvvm.DXSplashScreenViewModel(), true);
            }


            if (onoff)
            {
                _ssi.ViewModel.Status = txt;
                _ssi.Show(null, System.Windows.WindowStartupLocation.CenterOwner, true, DevExpress.Xpf.Core.InputBlockMode.None);
            }
            else
            {
                _ssi.ViewModel.Status = string.Empty;
                _ssi.Close();
            }
        }


        static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
