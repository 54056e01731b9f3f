/*
 * Shared integer constants: two negative ids, two no-action markers and a cap of 64.
 */
namespace FENTATIA
{
    public static class Defaults
    {
        public const int UIdFnDatabase001 = -10000;
        public const int UIdFormattedNetworks = -11000;
        public const int NoAction = -1;
        public const int NoActionForRoller = 255;
        public const int MaxNumEmAddable = 64;
    }
}
