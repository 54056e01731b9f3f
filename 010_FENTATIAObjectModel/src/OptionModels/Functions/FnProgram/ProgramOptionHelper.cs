/*
 * Defines the system names of the program function's options and builds its default option set,
 * all owned by the function id fxId. The set holds status, delay-off, time-on, action, running
 * sequence, UI preferences and info. The options constructed directly each take a new id from
 * uidHlp in list order.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using ProgramParameters = FENTATIA.Localization.Keys.Function.Program.Parameters;
using SwitchParameters = FENTATIA.Localization.Keys.Function.Switch.Parameters;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnProgram
{
    /// <summary>
    /// Helper che contiene i nomi di tutti gli asset e anche la composizione dei singoli asset.
    /// </summary>
    public static class ProgramOptionHelper
    {
        /// <summary>
        /// These strings are the system names given to the options. ProgramStep and rtcActivity are
        /// not used by GetOptions.
        /// </summary>
        public const string ProgramStatus = "ProgramStatus";                    //Function Program
        public const string ProgramAction = "ProgramAction";                    //Function Program
        public const string ProgramDelayOff = "ProgramDelayOff";                //Function Program
        public const string ProgramTimeOn = "ProgramTimeOn";                    //Function Program
        public const string ProgramUiPreferences = "ProgramUiPreferences";      //Function Program
        public const string ProgramInfo = "ProgramInfo";                        //Function Program
        public const string ProgramRunningSequence = "ProgramRunningSequence";  //Function Program
        public const string ProgramStep = "ProgramStep";                        //Function Program

        //SerializedName usato dai json di tutta la function program
        public const string rtcActivity = "rtcActivity";                        //Scheduler Activity

        public static IList <FunctionOptionBase> GetOptions(int fxId, IUniqueIdentifierHelper uidHlp)
        {
            // The status option uses the switch function's status localization key, while the
            // others use program keys. DelayOff allows 0 to 300 seconds with default 5. TimeOn
            // allows 0 to 86399 seconds, one second short of a day (24 × 3600 = 86400), with
            // default 0. ProgramUiPreferences gets neither a persistence flag nor a localization
            // key; its constructor passes true itself.
            IList<FunctionOptionBase> opList = new List<FunctionOptionBase>
            {
                 new ProgramStatus(uidHlp.GetNewId(), fxId, true, ProgramStatus, SwitchParameters.Status.Name),
                FunctionOptionHelper.GetOptionInt(ProgramDelayOff, fxId, uidHlp, 0, 300, 5, "Eu.Sec", ProgramParameters.DelayOff),
                FunctionOptionHelper.GetOptionInt(ProgramTimeOn, fxId, uidHlp, 0, 86399,0,"Eu.Sec", ProgramParameters.TimeOn), 
                new ProgramAction(uidHlp.GetNewId(), fxId, true, ProgramAction, ProgramParameters.Action), 
                new ProgramRunningSequence(uidHlp.GetNewId(), fxId, true, ProgramRunningSequence, ProgramParameters.RunningSequence),
                new ProgramUiPreferences(uidHlp.GetNewId(), fxId, ProgramUiPreferences),
                 new ProgramInfo(uidHlp.GetNewId(), fxId, true, ProgramInfo, ProgramParameters.Info)
            };
            return opList;
        }
    }
}
