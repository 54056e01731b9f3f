/*
 * Registers a smart-light function with the shared Project instance for JSON output, with the
 * optional parts chosen from one Flags value. After BaseJson takes the function, an FnSmartLight
 * hands over ten fixed property values. Flags is then read both as a function enum and as
 * configuration bits. The S settings, refresh timer and the lux, Tc and sequence controls need a
 * function other than NoFunction. The energy-save, occupancy, room, outdoor and corridor groups
 * need only their own bit. Nine link lists are always added, and the Tc-table link is added last,
 * only when BitSoDs is clear.
 */
using Newtonsoft.Json;
using System;
using FENTATIA.Assets;
using FENTATIA.DataAccess;
using static FENTATIA.DataAccess.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjSmartLight : BaseJson
    {
        public FjSmartLight(IFunction iFun) : base(iFun)
        {
            // A null or non-FnSmartLight predefined function returns here, before Flags is read.
            if (!(iFun.GetAsPredefinedFunction() is FnSmartLight fun)) return;
            // properties
            Project.GetInstance().AddToProperties(this, fun.Printf);
            Project.GetInstance().AddToProperties(this, fun.Status);
            Project.GetInstance().AddToProperties(this, fun.Action);
            Project.GetInstance().AddToProperties(this, fun.ActionSimple);
            Project.GetInstance().AddToProperties(this, fun.Icon);
            Project.GetInstance().AddToProperties(this, fun.Flags);
            Project.GetInstance().AddToProperties(this, fun.TimerDisable);
            Project.GetInstance().AddToProperties(this, fun.RtcLocal);
            Project.GetInstance().AddToProperties(this, fun.CustomOptions);
            Project.GetInstance().AddToProperties(this, fun.ModuleInfo);

            // Both views come from the same Flags.Content.Value: the function through
            // GetFunctionEnum and the configuration bits through a direct cast. One stored number
            // therefore drives every choice below.
            var function = SmartLightEnum.GetFunctionEnum(fun.Flags.Content.Value);
            var config = (SmartLightEnum.CfgFlagEnum)(fun.Flags.Content).Value;

            // With NoFunction, this whole block is skipped even when BitLx, BitTc, BitCtrlSeqA or
            // BitCtrlSeqB are set. Those controls are therefore never registered for a light
            // without a function.
            if (function != SmartLightEnum.FunctionEnum.NoFunction)
            {
                Project.GetInstance().AddToProperties(this, fun.S0);
                Project.GetInstance().AddToProperties(this, fun.S2);
                Project.GetInstance().AddToProperties(this, fun.S3);
                Project.GetInstance().AddToProperties(this, fun.S4);
                Project.GetInstance().AddToProperties(this, fun.S5);
                Project.GetInstance().AddToProperties(this, fun.TimerRefresh);
                if (config.HasFlag(SmartLightEnum.CfgFlagEnum.BitLx))
                {
                    Project.GetInstance().AddToProperties(this, fun.CtrlLux);
                    Project.GetInstance().AddToProperties(this, fun.CtrlLuxCal);
                    Project.GetInstance().AddToProperties(this, fun.CtrlLuxStatus);
                }
                if (config.HasFlag(SmartLightEnum.CfgFlagEnum.BitTc))
                {
                    Project.GetInstance().AddToProperties(this, fun.TableTcStatus);
                    Project.GetInstance().AddToProperties(this, fun.TableTc);
                }
                if (config.HasFlag(SmartLightEnum.CfgFlagEnum.BitCtrlSeqA))
                {
                    Project.GetInstance().AddToProperties(this, fun.SequenceA);
                    Project.GetInstance().AddToProperties(this, fun.SequenceAStatus);
                }
                if (config.HasFlag(SmartLightEnum.CfgFlagEnum.BitCtrlSeqB))
                {
                    Project.GetInstance().AddToProperties(this, fun.SequenceB);
                    Project.GetInstance().AddToProperties(this, fun.SequenceBStatus);
                }
            }

            // The remaining bits are tested outside the function check. For example, with
            // NoFunction and both BitEs and BitCl set, only EnergySave, EnergySaveStatus and
            // CorridorLight are added here.
            if (config.HasFlag(SmartLightEnum.CfgFlagEnum.BitEs))
            {
                Project.GetInstance().AddToProperties(this, fun.EnergySave);
                Project.GetInstance().AddToProperties(this, fun.EnergySaveStatus);
            }
            if (config.HasFlag(SmartLightEnum.CfgFlagEnum.BitRo))
            {
                Project.GetInstance().AddToProperties(this, fun.RoomOccupancy);
                Project.GetInstance().AddToProperties(this, fun.RoomOccupancyStatus);
            }
            if (config.HasFlag(SmartLightEnum.CfgFlagEnum.BitRl))
            {
                Project.GetInstance().AddToProperties(this, fun.RoomLight);
                Project.GetInstance().AddToProperties(this, fun.RoomLightStatus);
            }
            if (config.HasFlag(SmartLightEnum.CfgFlagEnum.BitOl))
            {
                Project.GetInstance().AddToProperties(this, fun.OutdoorLight);
                Project.GetInstance().AddToProperties(this, fun.OutdoorLightStatus);
            }
            if (config.HasFlag(SmartLightEnum.CfgFlagEnum.BitCl))
                Project.GetInstance().AddToProperties(this, fun.CorridorLight);

            // links  
            Project.GetInstance().AddToLinks(this, fun.LocalCommands);
            Project.GetInstance().AddToLinks(this, fun.LocalOutputs);
            Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks);
            Project.GetInstance().AddToLinks(this, fun.LocalRoomLight);
            Project.GetInstance().AddToLinks(this, fun.LocalOutdoorLight);
            Project.GetInstance().AddToLinks(this, fun.LocalRoomOccupancy);
            Project.GetInstance().AddToLinks(this, fun.LocalPowerSupply);
            Project.GetInstance().AddToLinks(this, fun.LocalCorridorLight);
            Project.GetInstance().AddToLinks(this, fun.LocalGlassDimmer);
            // This link depends on BitSoDs being clear, not on BitTc. It can therefore be
            // registered while TableTc and TableTcStatus are not, and the reverse can also happen.
            if(!config.HasFlag(SmartLightEnum.CfgFlagEnum.BitSoDs))
                Project.GetInstance().AddToLinks(this, fun.LocalTableTc);
        }
    }
}
