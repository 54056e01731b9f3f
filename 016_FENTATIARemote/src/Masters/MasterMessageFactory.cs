using System;
using FENTATIA.Remote.Interfaces;

namespace FENTATIA.Remote.Masters
{
    /// <summary>
    /// Message factory of the sub-master messages; like the other factories it is initialised with
    /// the shared random source of message ids.
    /// </summary>
    public class MasterMessageFactory : IMessageFactory
    {
        private static readonly Lazy<MasterMessageFactory> _instance = new Lazy<MasterMessageFactory>(() => new MasterMessageFactory());
        public static MasterMessageFactory Instance => _instance.Value;
        private Random _random;

        public void Init(Random random)
        {
            _random = random ?? new Random();
        }
    }
}
