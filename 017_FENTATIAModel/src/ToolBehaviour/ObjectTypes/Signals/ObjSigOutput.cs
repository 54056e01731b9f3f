/*
 * Builds ObjectTypeInfo entries for module outputs. Each method fetches a signal template by
 * variable name from the ObjectTypeManager singleton and sets its class: 6 for relay, LED, OutDig,
 * siren and buzzer signals, and 7 for the rest. It also sets the name and, where needed, an index,
 * type, modality or icon, and attaches the signal to a new ObjectTypeInfo for the provider,
 * ordinal and ide. Class 6 outputs request a fast output, the 10 V output requests an analog
 * output group, and the dimmer gets its modality from the provider through GetSignalModalities.
 */
namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Signals
{
    public static class ObjSigOutput
    {
        /// <summary>
        /// A relay output on the caller's varIndex, with class 6 and a fast output.
        /// </summary>
        public static ObjectTypeInfo GetRele(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide)
        {
            var outDig = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Rel");
            outDig.sigProp.SigClass = 6; // signal classes 1-7
            outDig.sigProp.SignalVarName = "Rel";
            outDig.sigProp.SignalVarIndex = varIndex;
            outDig.RequireFastOutput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(outDig);

            return sInfo;
        }
        /// <summary>
        /// Same steps as GetRele, using the "Led" template.
        /// </summary>
        public static ObjectTypeInfo GetLed(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide, string iconPath)
        {
            var outDig = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Led");
            outDig.sigProp.SigClass = 6; // signal classes 1-7
            outDig.sigProp.SignalVarName = "Led";
            outDig.sigProp.SignalVarIndex = varIndex;
            outDig.RequireFastOutput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(outDig);

            return sInfo;
        }
        /// <summary>
        /// GetNight and GetIndicator share the "OutDig" template with no index; SignalVarType
        /// "Night" or "Ind" tells them apart.
        /// </summary>
        public static ObjectTypeInfo GetNight(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
        {
            var outDig = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("OutDig");
            outDig.sigProp.SigClass = 6; // signal classes 1-7
            outDig.sigProp.SignalVarName = "OutDig";
            outDig.sigProp.SignalVarType = "Night";
            outDig.RequireFastOutput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(outDig);

            return sInfo;
        }

        public static ObjectTypeInfo GetIndicator(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
        {
            var outDig = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("OutDig");
            outDig.sigProp.SigClass = 6; // signal classes 1-7
            outDig.sigProp.SignalVarName = "OutDig";
            outDig.sigProp.SignalVarType = "Ind";
            outDig.RequireFastOutput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(outDig);

            return sInfo;
        }

        /// <summary>
        /// Siren and buzzer each use their own template, with class 6, a fast output and no index.
        /// </summary>
        public static ObjectTypeInfo GetSiren(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
        {
            var siren = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Siren");
            siren.sigProp.SigClass = 6; // signal classes 1-7
            siren.sigProp.SignalVarName = "Siren";
            siren.RequireFastOutput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(siren);

            return sInfo;
        }

        public static ObjectTypeInfo GetBuzzer(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
        {
            // The local is named siren but holds the "Buzzer" template.
            var siren = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Buzzer");
            siren.sigProp.SigClass = 6; // signal classes 1-7
            siren.sigProp.SignalVarName = "Buzzer";
            siren.RequireFastOutput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(siren);

            return sInfo;
        }
        
        /// <summary>
        /// Reuses the "Led" template with SignalVarType "Ala" and no index, whereas GetLed sets an
        /// index and no type.
        /// </summary>
        public static ObjectTypeInfo GetTemdisAlarm(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
        {
            var led = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Led");
            led.sigProp.SigClass = 6; // signal classes 1-7
            led.sigProp.SignalVarName = "Led";
            led.sigProp.SignalVarType = "Ala";
            led.RequireFastOutput = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(led);

            return sInfo;
        }

        /// <summary>
        /// From here on, signals are class 7. This output sits on varIndex and is flagged as
        /// needing an analog output group.
        /// </summary>
        public static ObjectTypeInfo GetOut10V(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide)
        {
            var outDig = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("AnaOutV10");
            outDig.sigProp.SigClass = 7; // signal classes 1-7
            outDig.sigProp.SignalVarName = "AnaOutV10";
            outDig.sigProp.SignalVarIndex = varIndex;
            outDig.RequireAnalogOutpuGroup = true;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(outDig);

            return sInfo;
        }

        public static ObjectTypeInfo GetOutDisp(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
        {
            var outDig = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("AnaOutDisp");
            outDig.sigProp.SigClass = 7; // signal classes 1-7
            outDig.sigProp.SignalVarName = "AnaOutDisp";
            // The display output sets the analog-output-group flag to false explicitly and takes
            // no index.
            outDig.RequireAnalogOutpuGroup = false;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(outDig);

            return sInfo;
        }



        /// <summary>
        /// Because the modality depends on the provider, one method serves several dimmer modules.
        /// For example, provider SH2D10V424 gives "Dimmer10V", and an unlisted provider gives
        /// "DimmerSimple".
        /// </summary>
        public static ObjectTypeInfo GetDimmer(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide)
        {
            var analog = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Dimmer");
            analog.sigProp.SigClass = 7; // signal classes 1-7
            analog.sigProp.SignalVarName = "Dimmer";
            analog.sigProp.SignalVarIndex = varIndex;

      
            // Modality is the only provider-specific setting; the class, name and index are the
            // same for every dimmer.
            analog.sigProp.Modality = GetSignalModalities(providerObj);

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(analog);

            return sInfo;
        }

        /// <summary>
        /// Two "ControlGear" signals on the same index, attached in this order and differing only
        /// in modality ("DimmerDaliT8" and "DimmerDaliT8Tc") and icon.
        /// </summary>
        public static ObjectTypeInfo GetDaliT8Signal(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide)
        {

            var cgEx = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("ControlGear");
            cgEx.sigProp.SigClass = 7; // signal classes 1-7
            cgEx.sigProp.SignalVarName = "ControlGear";
            cgEx.sigProp.SignalVarIndex = varIndex;
            cgEx.sigProp.Modality = "DimmerDaliT8";
            cgEx.sigProp.Icon = "Signals/Dali/ControlGear.svg";

            var cgEx1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("ControlGear");
            cgEx1.sigProp.SigClass = 7; // signal classes 1-7
            cgEx1.sigProp.SignalVarName = "ControlGear";
            cgEx1.sigProp.SignalVarIndex = varIndex;
            cgEx1.sigProp.Modality = "DimmerDaliT8Tc";
            cgEx1.sigProp.Icon = "Signals/Dali/ControlGearType8.svg";

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(cgEx);
            sInfo.AddToModuleSignalObject(cgEx1);

            return sInfo;
        }

        /// <summary>
        /// Two signals from the "DaliGroup" template on the same index, with the same modality pair
        /// as GetDaliT8Signal.
        /// </summary>
        public static ObjectTypeInfo GetDaliT8Group(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide)
        {
            var dimmer = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("DaliGroup");
            dimmer.sigProp.SigClass = 7; // signal classes 1-7
            dimmer.sigProp.SignalVarName = "DaliGroup";
            dimmer.sigProp.SignalVarIndex = varIndex;
            dimmer.sigProp.Modality = "DimmerDaliT8";
            dimmer.sigProp.Icon = "Signals/Dali/DaliGroup.svg";

            var dimmer1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("DaliGroup");
            dimmer1.sigProp.SigClass = 7; // signal classes 1-7
            // Here the stored name differs from the lookup name: the template is "DaliGroup" but
            // the signal is named "Dimmer".
            dimmer1.sigProp.SignalVarName = "Dimmer";
            dimmer1.sigProp.SignalVarIndex = varIndex;
            dimmer1.sigProp.Modality = "DimmerDaliT8Tc";
            dimmer1.sigProp.Icon = "Signals/Dali/DaliGroupT8.svg";

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(dimmer);
            sInfo.AddToModuleSignalObject(dimmer1);

            return sInfo;
        }

        /// <summary>
        /// Maps a provider to a dimmer modality string. The two SH2D500W providers give
        /// "DimmerSmart", SH2D10V424 gives "Dimmer10V", SB2DALIT8230 gives "DimmerDaliT8", the four
        /// SHJWD200W providers give "DimmerWidup", and any other provider gives "DimmerSimple".
        /// </summary>
        static string GetSignalModalities(ObjectTypes.ObjEnum provider)
        {
            switch (provider)
            {
                case ObjectTypes.ObjEnum.SH2D500WE230: return "DimmerSmart";
                case ObjectTypes.ObjEnum.SH2D500W1230: return "DimmerSmart";
                case ObjectTypes.ObjEnum.SH2D10V424: return "Dimmer10V";
                case ObjectTypes.ObjEnum.SB2DALIT8230: return "DimmerDaliT8";

                case ObjectTypes.ObjEnum.SHJWD200WE115:
                case ObjectTypes.ObjEnum.SHJWD200WE230:
                case ObjectTypes.ObjEnum.SHJWD200WEBLS230:
                case ObjectTypes.ObjEnum.SHJWD200WEWLS230: return "DimmerWidup";

                // An unknown provider falls back here rather than failing, so a new dimmer module
                // gets "DimmerSimple" until it is listed above.
                default: return "DimmerSimple";
            }            
        }

        /// <summary>
        /// A motor output on varIndex with class 7; no modality, icon or output flag is set.
        /// </summary>
        public static ObjectTypeInfo GetMotor(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide)
        {
            var motor = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Motor");
            motor.sigProp.SigClass = 7; // signal classes 1-7
            motor.sigProp.SignalVarName = "Motor";
            motor.sigProp.SignalVarIndex = varIndex;

            var sInfo = new ObjectTypeInfo(providerObj, ordinal, ide);
            sInfo.AddToModuleSignalObject(motor);

            return sInfo;
        }
    }
}
