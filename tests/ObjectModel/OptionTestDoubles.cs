using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.Tests.ObjectModel
{
    // The id source (temporary ids are negative) and the option store the option models are built
    // against in these tests.
    internal class Ids : IIdHelper
    {
        private int _next = 100;
        public int GetNewId(bool? temp = false) => temp == true ? -_next++ : _next++;
    }

    internal class Options : IOptionManager
    {
        public readonly List<OptionBase> All = new List<OptionBase>();
        public void Add(OptionBase opt) => All.Add(opt);
        public OptionBase Get(int parameterId) => All.FirstOrDefault(o => (o.GetManagedAsset("ParameterId") as AssetInt)?.Value == parameterId);
    }
}
