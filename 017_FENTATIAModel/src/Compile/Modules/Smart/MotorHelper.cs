/*
 * Links the project's motor functions to the motor channels of smart modules during compilation.
 * Compile first collects every FnMotor function and stores back the group value returned by the
 * bus's motor group. It then walks the modules and, by module type, hands each motor output signal
 * to a channel method. That method finds the first collected function whose motor module uses the
 * signal and registers the signal on the bus's fast input and, when needed, its fast output. It
 * then copies the function's settings and module parameter ids into the module's MotorShx
 * property, writing -1 to both ids when no function matches.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.OptionModels.Modules.Motor;
using FENTATIA.Model.Project;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.Model.Compile.Modules.Smart {
    public static class MotorHelper {
        public static void Compile(IList<IModule> modules, BusSmart bus) {
            // Null or empty input leaves the bus and all functions untouched, so no groups are
            // assigned.
            if (bus == null || modules == null)
                return;
            if (modules.Count == 0)
                return;

            IList<FnMotor> fnList = new List<FnMotor>();

            // Groups are assigned for every motor function in the project, whether or not a module
            // in this call uses it. This happens before any channel is processed, so the channel
            // methods see the updated values.
            var fnmd = Project.GetAllFunctions().Where(o => o.ObjectType == ObjectTypes.ObjEnum.FnMotor);
            foreach (var fnm in fnmd) {
                // Project functions that GetAsPredefinedFunction doesn't turn into an FnMotor are
                // skipped and never become candidates for a channel.
                if (FunHelper.GetAsPredefinedFunction(fnm) is FnMotor fn) {
                    fnList.Add(fn);
                    fn.MotorModule.Group.Value = bus.SmartGroupMotor.AddToGroupOrAssign(fn.MotorModule.Group.Value, fnm.UId);
                }
            }
            
            // The two-channel types fill both the Mot1 and Mot2 id pairs. SHDRODC230 has a single
            // signal that goes through MotorCh0 into the Mot1 pair, and other module types are
            // ignored.
            foreach (var mod in modules) {
                if (mod.ObjectType == ObjectTypes.ObjEnum.SH2ROAC224) {
                    MotorCh1(mod, ObjectTypes.ObjEnum.SH2ROAC224MotorOut1, fnList, bus);
                    MotorCh2(mod, ObjectTypes.ObjEnum.SH2ROAC224MotorOut2, fnList, bus);
                } else if (mod.ObjectType == ObjectTypes.ObjEnum.SH2RODC224) {
                    MotorCh1(mod, ObjectTypes.ObjEnum.SH2RODC224MotorOut1, fnList, bus);
                    MotorCh2(mod, ObjectTypes.ObjEnum.SH2RODC224MotorOut2, fnList, bus);
                } else if(mod.ObjectType == ObjectTypes.ObjEnum.SHDRODC230) {
                    MotorCh0(mod, ObjectTypes.ObjEnum.SHDRODC230MotorDef, fnList, bus);
                }
            }                        
        }       

        /// <summary>
        /// Handles the first motor channel. MotorCh2 and MotorCh0 follow the same steps and differ
        /// only in the signal type passed in and in which id pair of MotorShx they write.
        /// </summary>
        private static void MotorCh1(IModule m, ObjectTypes.ObjEnum onjSig, IList<FnMotor> fnList, BusSmart bus) {
            var mot = m.GetGlobalProperty() as MotorShx;
            if (mot == null)
                return;
            // When no signal has the requested type, FirstOrDefault yields a default pair whose
            // Value is null, and the method returns without touching the ids.
            var sig = m.SignalList.FirstOrDefault(o => o.Value.ObjectType == onjSig).Value;
            if (sig == null)
                return;

            // Only the first function that reports this signal as used is linked, and later
            // matches are ignored.
            var fn = fnList.FirstOrDefault(o => o.MotorModule.IsSigMotorUsed(sig.UId, sig.UId));
            if (fn == null) {
                mot.Mot1SettingsId.Value = -1;
                mot.Mot1ModuleId.Value = -1;
                return;
            }            

            fn.MotorModule.FastInput.Value = bus.SmartFastInput.AddToFastInputOrAssign(fn.MotorModule.FastInput.Value, sig.UId);
            // Functions that need no fast output get 255 instead of a slot from the bus.
            if (fn.MotorModule.FastOutputIsNeeded)
                fn.MotorModule.FastOutput.Value = bus.SmartFastOutput.AddToFastOutputOrAssign(fn.MotorModule.FastOutput.Value, sig.UId);
            else
                fn.MotorModule.FastOutput.Value = 255;

            mot.Mot1SettingsId.Value = fn.MotorSettings.ParameterId.Value;
            mot.Mot1ModuleId.Value = fn.MotorModule.ParameterId.Value;
        }

        private static void MotorCh2(IModule m, ObjectTypes.ObjEnum onjSig, IList<FnMotor> fnList, BusSmart bus) {
            var mot = m.GetGlobalProperty() as MotorShx;
            if (mot == null)
                return;
            var sig = m.SignalList.FirstOrDefault(o => o.Value.ObjectType == onjSig).Value;
            if (sig == null)
                return;

            var fn = fnList.FirstOrDefault(o => o.MotorModule.IsSigMotorUsed(sig.UId, sig.UId));
            if (fn == null) {
                mot.Mot2SettingsId.Value = -1;
                mot.Mot2ModuleId.Value = -1;
                return;
            }

            fn.MotorModule.FastInput.Value = bus.SmartFastInput.AddToFastInputOrAssign(fn.MotorModule.FastInput.Value, sig.UId);
            if (fn.MotorModule.FastOutputIsNeeded)
                fn.MotorModule.FastOutput.Value = bus.SmartFastOutput.AddToFastOutputOrAssign(fn.MotorModule.FastOutput.Value, sig.UId);
            else
                fn.MotorModule.FastOutput.Value = 255;

            mot.Mot2SettingsId.Value = fn.MotorSettings.ParameterId.Value;
            mot.Mot2ModuleId.Value = fn.MotorModule.ParameterId.Value;
        }

        private static void MotorCh0(IModule m, ObjectTypes.ObjEnum onjSig, IList<FnMotor> fnList, BusSmart bus) {
            var mot = m.GetGlobalProperty() as MotorShx;
            if (mot == null)
                return;
            var sig = m.SignalList.FirstOrDefault(o => o.Value.ObjectType == onjSig).Value;
            if (sig == null)
                return;

            var fn = fnList.FirstOrDefault(o => o.MotorModule.IsSigMotorUsed(sig.UId, sig.UId));
            if (fn == null) {
                mot.Mot1SettingsId.Value = -1;
                mot.Mot1ModuleId.Value = -1;
                return;
            }

            fn.MotorModule.FastInput.Value = bus.SmartFastInput.AddToFastInputOrAssign(fn.MotorModule.FastInput.Value, sig.UId);
            if (fn.MotorModule.FastOutputIsNeeded)
                fn.MotorModule.FastOutput.Value = bus.SmartFastOutput.AddToFastOutputOrAssign(fn.MotorModule.FastOutput.Value, sig.UId);
            else
                fn.MotorModule.FastOutput.Value = 255;

            mot.Mot1SettingsId.Value = fn.MotorSettings.ParameterId.Value;
            mot.Mot1ModuleId.Value = fn.MotorModule.ParameterId.Value;
        }

        private static FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();
    }

}
