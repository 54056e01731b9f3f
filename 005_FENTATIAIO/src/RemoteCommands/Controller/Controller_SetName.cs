/*
 * Sends a new controller name in the Base64 form that Controller_GetInfo decodes.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.Extensions;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_SetName : ControllerBase
    {
        /// <summary>
        /// The setter stores the value as given, without the Base64 encoding that the string
        /// constructor applies.
        /// </summary>
        public string ControllerNewName
        {
            get { return m_NewName; }
            set { m_NewName = value; }
        }
        private string m_NewName = string.Empty;

        public Controller_SetName() : base(ConfiguratorCommands.Controller_SetName)
        {
        }

        public Controller_SetName(string newName)
            : base(ConfiguratorCommands.Controller_SetName)
        {
            // Encoding happens once, here, so ControllerNewName then returns the encoded text.
            m_NewName = newName.ConvertToBase64String();
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            formatter.WriteObjectAs<string>(m_NewName);
        }
    }
}
