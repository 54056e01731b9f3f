/*
 * Declares localization keys for a BACnet gateway view as static readonly Key fields grouped in
 * nested static classes, each value made by nameof so its text is the field's simple name. Groups
 * nest up to two levels deep, as in Cov.Flayout or Instance.Actions, but the nesting never reaches
 * the strings, so many keys in different groups carry the same text. Nothing runs beyond static
 * field initialization, and no field reads another.
 */
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

public static class GatewayBacnet
{
    /// <summary>
    /// CmdApply, ServerDisable and MapConflict give the same three strings as the top-level keys of
    /// GatewayModbus, because both classes name these fields alike.
    /// </summary>
    public static readonly Key CmdApply = nameof(CmdApply);
    public static readonly Key ServerDisable = nameof(ServerDisable);
    /// <summary>
    /// This MapConflict and RegStatus.MapConflict both give "MapConflict", so the two keys carry
    /// identical text.
    /// </summary>
    public static readonly Key MapConflict = nameof(MapConflict);
    public static readonly Key MaxSignalsUsed = nameof(MaxSignalsUsed);

    public static class Tooltip
    {
        public static readonly Key SelectModules = nameof(SelectModules);
        public static readonly Key UnselectModules = nameof(UnselectModules);
        public static readonly Key SelectFunctions = nameof(SelectFunctions);
        public static readonly Key UnselectFunctions = nameof(UnselectFunctions);
        public static readonly Key SelectFiltered = nameof(SelectFiltered);
        public static readonly Key UnselectFiltered = nameof(UnselectFiltered);
    }

    /// <summary>
    /// RegStatus is both this nested class and a field inside Filter; within Filter,
    /// nameof(RegStatus) names that field, and in either case the text is "RegStatus".
    /// </summary>
    public static class RegStatus
    {
        /// <summary>
        /// NA gives "NA", the same text as Filter.NA.
        /// </summary>
        public static readonly Key NA = nameof(NA);
        public static readonly Key Ok = nameof(Ok);
        public static readonly Key MapConflict = nameof(MapConflict);
        public static readonly Key OverRange = nameof(OverRange);
    }

    public static class Filter
    {
        public static readonly Key Title = nameof(Title);
        public static readonly Key HideModules = nameof(HideModules);
        public static readonly Key HideFunctions = nameof(HideFunctions);
        public static readonly Key HidePublished = nameof(HidePublished);
        public static readonly Key HideUnpublished = nameof(HideUnpublished);
        public static readonly Key ShowNotUsedProperty = nameof(ShowNotUsedProperty);
        public static readonly Key Path = nameof(Path);
        public static readonly Key Name = nameof(Name);
        public static readonly Key ObjectType = nameof(ObjectType);
        /// <summary>
        /// Several Filter keys come in pairs, a name and the same name ending in Hint, such as
        /// ObjectType and ObjectTypeHint; each half is its own key with its own text.
        /// </summary>
        public static readonly Key ObjectTypeHint = nameof(ObjectTypeHint);
        public static readonly Key InstanceNumber = nameof(InstanceNumber);
        public static readonly Key InstanceNumberHint = nameof(InstanceNumberHint);
        public static readonly Key COV = nameof(COV);
        public static readonly Key WritePriority = nameof(WritePriority);
        public static readonly Key PN = nameof(PN);
        public static readonly Key MIN = nameof(MIN);
        public static readonly Key MAX = nameof(MAX);
        /// <summary>
        /// Resolution gives "Resolution"; the Flayout classes of Cov and Priority use Resolution1
        /// through Resolution0001 instead, whose digits stay in the key text exactly as written.
        /// </summary>
        public static readonly Key Resolution = nameof(Resolution);
        public static readonly Key UnitLabel = nameof(UnitLabel);
        public static readonly Key Publish = nameof(Publish);
        public static readonly Key UsedStatus = nameof(UsedStatus);
        public static readonly Key RegStatus = nameof(RegStatus);
        public static readonly Key NA = nameof(NA);
        public static readonly Key ID = nameof(ID);
        public static readonly Key ParId = nameof(ParId);
    }

    public static class Publish
    {
        /// <summary>
        /// Title in Publish and Title in Publish.Actions both give "Title", as do the Title fields
        /// of Filter, Cov, Priority, Instance and their Actions classes, because nameof returns
        /// only the simple name.
        /// </summary>
        public static readonly Key Title = nameof(Title);

        public static class Actions
        {
            public static readonly Key Title = nameof(Title);
            /// <summary>
            /// Inside Actions, nameof(Publish) refers to this field and not to the enclosing
            /// Publish class, though both names give "Publish".
            /// </summary>
            public static readonly Key Publish = nameof(Publish);
            /// <summary>
            /// nameof(Unpublish) gives "Unpublish", so Unpublish looks up its own resource, separate
            /// from Publish. The same holds in the Cov, Priority and Instance Actions
            /// classes.
            /// </summary>
            public static readonly Key Unpublish = nameof(Unpublish);
        }
    }

    public static class Cov
    {
        public static readonly Key Title = nameof(Title);

        /// <summary>
        /// Cov.Flayout and Priority.Flayout declare the same four Resolution keys, so
        /// Cov.Flayout.Resolution01 and Priority.Flayout.Resolution01 hold identical text; only
        /// their title keys, TitlePublishActions and TitlePriority, differ.
        /// </summary>
        public static class Flayout
        {
            public static readonly Key TitlePublishActions = nameof(TitlePublishActions);
            public static readonly Key Resolution1 = nameof(Resolution1);
            public static readonly Key Resolution01 = nameof(Resolution01);
            public static readonly Key Resolution001 = nameof(Resolution001);
            public static readonly Key Resolution0001 = nameof(Resolution0001);
        }

        public static class Actions
        {
            public static readonly Key Title = nameof(Title);
            public static readonly Key Publish = nameof(Publish);
            public static readonly Key Unpublish = nameof(Unpublish);
        }
    }

    public static class Priority
    {
        public static readonly Key Title = nameof(Title);

        public static class Flayout
        {
            public static readonly Key TitlePriority = nameof(TitlePriority);
            public static readonly Key Resolution1 = nameof(Resolution1);
            public static readonly Key Resolution01 = nameof(Resolution01);
            public static readonly Key Resolution001 = nameof(Resolution001);
            public static readonly Key Resolution0001 = nameof(Resolution0001);
        }

        public static class Actions
        {
            public static readonly Key Title = nameof(Title);
            public static readonly Key Publish = nameof(Publish);
            public static readonly Key Unpublish = nameof(Unpublish);
        }
    }

    public static class Instance
    {
        public static readonly Key Title = nameof(Title);

        /// <summary>
        /// After its first three keys, Instance.Flayout lists eight object kinds, from AnalogInput
        /// to BitString, each as a name key followed by a matching Hint key.
        /// </summary>
        public static class Flayout
        {
            public static readonly Key TitleChangeValue = nameof(TitleChangeValue);
            public static readonly Key ChangeNum = nameof(ChangeNum);
            public static readonly Key ChangeOverwriteMode = nameof(ChangeOverwriteMode);
            public static readonly Key AnalogInput = nameof(AnalogInput);
            public static readonly Key AnalogInputHint = nameof(AnalogInputHint);
            public static readonly Key AnalogOutput = nameof(AnalogOutput);
            public static readonly Key AnalogOutputHint = nameof(AnalogOutputHint);
            public static readonly Key AnalogValue = nameof(AnalogValue);
            public static readonly Key AnalogValueHint = nameof(AnalogValueHint);
            public static readonly Key BinaryInput = nameof(BinaryInput);
            public static readonly Key BinaryInputHint = nameof(BinaryInputHint);
            public static readonly Key BinaryOutput = nameof(BinaryOutput);
            public static readonly Key BinaryOutputHint = nameof(BinaryOutputHint);
            public static readonly Key MultistateInput = nameof(MultistateInput);
            public static readonly Key MultistateInputHint = nameof(MultistateInputHint);
            public static readonly Key MultistateOutput = nameof(MultistateOutput);
            public static readonly Key MultistateOutputHint = nameof(MultistateOutputHint);
            public static readonly Key BitString = nameof(BitString);
            public static readonly Key BitStringHint = nameof(BitStringHint);
        }

        public static class Actions
        {
            public static readonly Key Title = nameof(Title);
            public static readonly Key Publish = nameof(Publish);
            public static readonly Key Unpublish = nameof(Unpublish);
        }
    }
}
