/*
 * Shell command that finds one installed element by numeric UId and dumps its state through
 * reflection. OnParseCmdParams keeps the parsed id in Uid. OnExecute then collects every instance
 * field and every public property with its current value into one text block, emitted as a single
 * progress message.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Shell.Commands
{
    public class GetObject : BaseShellCommand
    {
        public GetObject(string cmdParamsStr = null) : base(cmdParamsStr)
        {
        }

        private int Uid{ get; set; }
        /// <summary>
        /// Returns true with a message when the argument is missing or is not an integer. Otherwise
        /// it returns false after storing the parsed id, so "12" gives Uid 12.
        /// </summary>
        public override bool OnParseCmdParams(string[] cmdArgs)
        {
            if (cmdArgs == null || cmdArgs.Length < 1)
            {
                NotifyProgress("This command requires one ObjectId");
                return true;
            }

            if (cmdArgs != null && cmdArgs.Length >= 1)
            {
                if (int.TryParse(cmdArgs[0] , out int uid))
                {
                    this.Uid = uid;
                }
                else
                {
                    NotifyProgress("Invalid ObjectId");
                    return true;
                }
            }

            return false;
        }

        public override string HelpString()
        {
            return "GetObject(id): Enumerate all properties of the object with given id";
        }

        protected override void OnExecute()
        {
                // The first element with a matching UId is used; if none matches, the command
                // stops after a message.
                var obj = CurrentInstallation.InstalledElements.FirstOrDefault(x => x.UId == Uid);
                if (obj == null)
                {
                    NotifyProgress("There is no object with UID={0} -> Exiting", Uid);
                    return;
                }

                Type objType = obj.GetType();

                StringBuilder stBuilder = new StringBuilder();

                stBuilder.AppendLine("---------------------------");
                stBuilder.AppendLine("Public fields:");
                // The binding flags include non-public instance fields alongside public ones, so
                // private state also appears under this heading.
                var fields = objType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (FieldInfo fieldInfo in fields)
                {
                    object value = fieldInfo.GetValue(obj);
                    // A null value formats as empty text, giving a line such as "\tName -> ".
                    string valueToString = string.Format("\t{0} -> {1}", fieldInfo.Name, value);
                    stBuilder.AppendLine(valueToString);
                }

                stBuilder.AppendLine("---------------------------");
                stBuilder.AppendLine("Public properties:");
                // Without binding flags only public properties are returned, static ones included.
                var properties = objType.GetProperties();
                foreach (PropertyInfo propertyInfo in properties)
                {
                    object value = propertyInfo.GetValue(obj, null);
                    string valueToString = string.Format("\t{0} -> {1}", propertyInfo.Name, value);
                    stBuilder.AppendLine(valueToString);
                }

                stBuilder.AppendLine("---------------------------");
                // The whole dump goes out in one call, so it arrives as one block of lines.
                NotifyProgress(stBuilder.ToString());
        }
    }
}
