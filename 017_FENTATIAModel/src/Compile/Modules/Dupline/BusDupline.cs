namespace FENTATIA.Model.Compile.Modules.Dupline;

using ObjectModel.OptionModels;
using Core.Modules.Net;
using DuplineItems;
using Core.Modules;
using Assets;

/// <summary>
/// Dupline bus that owns one fast-input map and one fast-output map, both made in the constructor
/// and emptied on each reset. The compile-start step does no work of its own.
/// </summary>
public class BusDupline : BusBase
{
    public MapDuplineFastInput DuplineFastInput; // 120 slots
    public MapDuplineFastOutput DuplineFastOutput; // 111 slots

    public BusDupline(int submasterId)
        : base(submasterId)
    {
        DuplineFastInput = new MapDuplineFastInput();
        DuplineFastOutput = new MapDuplineFastOutput();
    }

    protected override void OnReset()
    {
        DuplineFastInput?.Reset();
        DuplineFastOutput?.Reset();
    }

    protected override void OnCompileStart()
    {
    }
}
