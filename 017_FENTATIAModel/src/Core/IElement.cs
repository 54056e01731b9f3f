/*
 * Defines the element contract that locations, signals and signal providers inherit, and it is
 * disposable. It carries identity (UId, name, default name, note, path), a family and an object
 * type, and links to a provider, a parent module and a parent location. It also holds address
 * status, used status, visibility and family index. Members with an Undo suffix mirror Name, Note,
 * Provider, ParentMod and ParentLoc, and they sit beside OnGetUndoStatus and OnApplyUndo.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.Element;
using FENTATIA.ObjectModel.OptionModels.Signals.NameProperty;

namespace FENTATIA.Model.Core
{
    public interface IElement:IDisposable
    {
        int UId { get; set; }

        bool CreatedOk { get; set; }

        string Name { get; set; }

        string DefName { get; set; }

        string Note { get; set; }

        string Path { get; set; }

        ElementFamilies Family { get; }
        ObjectTypes.ObjEnum ObjectType { get; set; }

 
        bool DisableUndo { get; set; }

        ElementDataTool ToolElement { get; set; }

        IElement Provider { get; set; }

        IElement ParentMod { get; set; }

        IElement ParentLoc { get; set; }

        //bh use one PropName class only
        NameProperty PropName { get; }

        bool OnGetUndoStatus(bool allign = true);

        AddressStatusEnum AddressStatus { get; set; }

        void SetNameProperty(NameProperty propName, bool init);
        string GetPartNumber();

        
        void UpdateDefaultName(string dName, bool loadOnName = false);

        IElement ProviderUndo { get; set; }
        IElement ParentModUndo { get; set; }
        IElement ParentLocUndo { get; set; }

        string NameUndo { get; set; }
        string NoteUndo { get; set; }

        void OnApplyUndo();

     

        /// <summary>
        /// The setter takes a plain int, while GetUsedStatus returns a UsedEnum.
        /// </summary>
        void SetUsedStatus(int val);

     
        FENTATIA.Common.Used.UsedEnum GetUsedStatus();

        Visibilities Visibility { get; set; }

        bool IsEnabled { get; }

        /// <summary>
        /// FamilyIndex is an int property, and GetFamilyIndex returns it as a string.
        /// </summary>
        int FamilyIndex { get; set; }
        string GetFamilyIndex();

        /// <summary>
        /// Does not duplicate internal elements
        /// </summary>
        /// <returns></returns>
        Element ShallowCopy();
    }
}
