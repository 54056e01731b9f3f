/*
 * Builds the full option set for one timer-recycle function instance and registers it with the
 * given option manager. The options are a live status, integer and string parameters, on and off
 * durations, a start-from-off flag and three local link groups. The status and local-group options
 * take their ids directly from uidHlp.GetNewId(false); the others receive uidHlp through
 * FunctionOptionHelper. Each option is bound to the owning function through fxId.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle
{
    public static class TimerRecycleOptionHelper
    {
        /// <summary>
        /// These constants are the system names passed to the options created in SetupOptions.
        /// </summary>
        public const string Status = "Status";
        public const string Printf = "Printf";
        public const string Action = "Action";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
        public const string TimerRecycleOn = "TimerRecycleOn";
        public const string TimerRecycleOff = "TimerRecycleOff";
        public const string StartFromOff = "StartFromOff";
        public const string CustomOptions = "CustomOptions";
        public const string LocalCommands = "LocalCommands";
        public const string LocalOutputs = "LocalOutputs";
        public const string LocalFeedbacks = "LocalFeedbacks";

        /// <summary>
        /// The list order is the order in which options are added to the manager. The on and off
        /// durations use the same EngTimeSec arguments. TimerRecycleStatus's live on/off assets
        /// also use 86399, so that figure appears in more than one place.
        /// </summary>
        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            List<FunctionOptionBase> opbs = new List<FunctionOptionBase>(){ 
            //---- Status                    
            new TimerRecycleStatus(uidHlp.GetNewId(false),fxId, Status,Keys.Function.Generic.Parameters.Status),
            // ---- Printf ------
            FunctionOptionHelper.GetOptionInt(Printf,fxId,uidHlp,0,0,0,FormatEnum.Hex,"",Keys.Function.Generic.Parameters.LogEnable),
            // ---- Action ------
            FunctionOptionHelper.GetOptionInt(Action,fxId,uidHlp,0,0,0,FormatEnum.Hex,"",Keys.Function.Generic.Parameters.Action),
            // ---- Icon ------
            FunctionOptionHelper.GetOptionString(Icon,fxId,uidHlp,"TimerRecycle0",Keys.Function.Generic.Parameters.Icon),
            // ---- UserNote ------
            FunctionOptionHelper.GetOptionString(UserNote,fxId,uidHlp,string.Empty,Keys.Function.Generic.Parameters.UserNote),
            // ---- On Time ------
            FunctionOptionHelper.GetOptionInt(TimerRecycleOn,fxId,uidHlp,1,86399,60,FormatEnum.EngTimeSec,"EngTimeSec",Keys.Function.Timer.Recycle.Parameters.TimerRecycleOn), 
            // ---- Off Time ------
            FunctionOptionHelper.GetOptionInt(TimerRecycleOff,fxId,uidHlp,1,86399,60,FormatEnum.EngTimeSec, "EngTimeSec",Keys.Function.Timer.Recycle.Parameters.TimerRecycleOff),
            // ---- Start From Off ------
            FunctionOptionHelper.GetOptionBool(StartFromOff,fxId,uidHlp,false, Keys.Function.Timer.Recycle.Parameters.StartFromOff),
             // ---- Custom Options ------
            FunctionOptionHelper.GetOptionInt(CustomOptions,fxId,uidHlp,0,0,0,FormatEnum.Hex,"",null), 
            //---------------        
            new LocalGroupOptions(uidHlp.GetNewId(false),fxId,LocalCommands),
            new LocalGroupOptions(uidHlp.GetNewId(false),fxId,LocalOutputs),
            new LocalGroupOptions(uidHlp.GetNewId(false),fxId,LocalFeedbacks),
            };


            // Each option is added to the manager first and only then given its OptionManager
            // reference.
            foreach (FunctionOptionBase opb in opbs)
            {
                optionManager.Add(opb);
                opb.OptionManager = optionManager;
            }
        }




    }



}
