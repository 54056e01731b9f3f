/*
 * Setup request whose constructor takes nothing; DatabasePath and Language stay null unless set
 * afterwards, for example with an object initializer.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.Management.ModbusDriverEditor.Tokens.Request
{
    public class SetupRequest : TokenRequest
    {
        public SetupRequest() 
        {

        }

        public string DatabasePath { get; set; }

        public string Language { get; set; }
    }
}
