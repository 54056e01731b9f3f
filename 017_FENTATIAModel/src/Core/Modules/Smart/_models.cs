/*
 * Defines one module class per device part number for the SmartDupline network. Each class derives
 * from BaseSmart and supplies its identity, its property set, its signal list and two fixed
 * figures through protected override hooks. In every class, a static GetInstance factory and a
 * public constructor both pass the nullable id and temp straight to BaseSmart, so the two ways of
 * creating an instance give the same result. The overrides share no fields and never call one
 * another: they either write PartNumber, Family and NetFamily, or hand `this` to ModuleHelper,
 * which builds the properties, signals and groups. Three classes also build an electrical Load
 * group and create seven more signals under it, but only when the helper returns a group.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.Remote;

namespace FENTATIA.Model.Core.Modules.Smart
{
    /// <summary>
    /// Motion detector module. Its signal list holds a status signal, three Pir signals, a lux
    /// signal and two LED outputs. PNSBQP360L24MFO below repeats this layout with its own enum
    /// members, so keeping the two classes alike means editing both.
    /// </summary>
    class PNSBQP360L24MF : BaseSmart
    {
        /// <summary>
        /// Returns a new object on every call and never a shared one. It adds no logic of its own
        /// beyond the constructor.
        /// </summary>
        public static PNSBQP360L24MF GetInstance(int? id, bool? temp)
        {
            return new PNSBQP360L24MF(id, temp);
        }

        /// <summary>
        /// Both arguments may be null and reach BaseSmart unchanged. The body is empty, and nothing
        /// in this document calls the On hooks below, so any set-up they do depends on the base
        /// class calling them.
        /// </summary>
        public PNSBQP360L24MF(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Sets the three identity values for this module: the part number string, the motion
        /// detector element family and the SmartDupline network family.
        /// </summary>
        protected override void OnInitModule()
        {
            PartNumber = "SBQP360L24MF";
            Family = ElementFamilies.Module__MotionDetector;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        /// <summary>
        /// Builds the property set from this module's ObjEnum member and two string keys.
        /// StatusSmartDevice is shared by every class in this document, while PirSBQP360L24Mod is
        /// shared only with the MFO variant. The last two arguments are always null here.
        /// </summary>
        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(
                this,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MF,
                "StatusSmartDevice",
                "PirSBQP360L24Mod",
                null,
                null
                );
        }

        /// <summary>
        /// Creates the signals in a fixed order and forwards temp to every call. Only the three Pir
        /// signals pass a fourth string key; the status, lux and LED signals use the three-argument
        /// form.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status is created first, as in every class in this document.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MFStatus
                );
            // Presence, movement and alarm each use the Def enum member together with their own
            // Std key.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MFPirPresenceDef,
                "StdPirPresence"
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MFPirMovementDef,
                "StdPirMovement"
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MFPirAlarmDef,
                "StdPirAlarm"
                );
            // The lux signal uses the three-argument form with no extra key. The enum member name
            // is used as it stands.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MFLuxRangeL_0_80K
                );
            // The white and blue LED outputs share the DigOutLed naming and differ only in their
            // final enum suffix.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MFDigOutLedLedWhite
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MFDigOutLedLedBlue
                );
        }

        /// <summary>
        /// Returns a constant that depends on neither id, temp nor the signals created above. The
        /// value 5.5 is shared only with the MFO variant and is exceeded only by SH2RE16A4 at 6.2.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 5.5;
        }

        /// <summary>
        /// Both motion detector classes return 5.0 here, and every other class in this document
        /// returns 4.5.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 5.0;
        }
    }

    /// <summary>
    /// Differs from PNSBQP360L24MF only in its PartNumber string and in the ObjEnum members it
    /// passes. The property keys, signal order, extra keys and both constants are the same.
    /// </summary>
    class PNSBQP360L24MFO : BaseSmart
    {
        /// <summary>
        /// Like the sibling factory, it creates a fresh instance on every call with no extra
        /// set-up.
        /// </summary>
        public static PNSBQP360L24MFO GetInstance(int? id, bool? temp)
        {
            return new PNSBQP360L24MFO(id, temp);
        }

        /// <summary>
        /// Forwards id and temp unchanged; all further set-up depends on the hooks below.
        /// </summary>
        public PNSBQP360L24MFO(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            // Only this string differs from the sibling's OnInitModule. The family and network
            // family are the same.
            PartNumber = "SBQP360L24MFO";
            Family = ElementFamilies.Module__MotionDetector;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            // Passes the same two string keys as PNSBQP360L24MF, so the SBQP360L24MFO ObjEnum
            // member is the only thing that tells the two property sets apart.
            ModuleHelper.CreateModuleProperties(
                this,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MFO,
                "StatusSmartDevice",
                "PirSBQP360L24Mod",
                null,
                null
                );
        }

        /// <summary>
        /// Creates the same seven signals in the same order as the sibling, each from the enum
        /// member with the SBQP360L24MFO prefix.
        /// </summary>
        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MFOStatus
                );
            // The three Pir signals again carry the Std keys. The remaining four use the
            // three-argument form.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MFOPirPresenceDef,
                "StdPirPresence"
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MFOPirMovementDef,
                "StdPirMovement"
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MFOPirAlarmDef,
                "StdPirAlarm"
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MFOLuxRangeL_0_80K
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MFODigOutLedLedWhite
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SBQP360L24MFODigOutLedLedBlue
                );
        }

        /// <summary>
        /// Matches the sibling's 5.5.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 5.5;
        }

        /// <summary>
        /// Matches the sibling's 5.0 rather than the 4.5 used by the other modules.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 5.0;
        }
    }

    /// <summary>
    /// Dimmer module with four outputs. Each output signal is created by its own call with the
    /// shared Dimmer10V key, so adding a channel means adding another call with the next DimmerOut
    /// member.
    /// </summary>
    class PNSH2D10V424 : BaseSmart
    {
        /// <summary>
        /// Static factory returning a new instance each time.
        /// </summary>
        public static PNSH2D10V424 GetInstance(int? id, bool? temp)
        {
            return new PNSH2D10V424(id, temp);
        }

        /// <summary>
        /// Passes both nullable arguments through unchanged; the body is empty.
        /// </summary>
        public PNSH2D10V424(int? id, bool? temp) : base(id, temp)
        {
        }

        /// <summary>
        /// Uses the dimmer element family. The single-signal dimmers below share this family but
        /// have different part numbers and signal sets.
        /// </summary>
        protected override void OnInitModule()
        {
            PartNumber = "SH2D10V424";
            Family = ElementFamilies.Module__Dimmer;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            // SinSimple is the second key here. SH2D500W1230, SH2D500WE230, SH2EM16A230 and
            // SH2RE16A4 use the same key.
            ModuleHelper.CreateModuleProperties(
                this,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D10V424,
                "StatusSmartDevice",
                "SinSimple",
                null,
                null
                );
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status uses the three-argument form with no extra key.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D10V424Status
                );
            // Out1 through Out4 differ only in their enum member. Each receives the Dimmer10V key
            // and the same temp value.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D10V424DimmerOut1,
                "Dimmer10V"
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D10V424DimmerOut2,
                "Dimmer10V"
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D10V424DimmerOut3,
                "Dimmer10V"
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D10V424DimmerOut4,
                "Dimmer10V"
                );
        }

        /// <summary>
        /// Returns 2.0 for this four-output dimmer, against 1.0 for the two dimmer classes that
        /// create a single DimmerDef signal.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 2.0;
        }

        /// <summary>
        /// Returns 4.5, like every class here except the two motion detectors.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Dimmer with a single DimmerSmart signal and no Load group. PNSH2D500WE230 keeps the same
    /// family, property keys and first two signals, and adds the group.
    /// </summary>
    class PNSH2D500W1230 : BaseSmart
    {
        /// <summary>
        /// Static factory returning a new instance each time.
        /// </summary>
        public static PNSH2D500W1230 GetInstance(int? id, bool? temp)
        {
            return new PNSH2D500W1230(id, temp);
        }

        /// <summary>
        /// Forwards id and temp to BaseSmart without change.
        /// </summary>
        public PNSH2D500W1230(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            // This part number is the only identity value that differs from PNSH2D500WE230.
            PartNumber = "SH2D500W1230";
            Family = ElementFamilies.Module__Dimmer;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            // Uses the SinSimple key, like the four-output dimmer.
            ModuleHelper.CreateModuleProperties(
                this,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D500W1230,
                "StatusSmartDevice",
                "SinSimple",
                null,
                null
                );
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status comes first, in the three-argument form.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D500W1230Status
                );
            // The single dimmer signal uses the Def enum member and the DimmerSmart key, not the
            // numbered DimmerOut members and Dimmer10V key of the four-output class.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D500W1230DimmerDef,
                "DimmerSmart"
                );
        }

        /// <summary>
        /// Returns 1.0, the same as the variant with the Load group.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 1.0;
        }

        /// <summary>
        /// Returns 4.5.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Same as PNSH2D500W1230 in identity, properties and first two signals, plus an electrical
    /// Load group whose seven signals are created only once the group exists.
    /// </summary>
    class PNSH2D500WE230 : BaseSmart
    {
        /// <summary>
        /// Static factory returning a new instance each time.
        /// </summary>
        public static PNSH2D500WE230 GetInstance(int? id, bool? temp)
        {
            return new PNSH2D500WE230(id, temp);
        }

        /// <summary>
        /// Passes id and temp through unchanged.
        /// </summary>
        public PNSH2D500WE230(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            // Differs from PNSH2D500W1230 only in this part number.
            PartNumber = "SH2D500WE230";
            Family = ElementFamilies.Module__Dimmer;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            // The property keys are the same as the variant without the Load group.
            ModuleHelper.CreateModuleProperties(
                this,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D500WE230,
                "StatusSmartDevice",
                "SinSimple",
                null,
                null
                );
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status and dimmer signals are created before the group, so they exist whatever
            // CreateGroupProperty returns.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D500WE230Status
                );
            // Uses the same Def member and DimmerSmart key pattern as PNSH2D500W1230.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D500WE230DimmerDef,
                "DimmerSmart"
                );
            // Builds the Load group with this module passed twice and temp forwarded. The numeric,
            // GroupType and boolean arguments are identical in all three classes that build this
            // group. The returned IGroup is kept so it can be handed to the next seven signals.
            IGroup fmod_1 = ModuleHelper.CreateGroupProperty(
                this,
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.GroupLoad,
                "Load",
                0,
                1,
                GroupType.Electrical,
                0,
                false
                );
            // If the helper returns null, all seven group signals are skipped, no error is raised,
            // and the module keeps only its status and dimmer signals.
            if (fmod_1 != null)
            {
                // Each group signal passes null for the string key and the group as a fifth
                // argument, unlike the keyed signals created above.
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D500WE230DctkWhl1Def,
                    null,
                    fmod_1
                    );
                // The seven members share the Dct prefix and the l1 marker. They are created in
                // the same order in every class that builds this group: kWh, kW, kVA, kvar, V, A,
                // then PF.
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D500WE230DctkWl1Def,
                    null,
                    fmod_1
                    );
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D500WE230DctkVAl1Def,
                    null,
                    fmod_1
                    );
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D500WE230Dctkvarl1Def,
                    null,
                    fmod_1
                    );
                // From this call on, the enum members drop the k after Dct; the names are used as
                // they stand.
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D500WE230DctVl1nDef,
                    null,
                    fmod_1
                    );
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D500WE230DctAl1Def,
                    null,
                    fmod_1
                    );
                // PF is the last of the seven group signals, here and in the other two classes
                // with a Load group.
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2D500WE230DctPFl1Def,
                    null,
                    fmod_1
                    );
            }
        }

        /// <summary>
        /// Returns 1.0, the same as the variant without the group, so the extra signals do not
        /// change this constant.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 1.0;
        }

        /// <summary>
        /// Returns 4.5.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Has no output or input signal of its own. After the status signal, everything it creates
    /// comes from the Load group, so a null group leaves it with the status signal alone.
    /// </summary>
    class PNSH2EM16A230 : BaseSmart
    {
        /// <summary>
        /// Static factory returning a new instance each time.
        /// </summary>
        public static PNSH2EM16A230 GetInstance(int? id, bool? temp)
        {
            return new PNSH2EM16A230(id, temp);
        }

        /// <summary>
        /// Forwards both nullable arguments unchanged.
        /// </summary>
        public PNSH2EM16A230(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SH2EM16A230";
            // Shares Module__ReleModule with the relay classes below.
            Family = ElementFamilies.Module__ReleModule;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            // Uses the SinSimple key.
            ModuleHelper.CreateModuleProperties(
                this,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2EM16A230,
                "StatusSmartDevice",
                "SinSimple",
                null,
                null
                );
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status is the only signal created outside the group block.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2EM16A230Status
                );
            // Passes the same arguments as in PNSH2D500WE230. The IGroup result decides whether
            // the block below runs.
            IGroup fmod_1 = ModuleHelper.CreateGroupProperty(
                this,
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.GroupLoad,
                "Load",
                0,
                1,
                GroupType.Electrical,
                0,
                false
                );
            // A null group leaves this module with just its status signal.
            if (fmod_1 != null)
            {
                // The same seven Dct members, in the same order, each passing null for the key and
                // the group as the fifth argument.
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2EM16A230DctkWhl1Def,
                    null,
                    fmod_1
                    );
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2EM16A230DctkWl1Def,
                    null,
                    fmod_1
                    );
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2EM16A230DctkVAl1Def,
                    null,
                    fmod_1
                    );
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2EM16A230Dctkvarl1Def,
                    null,
                    fmod_1
                    );
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2EM16A230DctVl1nDef,
                    null,
                    fmod_1
                    );
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2EM16A230DctAl1Def,
                    null,
                    fmod_1
                    );
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2EM16A230DctPFl1Def,
                    null,
                    fmod_1
                    );
            }
        }

        /// <summary>
        /// Returns 1.0.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 1.0;
        }

        /// <summary>
        /// Returns 4.5.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Four-input module in the light switch family. Its inputs use the CounterSwitchPushButton
    /// enum members and the StdCounterSwitchPush key, and its property key is PeopleCounter rather
    /// than SinSimple.
    /// </summary>
    class PNSH2INDI424 : BaseSmart
    {
        /// <summary>
        /// Static factory returning a new instance each time.
        /// </summary>
        public static PNSH2INDI424 GetInstance(int? id, bool? temp)
        {
            return new PNSH2INDI424(id, temp);
        }

        /// <summary>
        /// Passes id and temp through unchanged.
        /// </summary>
        public PNSH2INDI424(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SH2INDI424";
            // Module__LightSwitch is used only by this class in this document.
            Family = ElementFamilies.Module__LightSwitch;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            // PeopleCounter is the second key here and appears in no other class.
            ModuleHelper.CreateModuleProperties(
                this,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2INDI424,
                "StatusSmartDevice",
                "PeopleCounter",
                null,
                null
                );
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status comes first, in the three-argument form.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2INDI424Status
                );
            // The input signals follow status in order In1 to In4, each with the same
            // StdCounterSwitchPush key.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2INDI424CounterSwitchPushButtonIn1,
                "StdCounterSwitchPush"
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2INDI424CounterSwitchPushButtonIn2,
                "StdCounterSwitchPush"
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2INDI424CounterSwitchPushButtonIn3,
                "StdCounterSwitchPush"
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2INDI424CounterSwitchPushButtonIn4,
                "StdCounterSwitchPush"
                );
        }

        /// <summary>
        /// Returns 1.1, shared with the two motor classes.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 1.1;
        }

        /// <summary>
        /// Returns 4.5.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Two-relay module that also builds the Load group. It pairs the DigOut relay outputs used by
    /// the relay classes with the seven group signals.
    /// </summary>
    class PNSH2RE16A2E230 : BaseSmart
    {
        /// <summary>
        /// Static factory returning a new instance each time.
        /// </summary>
        public static PNSH2RE16A2E230 GetInstance(int? id, bool? temp)
        {
            return new PNSH2RE16A2E230(id, temp);
        }

        /// <summary>
        /// Forwards id and temp unchanged.
        /// </summary>
        public PNSH2RE16A2E230(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SH2RE16A2E230";
            // Uses the same relay family as SH2EM16A230, SH2RE16A4 and SH2RE1A424.
            Family = ElementFamilies.Module__ReleModule;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            // ReleSafeMode is used only by this class. SH2RE1A424 uses ReleSafeTimeout and
            // SH2RE16A4 uses SinSimple.
            ModuleHelper.CreateModuleProperties(
                this,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A2E230,
                "StatusSmartDevice",
                "ReleSafeMode",
                null,
                null
                );
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A2E230Status
                );
            // Relay outputs use the three-argument form with no extra key. The dimmer, input and
            // motor outputs in this document all pass one.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A2E230DigOutReleOut1
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A2E230DigOutReleOut2
                );
            // The group is created after both relay outputs, so those outputs exist whatever the
            // helper returns here.
            IGroup fmod_1 = ModuleHelper.CreateGroupProperty(
                this,
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.GroupLoad,
                "Load",
                0,
                1,
                GroupType.Electrical,
                0,
                false
                );
            // On a null group, the module ends with its status signal and two relay outputs.
            if (fmod_1 != null)
            {
                // The seven group signals follow the same order and argument pattern as the other
                // Load groups.
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A2E230DctkWhl1Def,
                    null,
                    fmod_1
                    );
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A2E230DctkWl1Def,
                    null,
                    fmod_1
                    );
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A2E230DctkVAl1Def,
                    null,
                    fmod_1
                    );
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A2E230Dctkvarl1Def,
                    null,
                    fmod_1
                    );
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A2E230DctVl1nDef,
                    null,
                    fmod_1
                    );
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A2E230DctAl1Def,
                    null,
                    fmod_1
                    );
                ModuleHelper.CreateModuleSignal(
                    this,
                    temp,
                    FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A2E230DctPFl1Def,
                    null,
                    fmod_1
                    );
            }
        }

        /// <summary>
        /// Returns 1.0.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 1.0;
        }

        /// <summary>
        /// Returns 4.5.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Four-relay module with no Load group. It differs from PNSH2RE1A424 in part number, property
    /// key, enum prefix and the constant returned by OnGetConsumption.
    /// </summary>
    class PNSH2RE16A4 : BaseSmart
    {
        /// <summary>
        /// Static factory returning a new instance each time.
        /// </summary>
        public static PNSH2RE16A4 GetInstance(int? id, bool? temp)
        {
            return new PNSH2RE16A4(id, temp);
        }

        /// <summary>
        /// Passes both arguments through unchanged.
        /// </summary>
        public PNSH2RE16A4(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SH2RE16A4";
            Family = ElementFamilies.Module__ReleModule;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            // Uses SinSimple, not the ReleSafe keys of the other two relay classes.
            ModuleHelper.CreateModuleProperties(
                this,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A4,
                "StatusSmartDevice",
                "SinSimple",
                null,
                null
                );
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A4Status
                );
            // Out1 through Out4 are created in numeric order, each without an extra key.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A4DigOutReleOut1
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A4DigOutReleOut2
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A4DigOutReleOut3
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE16A4DigOutReleOut4
                );
        }

        /// <summary>
        /// Returns 6.2, the largest value returned by any class in this document.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 6.2;
        }

        /// <summary>
        /// Returns 4.5.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Has four relay outputs laid out like PNSH2RE16A4, but uses ReleSafeTimeout properties and
    /// returns 1.0 from OnGetConsumption.
    /// </summary>
    class PNSH2RE1A424 : BaseSmart
    {
        /// <summary>
        /// Static factory returning a new instance each time.
        /// </summary>
        public static PNSH2RE1A424 GetInstance(int? id, bool? temp)
        {
            return new PNSH2RE1A424(id, temp);
        }

        /// <summary>
        /// Forwards id and temp unchanged.
        /// </summary>
        public PNSH2RE1A424(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SH2RE1A424";
            Family = ElementFamilies.Module__ReleModule;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            // ReleSafeTimeout appears only in this class.
            ModuleHelper.CreateModuleProperties(
                this,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE1A424,
                "StatusSmartDevice",
                "ReleSafeTimeout",
                null,
                null
                );
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE1A424Status
                );
            // The four DigOutReleOut signals follow status in numeric order, as in PNSH2RE16A4.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE1A424DigOutReleOut1
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE1A424DigOutReleOut2
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE1A424DigOutReleOut3
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RE1A424DigOutReleOut4
                );
        }

        /// <summary>
        /// Returns 1.0, against 6.2 for the other four-relay class.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 1.0;
        }

        /// <summary>
        /// Returns 4.5.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Two-output motor module. PNSH2RODC224 below is the same apart from its part number and
    /// ObjEnum members.
    /// </summary>
    class PNSH2ROAC224 : BaseSmart
    {
        /// <summary>
        /// Static factory returning a new instance each time.
        /// </summary>
        public static PNSH2ROAC224 GetInstance(int? id, bool? temp)
        {
            return new PNSH2ROAC224(id, temp);
        }

        /// <summary>
        /// Passes id and temp through unchanged.
        /// </summary>
        public PNSH2ROAC224(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SH2ROAC224";
            // Module__MotorSmart is shared only with PNSH2RODC224.
            Family = ElementFamilies.Module__MotorSmart;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            // The MotorShx key is used by both motor classes and by no other class.
            ModuleHelper.CreateModuleProperties(
                this,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2ROAC224,
                "StatusSmartDevice",
                "MotorShx",
                null,
                null
                );
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2ROAC224Status
                );
            // Each motor output passes the MotorX key, and Out1 and Out2 differ only in their enum
            // member.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2ROAC224MotorOut1,
                "MotorX"
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2ROAC224MotorOut2,
                "MotorX"
                );
        }

        /// <summary>
        /// Returns 1.1, the same as the other motor class and the input module.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 1.1;
        }

        /// <summary>
        /// Returns 4.5.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Mirrors PNSH2ROAC224. Only the PartNumber string and the SH2RODC224-prefixed enum members
    /// differ.
    /// </summary>
    class PNSH2RODC224 : BaseSmart
    {
        /// <summary>
        /// Static factory returning a new instance each time.
        /// </summary>
        public static PNSH2RODC224 GetInstance(int? id, bool? temp)
        {
            return new PNSH2RODC224(id, temp);
        }

        /// <summary>
        /// Forwards both nullable arguments unchanged.
        /// </summary>
        public PNSH2RODC224(int? id, bool? temp) : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            // This string is the only identity value that differs from the other motor class.
            PartNumber = "SH2RODC224";
            Family = ElementFamilies.Module__MotorSmart;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(
                this,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RODC224,
                "StatusSmartDevice",
                "MotorShx",
                null,
                null
                );
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RODC224Status
                );
            // Uses the same MotorX key and output order as PNSH2ROAC224.
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RODC224MotorOut1,
                "MotorX"
                );
            ModuleHelper.CreateModuleSignal(
                this,
                temp,
                FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SH2RODC224MotorOut2,
                "MotorX"
                );
        }

        /// <summary>
        /// Returns 1.1, matching PNSH2ROAC224.
        /// </summary>
        protected override double OnGetConsumption()
        {
            return 1.1;
        }

        /// <summary>
        /// Returns 4.5.
        /// </summary>
        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }
}
