/*
 * Shell command that looks up a switch module by its SIN address, then inserts a new light
 * function into the installation for each module whose part number equals RelePartNumber.
 * OnParseCmdParams must fill LightSwitchSinAddress and ButtonIndex before OnExecute reads them.
 * Each function is built from a template through FactoryFunction and wrapped in FnLight002, and
 * its raw function is then inserted.
 */
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Shell.Commands
{
    public class GenerateLightFunctions : BaseShellCommand
    {
        public GenerateLightFunctions(string cmdParamsStr = null) : base(cmdParamsStr)
        {
            // This is the default part number used to select the output modules; callers can
            // replace it through the property before execution.
            RelePartNumber = "SH2RE16A2E230";
        }

        public string LightSwitchSinAddress { get; set; }
        public int ButtonIndex { get; set; }
        public string RelePartNumber { get; set; }

        /// <summary>
        /// Returns true after a progress message when fewer than two arguments arrive or the second
        /// is not an integer. With both valid, it stores them and returns false: ["X", "3"] sets
        /// the address to "X" and ButtonIndex to 3.
        /// </summary>
        public override bool OnParseCmdParams(string[] cmdArgs)
        {
            if (cmdArgs == null || cmdArgs.Length < 2)
            {
                NotifyProgress("This command requires one lightSwitchSinAddress and one buttonIndex");
                return true;
            }
            if (cmdArgs != null && cmdArgs.Length >= 1)
            {
                LightSwitchSinAddress = cmdArgs[0];
            }
            if (cmdArgs != null && cmdArgs.Length >= 2)
            {
                if (int.TryParse(cmdArgs[1], out int buttonIndex))
                {
                    ButtonIndex = buttonIndex;
                }
                else
                {
                    NotifyProgress("Invalid buttonIndex");
                    return true;
                }
            }
            return false;
        }

        public override string HelpString()
        {
            return "generatelightfunctions(1,2) where 1: sin addres of the switch, 2: the index of the button";
        }

        protected override void OnExecute()
        {
            NotifyProgress("Start generating light functions");
            var msc = new ModulesSearchCriteria { SinFilter = ModulesSearchCriteria.SinTypes.Specified, SpecifiedSIN = LightSwitchSinAddress };
            // SingleOrDefault throws if more than one element matches the SIN, and the as cast
            // turns a non-Module match into null, which ends the command here.
            var lightSwitch = CurrentInstallation.GetElement(msc).SingleOrDefault() as Module;
            if (lightSwitch == null)
            {
                NotifyProgress("No light switch found...");
                return;
            }
            var sgSwitch = lightSwitch.ProvidedSignals[SignalDirections.Output][ButtonIndex];
            var msc2 = new ModulesSearchCriteria() { PartNumber = RelePartNumber };
            var outputLoads = CurrentInstallation.GetElement(msc2);
            foreach (Module module in outputLoads.OfType<Module>())
            {
                // The function name comes from the target module, so SIN "A1" gives "Light for
                // A1", and the function is placed at the installation root location.
                FnLight002 fn = new FnLight002(FactoryFunction.GetFunction(new InstanceParameter("FN__LGT002", "Light for " + module.SinAddress, CurrentInstallation.RootLocation)) as IFunction);
                CurrentInstallation.Insert(fn.RawFunction);
            }
        }
    }
}
