/*
 * Registers an SMS and mail messaging function with the shared Project instance for JSON output.
 * After BaseJson takes the function, an FnSmsMail hands over fifteen property values: the
 * receivers, header and footer, the command text, marker and acknowledgement settings, the delay
 * timer and SendNext. Its command, trigger and message links follow, and none of them depends on a
 * flag.
 */
using Newtonsoft.Json;
using System;
using FENTATIA.DataAccess;
using static FENTATIA.DataAccess.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjSmsMail : BaseJson
    {
        public FjSmsMail(IFunction iFun) : base(iFun)
        {
            // The pattern fails for null or any other predefined type, which ends the constructor
            // with nothing registered.
            if (!(iFun.GetAsPredefinedFunction() is FnSmsMail fun)) return;
            // properties
            Project.GetInstance().AddToProperties(this, fun.Printf);
            Project.GetInstance().AddToProperties(this, fun.Status);
            Project.GetInstance().AddToProperties(this, fun.Action);
            Project.GetInstance().AddToProperties(this, fun.Icon);
            Project.GetInstance().AddToProperties(this, fun.MailReceiver);
            Project.GetInstance().AddToProperties(this, fun.SmsReceiver);
            Project.GetInstance().AddToProperties(this, fun.Header);
            Project.GetInstance().AddToProperties(this, fun.Footer);
            Project.GetInstance().AddToProperties(this, fun.GetCmd);
            Project.GetInstance().AddToProperties(this, fun.CmdTxt);
            Project.GetInstance().AddToProperties(this, fun.CmdMarker);
            Project.GetInstance().AddToProperties(this, fun.CmdAckText);
            Project.GetInstance().AddToProperties(this, fun.CmdAckMode);
            Project.GetInstance().AddToProperties(this, fun.TimerDelay);
            Project.GetInstance().AddToProperties(this, fun.SendNext);
            // links
            Project.GetInstance().AddToLinks(this, fun.LocalCmds);
            Project.GetInstance().AddToLinks(this, fun.LocalTriggers);
            Project.GetInstance().AddToLinks(this, fun.LocalMessage);
        }
    }
}
