/*
 * Declares the firmware-update activity type, a BaseActivity subclass that only forwards its name
 * to the base constructor.
 */
using NLog;
using FENTATIA.IO.Errors;
using FENTATIA.IO.Extensions;
using FENTATIA.IO.RemoteCommands;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.Localization;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Tasks.FirmwareUpdate
{
    public class Activity : BaseActivity
    {
        public Activity(string name) : base(name)
        {
        }
    }
}
