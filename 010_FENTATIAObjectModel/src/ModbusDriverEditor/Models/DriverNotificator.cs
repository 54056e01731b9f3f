/*
 * Collects build, save and import notifications in a first-in first-out queue and tracks a
 * progress state, both held by one shared instance created on first use. Producers call
 * AddNotification and the progress setters. Consumers drain messages with GetNotification or read
 * a snapshot with GetNotificationList. NotifyMessage.GetMessage turns each code plus its info text
 * into display text. ProgressInit resets the state, ProgressUpdate moves it to RUN, and
 * ProgressFinalizing and ProgressEnd close it.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
  public class NotifyMessage
  {
    public string InfoMesg { private get; set; }
    public string DebugMesg { private get; set; }
    public DriverNotifyEnum Code { get; set; }
    public int Level { get; set; }
    /// <summary>
    /// Builds the text from a fixed description per code, followed by a space and InfoMesg when
    /// that is non-empty. For example, "missing port parameters" with info "port 2" gives "missing
    /// port parameters port 2". Codes not in the switch leave the description empty.
    /// </summary>
    public string GetMessage()
    {
      string message = string.Empty;
      string codeDesc = string.Empty;
      switch (Code)
      {
        case DriverNotifyEnum.ErrorInternal:
          codeDesc = "internal error";
          break;
        case DriverNotifyEnum.BuildErrorMissingPortParameters:
          codeDesc = "missing port parameters";
          break;
        case DriverNotifyEnum.BuildErrorVoidDriver:
          codeDesc = "empty driver";
          break;
        case DriverNotifyEnum.BuildErrorVoidConfiguration:
          codeDesc = "empty device";
          break;
        case DriverNotifyEnum.BuildErrorVoidGroup:
          codeDesc = "empty group";
          break;
        case DriverNotifyEnum.SaveErrorVersionExists:
          codeDesc = "drivedr version already exists";
          break;
        case DriverNotifyEnum.SaveErrorOldVersion:
          codeDesc = "driver version is obsolete";
          break;
        case DriverNotifyEnum.ImportErrorFrames:
          codeDesc = "frame error";
          break;
        case DriverNotifyEnum.InvalidFile:
          codeDesc = "invalid file";
          break;
        case DriverNotifyEnum.BuildWarningSplitVariables:
          codeDesc = "broken variable dependency in frame";
          break;
      }
      message = codeDesc;
      if (InfoMesg.IsNotNullOrEmpty())
      {
        message += " " + InfoMesg;
      }
      return message;
    }
  }


  public class DriverNotificator
  {
    public enum ProgressEnum
    {
      IDLE = 0,
      RUN = 1,
      FINALIZING = 2,
      END = 3,
    }
    public ProgressEnum ProgressStatus { get; set; }
    public int ProgressPercentage { get; set; }
    public string[] ProgressToken { get; set; }

    private Queue<NotifyMessage> Message;
    private static DriverNotificator _instance = null;
    public static DriverNotificator Instance
    {
      get
      {
        if (_instance == null)
        {
          _instance = new DriverNotificator
          {
            Message = new Queue<NotifyMessage>()
          };
        }
        return _instance;
      }
    }

    private DriverNotificator()
    {
    }

    public void ProgressInit(int tokenNumber)
    {
      this.ProgressStatus = ProgressEnum.IDLE;
      this.ProgressPercentage = 0;
      // The token array starts with tokenNumber null entries until an update replaces it.
      this.ProgressToken = new string[tokenNumber];
    }
    public void ProgressFinalizing()
    {
      this.ProgressStatus = ProgressEnum.FINALIZING;
    }
    public void ProgressEnd()
    {
      this.ProgressStatus = ProgressEnum.END;
      // Percentage is forced to 100 regardless of the last update.
      this.ProgressPercentage = 100;
    }

    public void ProgressUpdate(int perc, string[] token)
    {
      this.ProgressStatus = ProgressEnum.RUN;
      this.ProgressPercentage = perc;
      this.ProgressToken = token;
    }
    public void ProgressUpdate(int perc, string message)
    {
      this.ProgressStatus = ProgressEnum.RUN;
      this.ProgressPercentage = perc;
      // The single message becomes a one-element token array, so readers see the same shape as
      // with the array overload.
      this.ProgressToken = new string[] { message } ;
    }
    public bool IsEmpty()
    {
      return this.Message.Count == 0;
    }
    public void Clear()
    {
      this.Message.Clear();
    }
    public void AddNotification(DriverNotifyEnum code,
      string infoMsg = "", string debugMsg = "")
    {
      this.Message.Enqueue(new NotifyMessage
      {
        Code = code,
        InfoMesg = infoMsg,
        DebugMesg = debugMsg
      }) ;
    }

    public NotifyMessage GetNotification()
    {
      // Returns null instead of throwing when the queue is empty. Each call removes the message it
      // returns.
      if (Message.Count != 0)
      {
        return Message.Dequeue();
      }
      return null;
    }

    public List<NotifyMessage> GetNotificationList()
    {
      // Copies the queue in order without dequeuing, so the messages remain for a later
      // GetNotification or Clear.
      return Message.ToList();
    }

  }
}
