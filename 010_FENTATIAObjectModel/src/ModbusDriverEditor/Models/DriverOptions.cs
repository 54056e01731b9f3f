/*
 * Holds the per-driver communication timing settings, each value paired with an allowed minimum
 * and maximum, plus a capped maximum frame length. GetCopy duplicates every setting and can rebind
 * the copy to another driver. GetCustomFieldNames lists the seven value properties without their
 * Min and Max companions.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
  public class DriverOptions
  {
    public long IdDriver { get; set; }
    /// <summary>
    /// Inter-frame delay in Ms
    /// </summary>
    public int DelayOnNextFrame { get; set; } = 10;
    /// <summary>
    /// The Min and Max properties are plain values. No setter here clamps a value to them.
    /// </summary>
    public int DelayOnNextFrameMin { get; set; } = 1;
    public int DelayOnNextFrameMax { get; set; } = 20;
    /// <summary>
    /// Response timeout in Ms
    /// </summary>
    public int FrameTimeoutResponse { get; set; } = 500;
    public int FrameTimeoutResponseMin { get; set; } = 500;
    public int FrameTimeoutResponseMax { get; set; } = 5000;
    private int _maxFrameLen = 125;
    public int MaxFrameLen
    {
      get {
        return _maxFrameLen;
      }
      set {
        // Both arguments are 125, so the cap is 125. A value from 1 to 124 is kept, and anything
        // else stores 125: 50 stays 50, 200 becomes 125, and 0 or -3 become 125.
        int maxFrameLen = System.Math.Min(125, 125);
        if (value > 0 && value < maxFrameLen)
        {
          maxFrameLen = value;
        }
        _maxFrameLen = maxFrameLen;
      }
    }
    /// <summary>
    /// Delay before frame replay in Sec
    /// </summary>
    public int DelayOnFrameReplay { get; set; } = 100;
    public int DelayOnFrameReplayMax { get; set; } = 100;
    public int DelayOnSlaveChange { get; set; } = 100;
    public int DelayOnSlaveChangeMax { get; set; } = 100;
    /// <summary>
    /// These Min properties have no initializer, so they start at 0.
    /// </summary>
    public int DelayOnFrameReplayMin { get; set; }
    public int DelayOnSlaveChangeMin { get; set; }
    public int TcpConnectionTimeout { get; set; } = 500;
    public int TcpConnectionTimeoutMin { get; set; }
    public int TcpConnectionTimeoutMax { get; set; } = 500;
    public int DelayOnTcpReConnection { get; set; } = 5;
    public int DelayOnTcpReConnectionMin { get; set; }
    public int DelayOnTcpReConnectionMax { get; set; } = 5;
    public int FrameRepetitionOnError { get; set; } = 3;

    #region ++++++++++++++++++++ PUBLIC METHODS ++++++++++++++++++++
    public DriverOptions GetCopy(DriverItem newParent = null)
    {
      // The copy takes the new parent's IdDriver when a parent is given and otherwise keeps this
      // one's.
      long idDriver = (newParent != null) ? newParent.IdDriver : this.IdDriver;
      // MaxFrameLen passes through its setter again. This reproduces any stored value, because the
      // setter only ever stores values from 1 to 125.
      return new DriverOptions
      {
        IdDriver = idDriver,

        MaxFrameLen = this.MaxFrameLen,

        FrameTimeoutResponse = this.FrameTimeoutResponse,
        FrameTimeoutResponseMin = this.FrameTimeoutResponseMin,
        FrameTimeoutResponseMax = this.FrameTimeoutResponseMax,

        DelayOnNextFrame = this.DelayOnNextFrame,
        DelayOnNextFrameMin = this.DelayOnNextFrameMin,
        DelayOnNextFrameMax = this.DelayOnNextFrameMax,

        DelayOnFrameReplay = this.DelayOnFrameReplay,
        DelayOnFrameReplayMin = this.DelayOnFrameReplayMin,
        DelayOnFrameReplayMax = this.DelayOnFrameReplayMax,

        DelayOnSlaveChange = this.DelayOnSlaveChange,
        DelayOnSlaveChangeMin = this.DelayOnSlaveChangeMin,
        DelayOnSlaveChangeMax = this.DelayOnSlaveChangeMax,

        TcpConnectionTimeout = this.TcpConnectionTimeout,
        TcpConnectionTimeoutMin = this.TcpConnectionTimeoutMin,
        TcpConnectionTimeoutMax = this.TcpConnectionTimeoutMax,

        DelayOnTcpReConnection = this.DelayOnTcpReConnection,
        DelayOnTcpReConnectionMin = this.DelayOnTcpReConnectionMin,
        DelayOnTcpReConnectionMax = this.DelayOnTcpReConnectionMax,

        FrameRepetitionOnError = this.FrameRepetitionOnError
      };
    }

    public static List<string> GetCustomFieldNames()
    {
      // Each name equals the name of one value property of this class. MaxFrameLen and the Min and
      // Max properties are not among them.
      return new List<string> { 
        "DelayOnNextFrame",
        "FrameTimeoutResponse",
        "DelayOnFrameReplay",
        "DelayOnSlaveChange",
        "TcpConnectionTimeout",
        "DelayOnTcpReConnection",
        "FrameRepetitionOnError"
      };
    }
    #endregion
  }
}
