/*
 * Describes an object type through flags, three tags, a provider enum value, an ordinal and an
 * identity, plus a list of signal entries and optional location modes. Signal entries are either
 * appended unchanged or, for module signals, first stamped with the type's Identity and given a
 * name from the shared ObjectTypeManager instance, based on the signal's variable name, type and
 * index. Only the constructor taking an identity creates the signal list, so after the other
 * constructors ObjecModes must be assigned before anything is added.
 */
using System;
using System.Collections.Generic;

using FENTATIA.ObjectModel.OptionModels.Signals;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes
{
    public class ObjectTypeInfo
    {
        /// <summary>
        /// ProviderObj, PartNumber and ObjecModes keep their type defaults here, so ObjecModes is
        /// null.
        /// </summary>
        public ObjectTypeInfo()
        {
            IsModule = false;
            IsSubmaster = false;
            Tag1 = "";
            Tag2 = "";
            Tag3 = "";
            Identity = "";
            Ordinal = 0;
       }

        /// <summary>
        /// Sets provider and ordinal from the arguments and fixes PartNumber to "ModSignal";
        /// ObjecModes is left null.
        /// </summary>
        public ObjectTypeInfo(ObjectTypes.ObjEnum providerObj, int ordinal, String varName, string varType, string varIndex = "")
        {
            IsModule = false;
            IsSubmaster = false;
            Tag1 = "";
            Tag2 = "";
            Tag3 = "";
            ProviderObj = providerObj;
            Ordinal = ordinal;
            Identity = "";
            PartNumber = "ModSignal";
        }

        /// <summary>
        /// The only constructor that creates ObjecModes, so either Add method can be called right
        /// after it.
        /// </summary>
        public ObjectTypeInfo(ObjectTypes.ObjEnum pObj, int ordinal, string identity = "")
        {
            IsModule = false;
            IsSubmaster = false;
            Tag1 = "";
            Tag2 = "";
            Tag3 = "";
            ProviderObj = pObj;
            Ordinal = ordinal;
            Identity = identity;
            ObjecModes = new List<ObjectSignalInfo>();
        }


        public void AddToFunctionSignalObject(ObjectSignalInfo om)
        {
            ObjecModes.Add(om);

        }

        public void AddToModuleSignalObject(ObjectSignalInfo om) {
            om.sigProp.Identity = Identity;
            // Description is copied from this looked-up name, so the two start out equal before
            // the entry is appended.
            om.DefaultName = ObjectTypeManager.Instance.GetDefaultNameFromVarNameVarType(om.sigProp.SignalVarName, om.sigProp.SignalVarType, om.sigProp.SignalVarIndex);
            om.Description = om.DefaultName;
            ObjecModes.Add(om);
        }


        public bool IsModule { get; set; }
        public bool IsSubmaster { get; set; }
        /// <summary>
        /// No constructor sets IsFunction or IsSignalFunction, so both start false.
        /// </summary>
        public bool IsFunction { get; set; }
        public bool IsSignalFunction { get; set; }
        public string Tag1 { get; set; }
        public string Tag2 { get; set; }
        public string Tag3 { get; set; }

        public ObjectTypes.ObjEnum ProviderObj { get; set; }
        public int Ordinal { get; set; }
        public string PartNumber { get; set; }
        public string Identity { get; set; }
        public string IconPath { get; set; }
        public string DefaultName { get; set; }
        public string Description { get; set; }

        public bool CanChangeSignalTag1 { get; set; }

        public IList<ObjectSignalInfo> ObjecModes { get; set; }
        public IList<ObjectTypeLocMode> Locations { get; set; }
    }

    public class ObjectSignalInfo
    {
        public ObjectSignalInfo()
        {
            // Created up front so AddToModuleSignalObject can write sigProp fields without a null
            // check.
            sigProp = new FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.DefaultSettings();
        }

        public FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.DefaultSettings sigProp { get; set; }

        public string DefaultName { get; set; }
        public string Description { get; set; }

        public bool RequireFastInput { get; set; }
        public bool RequireFastOutput { get; set; }

        public bool RequireAnalogOutpuGroup { get; set; }
    }

    public class ObjectTypeLocMode
    {
        /// <summary>
        /// Arguments map in order to IconPath, DefaultName and Description.
        /// </summary>
        public ObjectTypeLocMode(string i, string n, string d)
        {
            IconPath = i;
            DefaultName = n;
            Description = d;
        }
        public string IconPath { get; set; }
        public string DefaultName { get; set; }
        public string Description { get; set; }
    }



}
