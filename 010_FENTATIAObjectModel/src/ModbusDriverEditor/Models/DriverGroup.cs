/*
 * Models one group of driver variables inside a configuration tree. A group holds its variables,
 * calculation frames, dependency ids, per-language labels and nested subgroups. Assigning
 * GroupType derives the phase, the single-phase flag and the instrument type. Assigning Name
 * mirrors the text into the English label. GetCopy deep-copies a group into a target configuration
 * and picks a fresh id for it. It then copies each subgroup recursively and renumbers the whole
 * subtree consecutively through AssignSubGroupIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
    public class DriverGroup : DriverTreeNode
    {
        private GroupType _groupType;
        private string _name;

        /// <summary>
        /// Every list starts empty rather than null, and DeviceLabels holds one English label with
        /// an empty Desc. The Name setter and GetDefaultDeviceLabel depend on that label. Its
        /// "english" tag is the lower-cased enum name, the same text as
        /// DriverLabel.DefaultLanguage.
        /// </summary>
        public DriverGroup()
        {
            VarList = new List<DriverVar>();
            FrameList = new List<CalculationFrame>();
            Dependencies = new List<int>();

            DeviceLabels = new List<DriverLabel>();
            DeviceLabels.Add(new DriverLabel()
            {
                Lang = VmucDriverLanguageType.ENGLISH.ToString().ToLower(),
                Desc = string.Empty
            });

            SubGroupsList = new List<DriverGroup>();
        }

        /// <summary>
        /// Builds the same initial state as the parameterless constructor and also records the
        /// parent group id, so a list added to one constructor must be added to both.
        /// </summary>
        public DriverGroup(int idDrvGroupParent)
        {
            IdDriverGroupParent = idDrvGroupParent;
            VarList = new List<DriverVar>();
            FrameList = new List<CalculationFrame>();
            Dependencies = new List<int>();

            DeviceLabels = new List<DriverLabel>();
            DeviceLabels.Add(new DriverLabel()
            {
                Lang = VmucDriverLanguageType.ENGLISH.ToString().ToLower(),
                Desc = string.Empty
            });

            SubGroupsList = new List<DriverGroup>();
        }

        public List<int> Dependencies { get; set; }
        public List<DriverLabel> DeviceLabels { get; set; }
        public List<DriverGroup> SubGroupsList { get; set; }
        public List<DriverVar> VarList;
        public List<CalculationFrame> FrameList;

        public long IdDriver { get; set; }
        public int IdDriverConfig { get; set; }
        public int IdDriverGroup { get; set; }
        public int IdDriverGroupParent { get; set; }

        public CategoryType Category { get; set; } //Categoría
        public InstrumType InstrumType { get; private set; } //Tipo de instrumento

        public int PhaseId { get; set; } //0 for unset, 1 for L1, 2 for L2, and 3 for L3

        public GroupType GroupType //Tipo de grupo de variables
        {
            get { return _groupType; }
            // Setting GroupType overwrites PhaseId, IsMonoPhase and InstrumType, so an explicit
            // PhaseId must be assigned after GroupType or it is lost. Example: FIXED_L2 gives
            // PhaseId 2, IsMonoPhase true and IT_ENERGYM.
            set
            {
                GroupPhaseIdSet(value);
                InstrumTypeSet(value);
                _groupType = value;
            }
        }

        /// <summary>
        /// Only DIGITAL_OUT and ANALOGUE_OUT count as output groups; every other type returns
        /// false.
        /// </summary>
        public bool IsOutputGroup
        {
            //This group provides outputs: digital or analog out group type
            get
            {
                switch (GroupType)
                {
                    case GroupType.DIGITAL_OUT:
                    case GroupType.ANALOGUE_OUT:
                        return true;
                }
                return false;
            }
        }

        public bool IsMonoPhase { get; private set; }

        public string Name
        {
            get => _name;
            set
            {
                // Only a changed value reaches the English label's Desc. Editing that label
                // directly does not update _name, so Name and GetDefaultGroupName can differ. When
                // no English label exists, the name is kept only in the field.
                if (_name != value)
                {
                    _name = value;

                    DriverLabel dl = GetDefaultDeviceLabel();
                    if (dl != null)
                        dl.Desc = _name;
                }
            }
        }

        public DriverLabel GetDefaultDeviceLabel()
        {
            // Matches the lower-cased enum name, such as "english", exactly. It returns null when
            // no label carries that tag and throws if DeviceLabels itself is null.
            return DeviceLabels.FirstOrDefault(l => l.Lang == VmucDriverLanguageType.ENGLISH.ToString().ToLower());
        }

        public string GetDefaultGroupName()
        {
            // Returns an empty string when there is no English label; a label whose Desc is null
            // still returns null.
            if (GetDefaultDeviceLabel() != null)
                return GetDefaultDeviceLabel().Desc;
            return string.Empty;
        }

        public bool Enable { get; set; } //Activar grupo
        public bool Contributive { get; set; }
        public int WriteFrameRefreshTimer { get; set; }

        public WriteFrameInitMode WriteFrameInitMode { get; set; }

        public bool IsDugDigital
        {
            get
            {
                // True only when the group type is DIGITAL_IN or DIGITAL_OUT and the tree's root
                // node has source SD2DUG24.
                var rootParentNode = GetAncestorRootNode();

                if (rootParentNode.Source == DriverSource.SD2DUG24)
                {
                    if (GroupType == GroupType.DIGITAL_OUT || GroupType == GroupType.DIGITAL_IN)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool IsGroupTemplate { get; set; } = false;

        public bool IsTemplateOffset { get; set; } = false;
        public int TemplateOffset { get; set; } = 0;

        public bool UseStrictFrames { get; set; } = false;




        /// <summary>
        /// CFGMONODIFF, CFGMONOSAME and FIXED_L1 give phase 1, FIXED_L2 gives 2 and FIXED_L3 gives
        /// 3, each marking the group single-phase. Every other type clears IsMonoPhase and resets
        /// PhaseId to 0 (unset).
        /// </summary>
        private int GroupPhaseIdSet(GroupType groupType)
        {
            switch (groupType)
            {
                case GroupType.CFGMONODIFF:
                case GroupType.CFGMONOSAME:
                case GroupType.FIXED_L1:
                    IsMonoPhase = true;
                    return PhaseId = 1;

                case GroupType.FIXED_L2:
                    IsMonoPhase = true;
                    return PhaseId = 2;

                case GroupType.FIXED_L3:
                    IsMonoPhase = true;
                    return PhaseId = 3;

                default:
                    IsMonoPhase = false;
                    return PhaseId = 0;
            }
        }

        /// <summary>
        /// Single-phase and TRIPHASE groups both map to an energy meter, GENERIC and NRG_SLAVE both
        /// map to generic, and any type not listed becomes UNKNOWN.
        /// </summary>
        private InstrumType InstrumTypeSet(GroupType groupType)
        {
            switch (groupType)
            {
                case GroupType.CFGMONODIFF:
                case GroupType.CFGMONOSAME:
                case GroupType.FIXED_L1:
                case GroupType.FIXED_L2:
                case GroupType.FIXED_L3:
                    return InstrumType = InstrumType.IT_ENERGYM;

                case GroupType.TRIPHASE:
                    return InstrumType = InstrumType.IT_ENERGYM;

                case GroupType.DC:
                    return InstrumType = InstrumType.IT_ENERGYM_DC;

                case GroupType.INVERTER:
                    return InstrumType = InstrumType.IT_INVERTER;

                case GroupType.GENERIC:
                case GroupType.NRG_SLAVE:
                    return InstrumType = InstrumType.IT_GENERIC;

                case GroupType.DIGITAL_IN:
                    return InstrumType = InstrumType.IT_DIGITAL_IN;

                case GroupType.DIGITAL_OUT:
                    return InstrumType = InstrumType.IT_DIGITAL_OUT;

                case GroupType.ANALOGUE_OUT:
                    return InstrumType = InstrumType.IT_ANALOGUE_OUT;

                default:
                    return InstrumType = InstrumType.UNKNOWN;
            }
        }

        /// <summary>
        /// Copies into newParent, or into this group's own configuration when newParent is null; in
        /// that case Parent must be a DriverConfiguration or the cast throws. The copy takes the
        /// target's IdDriver and configuration id. Labels, variables, dependencies and subgroups
        /// are copied, and frames only when copyFrames is true.
        /// </summary>
        public DriverGroup GetCopy(DriverConfiguration newParent = null, bool copyFrames = false)
        {
            DriverConfiguration recyParent;

            long idDriver;
            int idDriverConfig;

            int newNewIdDrvGroup = IdDriverGroup;

            if (newParent != null)
            {
                recyParent = newParent;
                idDriver = newParent.IdDriver;
                idDriverConfig = newParent.IdDrvConfig;
            }
            else
            {
                recyParent = (DriverConfiguration)Parent;
                idDriver = IdDriver;
                idDriverConfig = IdDriverConfig;
            }

            // The new id is one more than the highest IdDriverGroup in the target configuration,
            // but only if that maximum is larger than this group's own id or the own id is already
            // in use there. Example: own id 4 and
            // existing ids 2, 7 give 8. Own id 9 and existing ids 2, 7 keep 9.
            int newId = newNewIdDrvGroup;
            bool ownIdTaken = false;

            foreach (DriverGroup decGroup in recyParent.GroupListFull)
            {
                if (decGroup.IdDriverGroup == newNewIdDrvGroup)
                {
                    ownIdTaken = true;
                }
                if (decGroup.IdDriverGroup > newId)
                {
                    newId = decGroup.IdDriverGroup;
                }
            }
            if (newId > newNewIdDrvGroup || ownIdTaken)
            {
                newNewIdDrvGroup = newId + 1;
            }

            // Order in this initializer matters. GroupType runs its derivation first, and the
            // later InstrumType, IsMonoPhase and PhaseId assignments replace the derived values
            // with this group's own, which preserves a manually set PhaseId. Name fills the
            // constructor's English label.
            DriverGroup newSt = new DriverGroup()
            {
                Parent = recyParent,
                IdDriver = idDriver,
                IdDriverConfig = idDriverConfig,
                IdDriverGroup = newNewIdDrvGroup,

                Enable = Enable,
                Category = Category,
                Contributive = Contributive,
                GroupType = GroupType,
                InstrumType = InstrumType,
                IsMonoPhase = IsMonoPhase,
                Name = Name,
                PhaseId = PhaseId,
                IsGroupTemplate = IsGroupTemplate,
                IsTemplateOffset = IsTemplateOffset,
                TemplateOffset = TemplateOffset,
                UseStrictFrames = UseStrictFrames,
                WriteFrameRefreshTimer = WriteFrameRefreshTimer,
                WriteFrameInitMode = WriteFrameInitMode,
                Dependencies = Dependencies != null ? new List<int>(Dependencies) : null
            };

            // When this group has no label list, the copy keeps the constructor's English label,
            // which now holds Name.
            if (DeviceLabels != null)
            {
                newSt.DeviceLabels = new List<DriverLabel>();

                foreach (DriverLabel dl in this.DeviceLabels)
                {
                    DriverLabel newDl = dl.GetCopy();

                    newSt.DeviceLabels.Add(newDl);
                }
            }

            // A null source VarList leaves the copy with its constructor's empty list. VarList and
            // SubGroupsList of a copy are therefore never null, which AssignSubGroupIds relies on
            // when it walks copied subgroups.
            if (this.VarList != null)
            {
                newSt.VarList = new List<DriverVar>();

                foreach (DriverVar groupVar in this.VarList)
                {
                    DriverVar newVar = groupVar.GetCopy(newSt);
                    newVar.Parent = newSt;
                    newSt.VarList.Add(newVar);
                }
            }

            if (this.SubGroupsList != null)
            {
                newSt.SubGroupsList = new List<DriverGroup>();

                foreach (DriverGroup subGroup in SubGroupsList)
                {
                    // Subgroups are copied against the configuration and renumbered after the new
                    // group below. Their frames are never copied. Parent is then
                    // pointed at the new group.
                    DriverGroup newSubGroup = subGroup.GetCopy(recyParent, false);    //relaying parent is the configuration
                    newSubGroup.Parent = newSt; //new subgroup parent is set to the newly created group
                    newSt.SubGroupsList.Add(newSubGroup);
                }

                // Ids follow depth-first order after the new group's id, replacing whatever each
                // recursive GetCopy picked. Example: new id 8 with subgroups A (containing A1) and
                // B gives A 9, A1 10 and B 11.
                AssignSubGroupIds(newSt, newNewIdDrvGroup);
            }

            // Without copyFrames, the copy keeps the empty frame list from its constructor.
            if (copyFrames && this.FrameList != null)
            {

                newSt.FrameList = new List<CalculationFrame>();

                foreach (CalculationFrame ucsFrame in this.FrameList)
                {
                    newSt.FrameList.Add(ucsFrame.GetCopy());
                }
            }

            return newSt;
        }

        /// <summary>
        /// Returns the last id handed out so the caller continues numbering after a whole subtree.
        /// With lastId 8 and one subgroup holding two children, the ids are 9, 10 and 11, and the
        /// method returns 11.
        /// </summary>
        private static int AssignSubGroupIds(DriverGroup group, int lastId)
        {
            foreach (DriverGroup subGroup in group.SubGroupsList)
            {
                subGroup.IdDriverGroup = ++lastId;
                // Its variables and their rules were copied with the old id, so they follow it.
                foreach (DriverVar subVar in subGroup.VarList)
                {
                    subVar.IdDriverGroup = lastId;
                    subVar.Rules?.ForEach(rule => rule.IdDrvGroup = lastId);
                }
                lastId = AssignSubGroupIds(subGroup, lastId);
            }
            return lastId;
        }

        /// <summary>
        /// Copies scalar settings only. Ids, Parent, Dependencies, the write-frame settings and the
        /// variable, frame and subgroup lists stay at constructor defaults. The only label is the
        /// English one, filled from Name.
        /// </summary>
        public DriverGroup MakeShallowCopy()
        {
            DriverGroup copy = new DriverGroup()
            {
                Enable = Enable,
                Category = Category,
                Contributive = Contributive,
                GroupType = GroupType,
                InstrumType = InstrumType,
                IsMonoPhase = IsMonoPhase,
                Name = Name,
                PhaseId = PhaseId,
                IsGroupTemplate = IsGroupTemplate,
                IsTemplateOffset = IsTemplateOffset,
                TemplateOffset = TemplateOffset,
                UseStrictFrames = UseStrictFrames
            };

            return copy;
        }

        //This listing includes only shallow properties for generic classes
        public static bool IsComparableProperty(string name)
        {
            switch (name)
            {
                case "Enable":
                case "Name":
                case "IsGroupTemplate":
                case "UseStrictFrames":
                case "IsTemplateOffset":
                case "TemplateOffset":
                case "IsMonoPhase":
                case "PhaseId":
                case "GroupType":
                    return true;
            }
            return false;
        }
    }
}
