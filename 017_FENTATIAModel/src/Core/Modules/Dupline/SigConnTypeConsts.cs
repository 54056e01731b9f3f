namespace FENTATIA.Model.Core.Modules.Dupline
{
    /// <summary>
    /// How a signal of a simple Dupline module is connected: a fast input or output channel, or a
    /// push channel. These are the connection types CreateModuleSignal takes.
    /// </summary>
    internal static class SigConnTypeConsts
    {
        public const string SimpleFastIN = "SimpleFastIN";
        public const string SimpleFastOUT = "SimpleFastOUT";
        public const string SimplePush = "SimplePush";
    }
}
