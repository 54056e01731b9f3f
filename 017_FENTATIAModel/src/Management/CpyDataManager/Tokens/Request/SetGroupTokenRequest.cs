/*
 * Request token holding one group row for a configuration index. IdParent and IdZoneCounter are
 * strings, while IdGroup and Type are ints. All six values are set once in the constructor and
 * have private setters, so the token cannot be altered afterwards.
 */
using System;

namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class SetGroupTokenRequest : TokenRequest
    {
        public int IdGroup { get; private set; }
        public string Name { get; private set; }
        public string IdParent { get; private set; }
        public string IdZoneCounter { get; private set; }
        public int Type { get; private set; }
        public int ConfigurationIndex { get; private set; }

        public SetGroupTokenRequest(int idGroup, string name, string idParent, string idZoneCounter, int type, int configurationIndex)
        {
            IdGroup = idGroup;
            Name = name;
            IdParent = idParent;
            IdZoneCounter = idZoneCounter;
            Type = type;
            this.ConfigurationIndex = configurationIndex;
        }


    }
}
