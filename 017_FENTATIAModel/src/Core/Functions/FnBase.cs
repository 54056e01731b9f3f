/*
 * Defines the common base for function wrappers: each wraps an IFunction in RawFunction. Each
 * public method only forwards to a protected virtual hook, so a subclass overrides just the hooks
 * it needs. A wrapper either adopts an existing IFunction or, when none is passed, builds a new
 * one through OnSetupFunction. Hook defaults differ: text hooks return an empty string, list-state
 * and list-action hooks a fresh empty dictionary, and signal groups an empty list. Action, link,
 * feedback, option and dynamic-settings hooks return null, so callers must check for null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using NLog;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;

namespace FENTATIA.Model.Core.Functions;

public abstract class FnBase
{
    /// <summary>
    /// Subclasses must assign this in OnSetupFunction, because the constructor dereferences it
    /// right after that call.
    /// </summary>
    public abstract IFunction RawFunction { get; protected set; }

    /// <summary>
    /// Both accessors return IdHelper.GetInstance(); this one serves instance code and the next one
    /// static code.
    /// </summary>
    internal IdHelper UIdHelper => IdHelper.GetInstance();
    internal static IdHelper HelperUid => IdHelper.GetInstance();

    /// <summary>
    /// Static, so one logger is shared by every subclass and is named after FnBase, not after the
    /// concrete class.
    /// </summary>
    protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();


    protected static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();


    /// <summary>
    /// Runs from the base constructor, before the subclass constructor body, so it can use subclass
    /// field initializers but nothing that body sets; it must leave RawFunction non-null.
    /// </summary>
    protected abstract void OnSetupFunction(int? id = null);

    /// <summary>
    /// With fun null a new function is built and marked CreatedOk; otherwise fun is adopted as it
    /// is, id is ignored and CreatedOk keeps its existing value.
    /// </summary>
    public FnBase(IFunction fun = null, int? id = null)
    {
        if (fun == null)
        {
            OnSetupFunction(id);
            RawFunction.CreatedOk = true;
        }
        else
        {
            RawFunction = fun;
        }
    }

    /// <summary>
    /// The constructor does not call this; a caller runs it after construction, and by default it
    /// does nothing.
    /// </summary>
    public void PostSetupFunction()
    {
        OnPostSetupFunction();
    }

    protected virtual void OnPostSetupFunction()
    {
       
    }

    #region update

    public void UpdateToLatestVersion()
    {
        OnUpdateToLatestVersion();
    }

    protected virtual void OnUpdateToLatestVersion()
    {

    }

    #endregion
    #region display
    public string GetIconPath()
    {
        return OnGetIconPath();
    }

    protected virtual string OnGetIconPath()
    {
        return "";
    }
    public string GetLiveStatusString()
    {
        return OnGetLiveStatusString();
    }
    protected virtual string OnGetLiveStatusString()
    {
        return String.Empty;
    }
    #endregion
    #region liststates
    public IDictionary<int, string> GetListState()
    {
        return OnGetListState();
    }
    protected virtual IDictionary<int, string> OnGetListState()
    {
        return new Dictionary<int, string>();
    }
    #endregion
    #region Action
    public BaseAction GetAction(BaseAction act)
    {
        return OnGetAction(act);
    }
    protected virtual BaseAction OnGetAction(BaseAction act)
    {
        return null;
    }
    #endregion
    #region get action text
    public string GetActionText(BaseAction act)
    {
        return OnGetActionText(act);
    }
    protected virtual string OnGetActionText(BaseAction act)
    {
        return String.Empty;
    }
    #endregion
    #region ListAction
    public IDictionary<int, string> GetListAction()
    {
        return OnGetListAction();
    }
    #endregion

    public BaseAction GetActionFromJsonObject(JObject jo)
    {
        return OnGetActionFromJsonObject(jo);
    }


    protected virtual BaseAction OnGetActionFromJsonObject(JObject jo)
    {
        return null;
    }

    protected virtual IDictionary<int, string> OnGetListAction()
    {
        return new Dictionary<int, string>();
    }



    #region live
    public BaseAction GetLiveCmd()
    {
        return OnGetLiveCmd();
    }
    protected virtual BaseAction OnGetLiveCmd()
    {
        return null;
    }
    #endregion
    #region DynamicSettings
    public DynamicSettingsBase GetDynamicSettings()
    {
        return OnGetDynamicSettings();
    }
    protected virtual DynamicSettingsBase OnGetDynamicSettings()
    {
        return null;
    }
    #endregion
    #region FunctionSignalGroups
    public IList<LocalGroupOptions> GetFunctionSignalGroups()
    {
        return OnGetFunctionSignalGroups();
    }
    protected virtual IList<LocalGroupOptions> OnGetFunctionSignalGroups()
    {
        return new List<LocalGroupOptions>();
    }
    #endregion



    public void UpdateLocalCalendar(string json)
    {
        OnUpdateLocalCalendar(json);
    }

    protected virtual void OnUpdateLocalCalendar(string json)
    {


    }

    /// <summary>
    /// This and the other GeDefaultLink methods return null unless a subclass overrides the
    /// matching hook.
    /// </summary>
    public BaseLink GeDefaultLinkCommandPush()
    {
        return OnGeDefaultLinkCommandPush();
    }

    protected virtual BaseLink OnGeDefaultLinkCommandPush()
    {
        return null;
    }

    public BaseLink GeDefaultLinkCommandSwitch()
    {
        return OnGeDefaultLinkCommandSwitch();
    }

    protected virtual BaseLink OnGeDefaultLinkCommandSwitch()
    {
        return null;
    }

    public BaseLink GeDefaultLinkCommandValue()
    {
        return OnGeDefaultLinkCommandValue();
    }

    protected virtual BaseLink OnGeDefaultLinkCommandValue()
    {
        return null;
    }


    /// <summary>
    /// By default this returns null, not an empty list.
    /// </summary>
    public IList<FeedbackItem> GetDefaultLinkFeedbacks()
    {
        return OnGetDefaultLinkFeedbacks();
    }

    protected virtual IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
    {
        return null;
    }

    public BaseLink GeDefaultLinkOutputDigital()
    {
        return OnGeDefaultLinkOutputDigital();
    }

    protected virtual BaseLink OnGeDefaultLinkOutputDigital()
    {
        return null;
    }

    public BaseLink GeDefaultLinkAlarmDigital()
    {
        return OnGeDefaultLinkAlarmDigital();
    }

    protected virtual BaseLink OnGeDefaultLinkAlarmDigital()
    {
        return null;
    }


    public BaseLink GeDefaultLinkAlarmAnalog()
    {
        return OnGeDefaultLinkAlarmAnalog();
    }

    protected virtual BaseLink OnGeDefaultLinkAlarmAnalog()
    {
        return null;
    }

    /// <summary>
    /// Unlike the other forwarders this one is public virtual, so a subclass can replace it and
    /// bypass its hook.
    /// </summary>
    public virtual BaseLink GeDefaultLinkCommandValueTemperatureValue()
    {
        return OnGeDefaultLinkCommandValueTemperatureValue();
    }

    protected virtual BaseLink OnGeDefaultLinkCommandValueTemperatureValue()
    {
        return null;
    }

    public IList<ApiElements> GetOptionList()
    {
        return OnGetOptionList();
    }
    protected virtual IList<ApiElements> OnGetOptionList()
    {
        return null;
    }

    /// <summary>
    /// Any checks come only from OnValidation overrides; the default does nothing.
    /// </summary>
    public void Validation()
    {

        OnValidation();
    }


    protected virtual void OnValidation()
    {

    }


}
