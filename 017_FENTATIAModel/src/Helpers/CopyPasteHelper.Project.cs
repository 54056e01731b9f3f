using System.Linq;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using CoreElement = FENTATIA.Model.Core.IElement;
using LocIndexEnum = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.LocIndexEnum;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Copy of the project's locations, modules and functions by id, as the main panel pastes them:
    /// each copy is inserted in the project, its id is registered in the result (IdMap, CreatedIds)
    /// so the elements copied after it land in the copied locations, and links are copied last.
    /// </summary>
    public partial class CopyPasteHelper
    {
        public static CopyPasteHelper Instance => _instance;

        private static Project.Project CurrProject => Project.Project.GetInstance();

        private static OptionManager Options => OptionManager.Instance;

        /// <summary>
        /// The controller's own bus ports: there is one of each in a project, so they are never copied.
        /// </summary>
        public static bool IsUniquePhysicalMaster(string partNumber)
        {
            return partNumber == "RS485COM1MASTER" || partNumber == "RS485COM2MASTER" || partNumber == "TCPIPMASTERDCT";
        }

        /// <summary>
        /// Copies the location (without what it holds) under the location newOwnerId; returns the copy's id.
        /// </summary>
        public int CopyLocation(int sourceId, int newOwnerId, CopyPasteResult result)
        {
            var source = CurrProject.GetLocation(sourceId) as ILocation;
            var parent = CurrProject.GetLocation(newOwnerId) as ILocation;
            if (source == null || parent == null)
                return 0;

            var copy = FactoryMain.GetLocation(null, parent, (LocIndexEnum)(source.ToolElement?.Index ?? 0));
            CopyNameAndNote(source, copy);
            CurrProject.Insert(copy);
            Register(source, copy, result);
            return copy.UId;
        }

        /// <summary>
        /// Copies the module with its copyable options into the location destinationId, under the
        /// copy of its master when that was copied too.
        /// </summary>
        public void CopyModule(int sourceId, int destinationId, CopyPasteResult result)
        {
            var source = CurrProject.GetModule(sourceId) as IModule;
            var location = CurrProject.GetLocation(destinationId);
            if (source == null || location == null)
                return;

            var copy = FactoryModule.GetNewModule(source.GetPartNumber(), null, false);
            if (copy == null)
                return;

            copy.ParentLoc = location;
            copy.ParentMod = MappedOrSame(source.ParentMod, result, CurrProject.GetModule);
            copy.Provider = MappedOrSame(source.Provider, result, CurrProject.GetModule);
            CopyNameAndNote(source, copy);
            foreach (var option in Options.Options.OfType<ModuleOptionBase>().Where(o => o.Identifier.OwnerId == source.UId).ToList())
            {
                if (Options.Get(copy.UId, option.Identifier.SystemName) is ModuleOptionBase target)
                    target.UpdateFromSerializedObject(option.GetSerializedObject());
            }

            CurrProject.Insert(copy);
            Register(source, copy, result);
            RegisterSignals(source, copy, result);
        }

        /// <summary>
        /// Copies the function with its options, but without the links of its groups (CopyLinks
        /// gives them), into the location destinationId.
        /// </summary>
        public void CopyFunction(int sourceId, int destinationId, CopyPasteResult result)
        {
            var source = CurrProject.GetFunction(sourceId) as IFunction;
            var location = CurrProject.GetLocation(destinationId);
            if (source == null || location == null)
                return;

            var copy = FunHelper.GetFunction(source.GetPartNumber());
            if (copy == null)
                return;

            copy.ParentLoc = location;
            CopyNameAndNote(source, copy);
            foreach (var option in Options.Options.OfType<FunctionOptionBase>()
                         .Where(o => o.Identifier.OwnerId == source.UId && o is not LocalGroupOptions).ToList())
            {
                if (Options.Get(copy.UId, option.Identifier.SystemName) is FunctionOptionBase target)
                    target.UpdateFromSerializedObject(option.GetSerializedObject());
            }

            CurrProject.Insert(copy);
            CurrProject.AddToBeRefreshed(copy.UId);
            Register(source, copy, result);
            RegisterSignals(source, copy, result);
            result?.CopiedFunctions.Add(new CopiedElementInfo(source.UId, copy.UId));
        }

        /// <summary>
        /// Gives each copied function the links of its source's groups: a link to a copied element
        /// goes to its copy, one to an element not copied stays, except an output, which the source
        /// keeps for itself (the link is skipped and reported).
        /// </summary>
        public void CopyLinks(CopyPasteResult result)
        {
            if (result == null)
                return;

            foreach (var copied in result.CopiedFunctions)
            {
                var copyFunction = CurrProject.GetFunction(copied.CopyId);
                foreach (var group in Options.Options.OfType<LocalGroupOptions>().Where(o => o.Identifier.OwnerId == copied.OriginId).ToList())
                {
                    if (Options.Get(copied.CopyId, group.Identifier.SystemName) is not LocalGroupOptions target)
                        continue;

                    target.LinksAsset.SetFromFormattedText(group.LinksAsset.GetAsFormattedText());
                    foreach (var link in target.LinksList.ToList())
                    {
                        if (result.IdMap.TryGetValue(link.Id, out var copyId))
                        {
                            link.Id = copyId;
                        }
                        else if (IsOutput(link.Id))
                        {
                            target.LinksList.Remove(link);
                            result.SkippedLinks.Add(new SkippedLinkInfo(copyFunction?.Name, group.Identifier.SystemName,
                                CurrProject.GetElement(link.Id)?.Name, SkippedLinkReason.OutputNotCopied));
                        }
                    }
                    target.SaveLinks();
                }
            }
            Options.UpdateAllSignalLinks();
        }

        private static bool IsOutput(int signalId)
        {
            var property = (CurrProject.GetSignal(signalId) as ISignal)?.GetSignalProperty();
            return property != null && property.TypeFlag.Value.HasFlag(SignalProperty.SignalTypeEnum.Output);
        }

        private static CoreElement MappedOrSame(CoreElement element, CopyPasteResult result, System.Func<int, CoreElement> get)
        {
            if (element != null && result != null && result.IdMap.TryGetValue(element.UId, out var copyId))
                return get(copyId) ?? element;
            return element;
        }

        /// <summary>
        /// A name the user gave is kept; a default one the copy makes for itself.
        /// </summary>
        private static void CopyNameAndNote(CoreElement source, CoreElement copy)
        {
            if (source.PropName != null && copy.PropName != null && !source.PropName.IsDefault.Value)
            {
                copy.Name = source.Name;
                copy.PropName.Name.Value = source.Name;
                copy.PropName.IsDefault.Value = false;
            }
            copy.Note = source.Note;
        }

        private static void Register(CoreElement source, CoreElement copy, CopyPasteResult result)
        {
            result?.RegisterId(source.UId, copy.UId);
            result?.CreatedIds.Add(copy.UId);
        }

        /// <summary>
        /// The copy's signals stand for the source's signals of the same key, for the links copied later.
        /// </summary>
        private static void RegisterSignals(ISignalProvider source, ISignalProvider copy, CopyPasteResult result)
        {
            if (result == null || source.SignalList == null || copy.SignalList == null)
                return;
            foreach (var pair in source.SignalList)
            {
                if (pair.Value != null && copy.SignalList.TryGetValue(pair.Key, out var copySignal) && copySignal != null)
                    result.RegisterId(pair.Value.UId, copySignal.UId);
            }
        }
    }
}
