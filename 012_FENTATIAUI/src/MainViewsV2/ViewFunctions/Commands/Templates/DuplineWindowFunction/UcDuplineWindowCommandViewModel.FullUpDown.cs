/*
 * Prepares the data a window control command view binds to. The constructor turns the installation
 * entry with the given id into an FnWindowControl010 and creates the SendDataCommand for this view
 * model. It then walks the function's available live commands and, for FullUp and FullDown, stores
 * a tooltip label, an image path and the Commands value to pass when executing. Every property
 * notifies through OnPropertyChanged, and only when its value changes.
 */
using System;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Helpers;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineWindowFunction
{
  using Commands = FENTATIA.Model.LiveCommands.Commands;

  public class UcDuplineWindowCommandViewModel : CommandViewModel
  {
    private SendDataCommand _sendData;

    public UcDuplineWindowCommandViewModel(int fxId)
    {
      FxId = fxId;
      // The helper converts the raw function to its predefined form; the as cast yields null for
      // any other predefined type or a non-function entry.
      var function =
        PredefinedFunctionHelper.GetAsPredefinedFunction(Installation.GetInstance()[fxId] as IFunction) as FnWindowControl010;

      if (function == null)
      {
        // An early return keeps SendData null, so no command object exists for an unsupported
        // entry.
        return;
      }

      CurrentFunction = function;

      SendData = new SendDataCommand(this);
      if (CurrentFunction != null)
      {
        // Entries other than FullUp and FullDown are ignored. A direction the function does not
        // offer keeps a null tooltip and image path and the default Commands value; for example, a
        // function with only FullDown leaves FullUpImagePath null.
        foreach (var liveCommand in CurrentFunction.RawFunction.AvailableLiveCommands)
        {
          switch (liveCommand.Key)
          {
            case Commands.FullUp:
              // GetLiveCommandLable is given the dictionary value, the live command itself, not
              // the key.
              FullUpTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
              // Both the command and the function's part number go to the inherited GetImagePath.
              FullUpImagePath = GetImagePath(Commands.FullUp, CurrentFunction.RawFunction.PartNumber);
              // Stores the key itself so a caller can hand it back when executing this direction.
              FullUpParameter = Commands.FullUp;
              break;
            case Commands.FullDown:
              FullDownTooltip = CurrentFunction.RawFunction.StateLabel.GetLiveCommandLable(liveCommand.Value);
              FullDownImagePath = GetImagePath(Commands.FullDown, CurrentFunction.RawFunction.PartNumber);
              FullDownParameter = Commands.FullDown;
              break;
                    }
        }
      }
    }

    public SendDataCommand SendData
    {
      get { return _sendData; }
      set
      {
        if (Equals(_sendData, value))
        {
          return;
        }

        _sendData = value;
        OnPropertyChanged(nameof(SendData));
      }
    }

    #region Dependency objects


    private FnWindowControl010 _currentFunction;

    public FnWindowControl010 CurrentFunction
    {
      get { return _currentFunction; }
      set
      {
        // The static Equals handles a null current value without throwing.
        if (Equals(_currentFunction, value))
        {
          return;
        }

        _currentFunction = value;
        OnPropertyChanged(nameof(CurrentFunction));
      }
    }


    private string _fullDownTooltip;

    public string FullDownTooltip
    {
      get { return this._fullDownTooltip; }
      set
      {
        // Ordinal comparison, so a case-only difference still raises PropertyChanged.
        if (string.Equals(_fullDownTooltip, value, StringComparison.Ordinal))
        {
          return;
        }

        _fullDownTooltip = value;
        OnPropertyChanged(nameof(FullDownTooltip));
      }
    }


    private string _fullUpTooltip;

    public string FullUpTooltip
    {
      get { return _fullUpTooltip; }
      set
      {
        if (string.Equals(_fullUpTooltip, value, StringComparison.Ordinal))
        {
          return;
        }

        _fullUpTooltip = value;
        OnPropertyChanged(nameof(FullUpTooltip));
      }
    }


    private string _fullDownImagePath;

    public string FullDownImagePath
    {
      get { return _fullDownImagePath; }
      set
      {
        if (string.Equals(_fullDownImagePath, value, StringComparison.Ordinal))
        {
          return;
        }

        _fullDownImagePath = value;
        OnPropertyChanged(nameof(FullDownImagePath));
      }
    }

    private string _fullUpImagePath;

    public string FullUpImagePath
    {
      get { return _fullUpImagePath; }
      set
      {
        if (string.Equals(_fullUpImagePath, value, StringComparison.Ordinal))
        {
          return;
        }

        _fullUpImagePath = value;
        OnPropertyChanged(nameof(FullUpImagePath));
      }
    }

    private Commands _fullDownParameter;

    public Commands FullDownParameter
    {
      get { return _fullDownParameter; }
      set
      {
        // Enum comparison by value; assigning the same command is ignored.
        if (_fullDownParameter == value)
        {
          return;
        }

        _fullDownParameter = value;
        OnPropertyChanged(nameof(FullDownParameter));
      }
    }

    private Commands _fullUpParameter;

    public Commands FullUpParameter
    {
      get { return _fullUpParameter; }
      set
      {
        if (_fullUpParameter == value)
        {
          return;
        }

        _fullUpParameter = value;
        OnPropertyChanged(nameof(FullUpParameter));
      }
    }


    #endregion
  }
}
