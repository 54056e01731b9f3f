using System;
using Newtonsoft.Json;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Cmd
{
    /// <summary>
    /// Asset holding a motor command, stored as Json text.
    /// </summary>
    public class AssetCmd : AssetObject
    {
        public AssetCmd(string name, bool isPersistent, bool isCopyable, ILocalizationKey key)
            : base(name, "AssetCmd", isPersistent, isCopyable)
        {
            LocalizationKey = key;
            Cmd = new ActionMotor();
        }

        public ActionMotor Cmd { get; set; }

        /// <summary>
        /// Takes a copy of the values of the given command (the motor editors' action panels hand it
        /// on as a BaseAction); any other command leaves the defaults.
        /// </summary>
        public void SetFromCmd(BaseAction cmd)
        {
            var copy = new ActionMotor();
            copy.Load(cmd as ActionMotor);
            Cmd = copy;
        }

        public override string GetAsFormattedText()
        {
            return JsonConvert.SerializeObject(Cmd);
        }

        public override void SetFromFormattedText(string encodedSource)
        {
            State |= AssetState.SetFromFormattedText;

            try
            {
                SetFromCmd(JsonConvert.DeserializeObject<ActionMotor>(encodedSource));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        protected override void OnSave()
        {
        }

        protected override void OnCopyValueFrom(Asset source)
        {
            if (source is AssetCmd aSource)
                SetFromCmd(aSource.Cmd);
        }

        public override void LiveDataClean()
        {
        }

        public override void LiveDataStore()
        {
        }
    }
}
