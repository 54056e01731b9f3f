#region Using Directives

#endregion //Using Directives

namespace FENTATIA.ObjectModel.Management.CarParkLlpManager
{
    /// <summary>
    /// Explicit values fix the hierarchy levels from Root to Module.
    /// </summary>
    public enum ObjectType
    {
        Root = 0,
        Lane = 1,
        Line = 2,
        Module = 3,
        // The names the lane/line/position manager gives the levels of the bays it places.
        LaneStartWithCarPosition = Root,
        CarLaneWithCarPosition = Lane,
        LaneLineWithCarPosition = Line,
        LaneLinePositionWithCarPosition = Module
    }
}
