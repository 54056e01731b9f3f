/*
 * Checks the firmware revision reported by smart devices against a minimum set per part number,
 * and logs an error for each module below it. Only SB2DALIT8230 has a minimum, 3, and every other
 * part number passes.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.Status.Smart.Device;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.Model.Compile.Modules.Smart {
    public static class RevisionHelper {
        public static int GetFirstValidRevision(string partNumber) {
            if(partNumber== "SB2DALIT8230")
                return 3;
            else
                return 0;
        }

        public static bool CheckRevision(string partNumber, string currentRevision) {
            bool isValid = true;
            int firstValidRevision = GetFirstValidRevision(partNumber);
            if (firstValidRevision > 0) {
                isValid = false;
                // The revision number is read between the first '(' and the next ')'. For "abc(4)"
                // the splits give "4)" and then "4", and 4 >= 3 passes; text without '(' or with a
                // non-number there fails.
                string[] parts = currentRevision.Split('(');
                if (parts.Length >= 2) {
                    string[] subParts = parts[1].Split(')');
                    int numericValue;
                    if (subParts.Length >= 1 && int.TryParse(subParts[0], out numericValue)) {
                        if(numericValue >= firstValidRevision) {
                            isValid = true;
                        }
                    }    
                }
            }
            return isValid;
        }

        public static void CompileRevision(HashSet<IModule> modules) {
            foreach (IModule module in modules) {
                ModuleOptionBase baseModule = module.GetStatusProperty();
                if (baseModule != null) {
                    // Modules with no status property, or with one that isn't a StatusSmartDevice,
                    // are skipped.
                    if(baseModule is StatusSmartDevice smartDevice && !CheckRevision(module.GetPartNumber(), smartDevice.Fw.Value)) {
                        LogHelper.LogError(Keys.Compile.ModuleWarnings.RevisionNotSupported, module);
                    }
                }                
            }
            
        }
    }
}
