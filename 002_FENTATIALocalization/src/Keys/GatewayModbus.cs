/*
 * Declares localization keys for a Modbus gateway view in the same form as GatewayBacnet: static
 * readonly Key fields in nested static classes, each built with nameof so its text is the field's
 * simple name. Callers reach a key by its class path, such as
 * GatewayModbus.SetMapMode.Layout.Select, while the string itself leaves that path out. No method
 * runs and no field reads another.
 */
using System;
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

public static class GatewayModbus
{
    public static readonly Key CmdApply = nameof(CmdApply);
    public static readonly Key ServerDisable = nameof(ServerDisable);
    public static readonly Key MapConflict = nameof(MapConflict);

    public static class Layout
    {
        public static readonly Key Path = nameof(Path);
        public static readonly Key Function = nameof(Function);
        /// <summary>
        /// Layout.MapMode is a field; inside Layout, nameof(MapMode) names it and not the nested
        /// MapMode class, and both give "MapMode".
        /// </summary>
        public static readonly Key MapMode = nameof(MapMode);
        public static readonly Key MapModeHint = nameof(MapModeHint);
        public static readonly Key RegAddress = nameof(RegAddress);
        public static readonly Key DataType = nameof(DataType);
        public static readonly Key DataTypeHint = nameof(DataTypeHint);
        public static readonly Key UsedStatus = nameof(UsedStatus);
        /// <summary>
        /// The text of this key is "RegStstus", spelled as the field is, so it differs from the
        /// name of the RegStatus class and must be matched letter for letter by any resource entry.
        /// </summary>
        public static readonly Key RegStstus = nameof(RegStstus);
        public static readonly Key VirStatus = nameof(VirStatus);
        public static readonly Key PN = nameof(PN);
        public static readonly Key NA = nameof(NA);
        public static readonly Key Id = nameof(Id);
        public static readonly Key ParId = nameof(ParId);
        public static readonly Key Index = nameof(Index);
    }

    /// <summary>
    /// This RegStatus has no NA key, unlike GatewayBacnet.RegStatus; the only NA in this class is
    /// Layout.NA.
    /// </summary>
    public static class RegStatus
    {
        public static readonly Key Ok = nameof(Ok);
        public static readonly Key Init = nameof(Init);
        public static readonly Key MapConflict = nameof(MapConflict);
        public static readonly Key MapLimitUnder = nameof(MapLimitUnder);
        public static readonly Key MapLimitOver = nameof(MapLimitOver);
        public static readonly Key ErrorMin = nameof(ErrorMin);
        public static readonly Key ErrorMax = nameof(ErrorMax);
        public static readonly Key ErrorInvalid = nameof(ErrorInvalid);
    }

    public static class Tooltip
    {
        public static readonly Key SelectModules = nameof(SelectModules);
        public static readonly Key UnselectModules = nameof(UnselectModules);
        public static readonly Key SelectFunctions = nameof(SelectFunctions);
        public static readonly Key UnselectFunctions = nameof(UnselectFunctions);
        public static readonly Key AssignAutomaticAdd = nameof(AssignAutomaticAdd);
        public static readonly Key SelectFiltered = nameof(SelectFiltered);
        public static readonly Key UnselectFiltered = nameof(UnselectFiltered);
    }

    public static class Filter
    {
        public static readonly Key Title = nameof(Title);
        public static readonly Key HideModules = nameof(HideModules);
        public static readonly Key HideFunctions = nameof(HideFunctions);
        public static readonly Key ShowNotUsedProperties = nameof(ShowNotUsedProperties);
        public static readonly Key HidePublished = nameof(HidePublished);
        public static readonly Key HideUnpublished = nameof(HideUnpublished);
    }

    public static class Publish
    {
        public static readonly Key Title = nameof(Title);

        /// <summary>
        /// Publish.Layout.Publish and Publish.Actions.Publish both yield "Publish"; the per-driver
        /// keys differ in text, such as DriverA in Actions and PublishDriveAHint in Layout.
        /// </summary>
        public static class Layout
        {
            public static readonly Key Publish = nameof(Publish);
            public static readonly Key PublishHint = nameof(PublishHint);
            public static readonly Key StandardPublishHint = nameof(StandardPublishHint);
            public static readonly Key PublishDriveAHint = nameof(PublishDriveAHint);
            public static readonly Key PublishDriveBHint = nameof(PublishDriveBHint);
            public static readonly Key PublishDriveCHint = nameof(PublishDriveCHint);
        }

        public static class Actions
        {
            public static readonly Key Title = nameof(Title);
            public static readonly Key Publish = nameof(Publish);
            public static readonly Key DriverA = nameof(DriverA);
            public static readonly Key DriverB = nameof(DriverB);
            public static readonly Key DriverC = nameof(DriverC);
        }
    }

    /// <summary>
    /// The keys of MapMode (Auto, Manual, FullManual, SlaveVirtual, Unmapped) and those of
    /// SetMapMode.Layout (AutomaticMapping, ManualMapping, VirtualSlave, NotMap) have different
    /// names and so different text; nothing here links one set to the other.
    /// </summary>
    public static class MapMode
    {
        public static readonly Key Title = nameof(Title);
        public static readonly Key Auto = nameof(Auto);
        public static readonly Key Manual = nameof(Manual);
        public static readonly Key FullManual = nameof(FullManual);
        public static readonly Key SlaveVirtual = nameof(SlaveVirtual);
        public static readonly Key Unmapped = nameof(Unmapped);
    }

    public static class SetDataType
    {
        public static readonly Key Title = nameof(Title);
        public static readonly Key SetDefault = nameof(SetDefault);
        /// <summary>
        /// The text is "OvverideDefault", spelled as the field is, so resource entries have to use
        /// that exact spelling.
        /// </summary>
        public static readonly Key OvverideDefault = nameof(OvverideDefault);
    }

    public static class SetMapMode
    {
        public static readonly Key Title = nameof(Title);

        /// <summary>
        /// SetMapMode.Layout is a separate class from the top-level Layout, and the names of its
        /// fields do not overlap with that class.
        /// </summary>
        public static class Layout
        {
            public static readonly Key Select = nameof(Select);
            public static readonly Key AutomaticMapping = nameof(AutomaticMapping);
            public static readonly Key ManualMapping = nameof(ManualMapping);
            public static readonly Key VirtualSlave = nameof(VirtualSlave);
            public static readonly Key NotMap = nameof(NotMap);
        }
    }
}
