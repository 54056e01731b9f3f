/*
 * Declares the localization keys for the Modbus driver editor window as static readonly fields,
 * nested as Windows.Modbus.DriverEditorWindow so callers reach each one by a dotted path, e.g.
 * Windows.Modbus.DriverEditorWindow.AddGroup. Each field gets its value by casting a string
 * literal that equals its own field name: most to Key, and the tree-view and lock entries to
 * StringKey. The runtime assigns the fields once, in declaration order, at or before the first
 * read of any of them, so every reader sees the same values. The AllKeys instance is created last,
 * after every key above it.
 */
namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        public static partial class Modbus
        {
            public static partial class DriverEditorWindow
            {
                /// <summary>
                /// The Add* keys for the add dialogs start here. The field name and the literal are
                /// separate things. A refactoring rename of AddConfiguration changes only the C#
                /// callers, and the text passed to the Key cast stays "AddConfiguration" until the
                /// literal itself is edited. Readonly means no code can swap in a different Key at
                /// run time.
                /// </summary>
                public static readonly Key AddConfiguration = (Key)"AddConfiguration";
                public static readonly Key AddConfigurationName = (Key)"AddConfigurationName";
                public static readonly Key AddGroup = (Key)"AddGroup";
                public static readonly Key AddGroupCategory = (Key)"AddGroupCategory";
                public static readonly Key AddGroupName = (Key)"AddGroupName";
                public static readonly Key AddGroupType = (Key)"AddGroupType";
                public static readonly Key AddTrend = (Key)"AddTrend";
                public static readonly Key AddTrendName = (Key)"AddTrendName";
                public static readonly Key AddVariable = (Key)"AddVariable";
                public static readonly Key AddVariableName = (Key)"AddVariableName";
                public static readonly Key AddVariablesList = (Key)"AddVariablesList";
                public static readonly Key AddVariableType = (Key)"AddVariableType";
                /// <summary>
                /// Six AddVariableType* choice keys are declared together here, but the group is
                /// not complete in this spot. AddVariableTypeMultiStateVariable is declared near
                /// the end of the class, so finding all seven needs the name prefix, not the
                /// position.
                /// </summary>
                public static readonly Key AddVariableTypeControlVariable = (Key)"AddVariableTypeControlVariable";
                public static readonly Key AddVariableTypeElectricVariable = (Key)"AddVariableTypeElectricVariable";
                public static readonly Key AddVariableTypeGenericVariable = (Key)"AddVariableTypeGenericVariable";
                public static readonly Key AddVariableTypeAnalogueVariable = (Key)"AddVariableTypeAnalogueVariable";
                public static readonly Key AddVariableTypeInfoVariable = (Key)"AddVariableTypeInfoVariable";
                public static readonly Key AddVariableTypeDigitalVariable = (Key)"AddVariableTypeDigitalVariable";
                /// <summary>
                /// CheckYes carries only its member name as text. The literal holds no window path,
                /// so the string alone does not show that it belongs to the driver editor.
                /// </summary>
                public static readonly Key CheckYes = (Key)"CheckYes";
                /// <summary>
                /// ConfigurationName and AddConfigurationName differ only by prefix, and they are
                /// distinct fields with distinct literals. Using one in place of the other compiles
                /// but gives the other key.
                /// </summary>
                public static readonly Key ConfigurationName = (Key)"ConfigurationName";
                /// <summary>
                /// The Copy* keys are not evenly split. CopyGroup has four subordinate keys
                /// (AddressOffset, NewGroupName, SelectConfiguration,
                /// SelectConfigurationNewConfiguration). CopyConfiguration and CopyTrend have one
                /// each, and CopyNumber has no parent key. CopyGroupSelectConfiguration is also a
                /// prefix of a longer key, so a prefix match on names catches both.
                /// </summary>
                public static readonly Key CopyConfiguration = (Key)"CopyConfiguration";
                public static readonly Key CopyConfigurationNewConfigurationName = (Key)"CopyConfigurationNewConfigurationName";
                public static readonly Key CopyGroup = (Key)"CopyGroup";
                public static readonly Key CopyGroupAddressOffset = (Key)"CopyGroupAddressOffset";
                public static readonly Key CopyGroupNewGroupName = (Key)"CopyGroupNewGroupName";
                public static readonly Key CopyGroupSelectConfiguration = (Key)"CopyGroupSelectConfiguration";
                public static readonly Key CopyGroupSelectConfigurationNewConfiguration = (Key)"CopyGroupSelectConfigurationNewConfiguration";
                public static readonly Key CopyNumber = (Key)"CopyNumber";
                public static readonly Key CopyTrend = (Key)"CopyTrend";
                public static readonly Key CopyTrendNewTrendName = (Key)"CopyTrendNewTrendName";
                /// <summary>
                /// DriverList is followed by seven suffixed keys in alphabetical order: Brand,
                /// DeviceType, LastBuild, Locked, Name, Status, Version. DriverListLockOpen and
                /// DriverListLockClose share the prefix but are StringKey fields declared near the
                /// end, so they are not part of this Key run.
                /// </summary>
                public static readonly Key DriverList = (Key)"DriverList";
                public static readonly Key DriverListBrand = (Key)"DriverListBrand";
                public static readonly Key DriverListDeviceType = (Key)"DriverListDeviceType";
                public static readonly Key DriverListLastBuild = (Key)"DriverListLastBuild";
                public static readonly Key DriverListLocked = (Key)"DriverListLocked";
                public static readonly Key DriverListName = (Key)"DriverListName";
                public static readonly Key DriverListStatus = (Key)"DriverListStatus";
                public static readonly Key DriverListVersion = (Key)"DriverListVersion";
                /// <summary>
                /// There are four status keys: Activated, BuildError, Built, Editing. Nothing in
                /// this class maps a status value to one of them. They are plain independent
                /// fields.
                /// </summary>
                public static readonly Key DriverStatusActivated = (Key)"DriverStatusActivated";
                public static readonly Key DriverStatusBuildError = (Key)"DriverStatusBuildError";
                public static readonly Key DriverStatusBuilt = (Key)"DriverStatusBuilt";
                public static readonly Key DriverStatusEditing = (Key)"DriverStatusEditing";
                /// <summary>
                /// The DriverTest* keys come in two runs. This one ends at
                /// DriverTestVariablesToWrite, and a second run starting at DriverTestAddress adds
                /// further keys, with Bridge and binary-value keys later still. Only the shared
                /// prefix, not the position, marks the full set.
                /// </summary>
                public static readonly Key DriverTest = (Key)"DriverTest";
                public static readonly Key DriverTestCommunicationConfig = (Key)"DriverTestCommunicationConfig";
                /// <summary>
                /// There are five error keys, one per suffix: Address, Crc, Data, Other, Timeout,
                /// in alphabetical order.
                /// </summary>
                public static readonly Key DriverTestErrorsAddress = (Key)"DriverTestErrorsAddress";
                public static readonly Key DriverTestErrorsCrc = (Key)"DriverTestErrorsCrc";
                public static readonly Key DriverTestErrorsData = (Key)"DriverTestErrorsData";
                public static readonly Key DriverTestErrorsOther = (Key)"DriverTestErrorsOther";
                public static readonly Key DriverTestErrorsTimeout = (Key)"DriverTestErrorsTimeout";
                public static readonly Key DriverTestFrameConfig = (Key)"DriverTestFrameConfig";
                /// <summary>
                /// NumberOfReads and NumberOfWrites pair with VariablesToRead and VariablesToWrite
                /// below them. Each is a separate key, so a read-side change has no effect on its
                /// write-side twin.
                /// </summary>
                public static readonly Key DriverTestNumberOfReads = (Key)"DriverTestNumberOfReads";
                public static readonly Key DriverTestNumberOfWrites = (Key)"DriverTestNumberOfWrites";
                public static readonly Key DriverTestRequest = (Key)"DriverTestRequest";
                public static readonly Key DriverTestResponse = (Key)"DriverTestResponse";
                public static readonly Key DriverTestVariablesToRead = (Key)"DriverTestVariablesToRead";
                public static readonly Key DriverTestVariablesToWrite = (Key)"DriverTestVariablesToWrite";
                /// <summary>
                /// Sub-choices take their setting's key as prefix. GeneralAddressType is followed
                /// by Consecutive, Fixed, Free and MasterSlave, and GeneralParity by Even, None and
                /// Odd. A new choice for a setting keeps that pattern by appending a suffix to the
                /// setting's name.
                /// </summary>
                public static readonly Key GeneralAddressing = (Key)"GeneralAddressing";
                public static readonly Key GeneralAddressType = (Key)"GeneralAddressType";
                public static readonly Key GeneralAddressTypeConsecutive = (Key)"GeneralAddressTypeConsecutive";
                public static readonly Key GeneralAddressTypeFixed = (Key)"GeneralAddressTypeFixed";
                public static readonly Key GeneralAddressTypeFree = (Key)"GeneralAddressTypeFree";
                public static readonly Key GeneralAddressTypeMasterSlave = (Key)"GeneralAddressTypeMasterSlave";
                public static readonly Key GeneralApplicationType = (Key)"GeneralApplicationType";
                public static readonly Key GeneralBaudrate = (Key)"GeneralBaudrate";
                public static readonly Key GeneralBrand = (Key)"GeneralBrand";
                public static readonly Key GeneralCommunicationTimeout = (Key)"GeneralCommunicationTimeout";
                public static readonly Key GeneralDatabits = (Key)"GeneralDatabits";
                public static readonly Key GeneralDefaultPortConfiguration = (Key)"GeneralDefaultPortConfiguration";
                public static readonly Key GeneralDeviceType = (Key)"GeneralDeviceType";
                /// <summary>
                /// There are eleven GeneralDeviceType* choice keys. The field names and literals
                /// match letter for letter, including the spelling "Analizer". Changing one side
                /// alone breaks the name-equals-literal pattern that holds for every other field
                /// here. GeneralDeviceTypeDigital comes after RetroFit, outside the alphabetical
                /// run.
                /// </summary>
                public static readonly Key GeneralDeviceTypeBranchCircuitMeter = (Key)"GeneralDeviceTypeBranchCircuitMeter";
                public static readonly Key GeneralDeviceTypeDCEnergyMeter = (Key)"GeneralDeviceTypeDCEnergyMeter";
                public static readonly Key GeneralDeviceTypeEnergyAnalizer = (Key)"GeneralDeviceTypeEnergyAnalizer";
                public static readonly Key GeneralDeviceTypeEnergyMeter = (Key)"GeneralDeviceTypeEnergyMeter";
                public static readonly Key GeneralDeviceTypeGeneric = (Key)"GeneralDeviceTypeGeneric";
                public static readonly Key GeneralDeviceTypeMultifunctionMeter = (Key)"GeneralDeviceTypeMultifunctionMeter";
                public static readonly Key GeneralDeviceTypePowerQualityAnalizer = (Key)"GeneralDeviceTypePowerQualityAnalizer";
                public static readonly Key GeneralDeviceTypePowerTransducer = (Key)"GeneralDeviceTypePowerTransducer";
                public static readonly Key GeneralDeviceTypeQuickFitEnergyMeter = (Key)"GeneralDeviceTypeQuickFitEnergyMeter";
                public static readonly Key GeneralDeviceTypeRetroFitEnergyMeter = (Key)"GeneralDeviceTypeRetroFitEnergyMeter";
                public static readonly Key GeneralDeviceTypeDigital = (Key)"GeneralDeviceTypeDigital";
                public static readonly Key GeneralDriverName = (Key)"GeneralDriverName";
                public static readonly Key GeneralFramesOptimization = (Key)"GeneralFramesOptimization";
                public static readonly Key GeneralInterframeRate = (Key)"GeneralInterframeRate";
                public static readonly Key GeneralMaxFrameDimension = (Key)"GeneralMaxFrameDimension";
                /// <summary>
                /// MaxModbusAddress comes before MinModbusAddress only because of alphabetical
                /// order. The declaration order carries no meaning for which bound is checked
                /// first.
                /// </summary>
                public static readonly Key GeneralMaxModbusAddress = (Key)"GeneralMaxModbusAddress";
                public static readonly Key GeneralMinModbusAddress = (Key)"GeneralMinModbusAddress";
                public static readonly Key GeneralParity = (Key)"GeneralParity";
                public static readonly Key GeneralParityEven = (Key)"GeneralParityEven";
                public static readonly Key GeneralParityNone = (Key)"GeneralParityNone";
                public static readonly Key GeneralParityOdd = (Key)"GeneralParityOdd";
                public static readonly Key GeneralPortType = (Key)"GeneralPortType";
                public static readonly Key GeneralRevision = (Key)"GeneralRevision";
                public static readonly Key GeneralStopbits = (Key)"GeneralStopbits";
                /// <summary>
                /// These last three General* keys (DriverDescription, CommunicationParameters,
                /// PortParameters) follow GeneralStopbits rather than their alphabetical places.
                /// Declaration order only affects when each field is assigned, and all are set
                /// before AllKeys is created.
                /// </summary>
                public static readonly Key GeneralDriverDescription = (Key)"GeneralDriverDescription";
                public static readonly Key GeneralCommunicationParameters = (Key)"GeneralCommunicationParameters";
                public static readonly Key GeneralPortParameters = (Key)"GeneralPortParameters";
                /// <summary>
                /// GroupCategory has three choice keys (Meter, Sum, System). GroupType, below, has
                /// eight: AC1PhaseFixed, AC1PhaseFree, AC1PhaseL1 to AC1PhaseL3, AC3Phase, DC and
                /// Generic.
                /// </summary>
                public static readonly Key GroupCategory = (Key)"GroupCategory";
                public static readonly Key GroupCategoryMeter = (Key)"GroupCategoryMeter";
                public static readonly Key GroupCategorySum = (Key)"GroupCategorySum";
                public static readonly Key GroupCategorySystem = (Key)"GroupCategorySystem";
                public static readonly Key GroupContributor = (Key)"GroupContributor";
                public static readonly Key GroupDependency = (Key)"GroupDependency";
                public static readonly Key GroupEnable = (Key)"GroupEnable";
                public static readonly Key GroupName = (Key)"GroupName";
                public static readonly Key GroupType = (Key)"GroupType";
                public static readonly Key GroupTypeAC1PhaseFixed = (Key)"GroupTypeAC1PhaseFixed";
                public static readonly Key GroupTypeAC1PhaseFree = (Key)"GroupTypeAC1PhaseFree";
                public static readonly Key GroupTypeAC1PhaseL1 = (Key)"GroupTypeAC1PhaseL1";
                public static readonly Key GroupTypeAC1PhaseL2 = (Key)"GroupTypeAC1PhaseL2";
                public static readonly Key GroupTypeAC1PhaseL3 = (Key)"GroupTypeAC1PhaseL3";
                public static readonly Key GroupTypeAC3Phase = (Key)"GroupTypeAC3Phase";
                public static readonly Key GroupTypeDC = (Key)"GroupTypeDC";
                public static readonly Key GroupTypeGeneric = (Key)"GroupTypeGeneric";
                /// <summary>
                /// MasterDetail and the later MasterDetailTreeView are independent keys. The second
                /// is not built from the first, so each literal must be kept on its own.
                /// </summary>
                public static readonly Key MasterDetail = (Key)"MasterDetail";
                /// <summary>
                /// NewDriverType has eight choice keys: Advance, DcMeter, Generic, MonoPhase,
                /// ThreePhase and Totalizer in alphabetical order, then Digital and Nrg after them.
                /// </summary>
                public static readonly Key NewDriver = (Key)"NewDriver";
                public static readonly Key NewDriverType = (Key)"NewDriverType";
                public static readonly Key NewDriverTypeAdvance = (Key)"NewDriverTypeAdvance";
                public static readonly Key NewDriverTypeDcMeter = (Key)"NewDriverTypeDcMeter";
                public static readonly Key NewDriverTypeGeneric = (Key)"NewDriverTypeGeneric";
                public static readonly Key NewDriverTypeMonoPhase = (Key)"NewDriverTypeMonoPhase";
                public static readonly Key NewDriverTypeThreePhase = (Key)"NewDriverTypeThreePhase";
                public static readonly Key NewDriverTypeTotalizer = (Key)"NewDriverTypeTotalizer";
                public static readonly Key NewDriverTypeDigital = (Key)"NewDriverTypeDigital";
                public static readonly Key NewDriverTypeNrg = (Key)"NewDriverTypeNrg";
                /// <summary>
                /// TrendType's three choices follow TrendVariables in the order Min, Avg, Max, not
                /// alphabetically.
                /// </summary>
                public static readonly Key TrendColor = (Key)"TrendColor";
                public static readonly Key TrendEnable = (Key)"TrendEnable";
                public static readonly Key TrendInstrument = (Key)"TrendInstrument";
                public static readonly Key TrendName = (Key)"TrendName";
                public static readonly Key TrendNotes = (Key)"TrendNotes";
                public static readonly Key TrendType = (Key)"TrendType";
                public static readonly Key TrendVariables = (Key)"TrendVariables";
                public static readonly Key TrendTypeMin = (Key)"TrendTypeMin";
                public static readonly Key TrendTypeAvg = (Key)"TrendTypeAvg";
                public static readonly Key TrendTypeMax = (Key)"TrendTypeMax";
                /// <summary>
                /// The Variable* keys start here. VariableEngigneeringUnit keeps that exact
                /// spelling in both field and literal, so callers must use it as written.
                /// </summary>
                public static readonly Key VariableBindingVariable = (Key)"VariableBindingVariable";
                public static readonly Key VariableEngigneeringUnit = (Key)"VariableEngigneeringUnit";
                public static readonly Key VariableFunction = (Key)"VariableFunction";
                public static readonly Key VariableLabel = (Key)"VariableLabel";
                public static readonly Key VariableLength = (Key)"VariableLength";
                /// <summary>
                /// VariableLimits has eight subordinate keys: AfterScaling, BeforeScaling,
                /// InvalidValue, Max, Min, Overflow, Rollover and Underflow.
                /// </summary>
                public static readonly Key VariableLimits = (Key)"VariableLimits";
                public static readonly Key VariableLimitsAfterScaling = (Key)"VariableLimitsAfterScaling";
                public static readonly Key VariableLimitsBeforeScaling = (Key)"VariableLimitsBeforeScaling";
                public static readonly Key VariableLimitsInvalidValue = (Key)"VariableLimitsInvalidValue";
                public static readonly Key VariableLimitsMax = (Key)"VariableLimitsMax";
                public static readonly Key VariableLimitsMin = (Key)"VariableLimitsMin";
                public static readonly Key VariableLimitsOverflow = (Key)"VariableLimitsOverflow";
                public static readonly Key VariableLimitsRollover = (Key)"VariableLimitsRollover";
                public static readonly Key VariableLimitsUnderflow = (Key)"VariableLimitsUnderflow";
                /// <summary>
                /// The three reading-function choices (Calculated, HoldingRegisters,
                /// InputRegisters) are declared after VariableModbusWritingFunction, yet they
                /// extend the reading key. No writing-function choice keys are declared here.
                /// </summary>
                public static readonly Key VariableModbusReadingFunction = (Key)"VariableModbusReadingFunction";
                public static readonly Key VariableModbusWritingFunction = (Key)"VariableModbusWritingFunction";
                public static readonly Key VariableModbusReadingFunctionCalculated = (Key)"VariableModbusReadingFunctionCalculated";
                public static readonly Key VariableModbusReadingFunctionHoldingRegisters = (Key)"VariableModbusReadingFunctionHoldingRegisters";
                public static readonly Key VariableModbusReadingFunctionInputRegisters = (Key)"VariableModbusReadingFunctionInputRegisters";
                public static readonly Key VariableName = (Key)"VariableName";
                public static readonly Key VariableReadingFrequency = (Key)"VariableReadingFrequency";
                /// <summary>
                /// VariableRules has six subordinate keys: ApplyAfterScaling, ComparisonValue,
                /// ConversionValue, List, SetNullValue and Operator. VariableRulesOperator2,
                /// declared further down, is a separate key with its own literal, not a second
                /// value of Operator.
                /// </summary>
                public static readonly Key VariableRules = (Key)"VariableRules";
                public static readonly Key VariableRulesApplyAfterScaling = (Key)"VariableRulesApplyAfterScaling";
                public static readonly Key VariableRulesComparisonValue = (Key)"VariableRulesComparisonValue";
                public static readonly Key VariableRulesConversionValue = (Key)"VariableRulesConversionValue";
                public static readonly Key VariableRulesList = (Key)"VariableRulesList";
                public static readonly Key VariableRulesSetNullValue = (Key)"VariableRulesSetNullValue";
                public static readonly Key VariableRulesOperator = (Key)"VariableRulesOperator";
                /// <summary>
                /// VariableScale has five parts: Divisor, Exponent, Formula, Multiplier and Offset.
                /// </summary>
                public static readonly Key VariableScale = (Key)"VariableScale";
                public static readonly Key VariableScaleDivisor = (Key)"VariableScaleDivisor";
                public static readonly Key VariableScaleExponent = (Key)"VariableScaleExponent";
                public static readonly Key VariableScaleFormula = (Key)"VariableScaleFormula";
                public static readonly Key VariableScaleMultiplier = (Key)"VariableScaleMultiplier";
                public static readonly Key VariableScaleOffset = (Key)"VariableScaleOffset";
                public static readonly Key VariableStartingAddress = (Key)"VariableStartingAddress";
                /// <summary>
                /// VariableSwapType and VariableSwapVariable are joined later by
                /// VariableByteSwapPosition. That key uses a different prefix, so a search for
                /// "VariableSwap" misses it.
                /// </summary>
                public static readonly Key VariableSwapType = (Key)"VariableSwapType";
                public static readonly Key VariableSwapVariable = (Key)"VariableSwapVariable";
                public static readonly Key VariableType = (Key)"VariableType";
                public static readonly Key VariableTypeStringChars = (Key)"VariableTypeStringChars";
                /// <summary>
                /// WindowTitle and EmptyFieldText have generic literals. Each literal is only the
                /// member name, so another class could declare a field with the same text, and the
                /// string by itself would not tell the two apart.
                /// </summary>
                public static readonly Key WindowTitle = (Key)"WindowTitle";
                public static readonly Key EmptyFieldText = (Key)"EmptyFieldText";
                /// <summary>
                /// The second DriverTest run starts here. It holds Address, Protocol, IpAddress,
                /// Port, Configuration, Group, Frame, Rtu, Tcp, Gateway and Bridge, then two
                /// Protocol choices, ModbusTcp and ModbusOverTcp. DriverTestSerial comes after the
                /// read keys.
                /// </summary>
                public static readonly Key DriverTestAddress = (Key)"DriverTestAddress";
                public static readonly Key DriverTestProtocol = (Key)"DriverTestProtocol";
                public static readonly Key DriverTestIpAddress = (Key)"DriverTestIpAddress";
                public static readonly Key DriverTestPort = (Key)"DriverTestPort";
                public static readonly Key DriverTestConfiguration = (Key)"DriverTestConfiguration";
                public static readonly Key DriverTestGroup = (Key)"DriverTestGroup";
                public static readonly Key DriverTestFrame = (Key)"DriverTestFrame";
                public static readonly Key DriverTestRtu = (Key)"DriverTestRtu";
                public static readonly Key DriverTestTcp = (Key)"DriverTestTcp";
                public static readonly Key DriverTestGateway = (Key)"DriverTestGateway";
                public static readonly Key DriverTestBridge = (Key)"DriverTestBridge";
                public static readonly Key DriverTestProtocolModbusTcp = (Key)"DriverTestProtocolModbusTcp";
                public static readonly Key DriverTestProtocolModbusOverTcp = (Key)"DriverTestProtocolModbusOverTcp";
                /// <summary>
                /// DriverTestReadings heads ten DriverTestRead* keys here. Each value format has a
                /// plain and a Swap form: Hex and Dec here, Binary further down, six value keys in
                /// all.
                /// </summary>
                public static readonly Key DriverTestReadings = (Key)"DriverTestReadings";
                public static readonly Key DriverTestReadVariable = (Key)"DriverTestReadVariable";
                public static readonly Key DriverTestReadLabel = (Key)"DriverTestReadLabel";
                public static readonly Key DriverTestReadAddress = (Key)"DriverTestReadAddress";
                public static readonly Key DriverTestReadLength = (Key)"DriverTestReadLength";
                public static readonly Key DriverTestReadVariableType = (Key)"DriverTestReadVariableType";
                public static readonly Key DriverTestReadSwapType = (Key)"DriverTestReadSwapType";
                public static readonly Key DriverTestReadHexValue = (Key)"DriverTestReadHexValue";
                public static readonly Key DriverTestReadHexSwapValue = (Key)"DriverTestReadHexSwapValue";
                public static readonly Key DriverTestReadDecValue = (Key)"DriverTestReadDecValue";
                public static readonly Key DriverTestReadDecSwapValue = (Key)"DriverTestReadDecSwapValue";
                public static readonly Key DriverTestSerial = (Key)"DriverTestSerial";
                /// <summary>
                /// MasterDetailTreeView is a Key, not a StringKey, even though the TreeView* fields
                /// below are StringKey. The type comes from the field declaration, not from the
                /// name.
                /// </summary>
                public static readonly Key MasterDetailTreeView = (Key)"MasterDetailTreeView";
                /// <summary>
                /// VariableWarns has four subordinate keys here (Name, BitPosition, Language,
                /// Description) and two more later, MultiStateValue and MultiState.
                /// </summary>
                public static readonly Key VariableBitmap = (Key)"VariableBitmap";
                public static readonly Key VariableWarns = (Key)"VariableWarns";
                public static readonly Key VariableWarnsName = (Key)"VariableWarnsName";
                public static readonly Key VariableWarnsBitPosition = (Key)"VariableWarnsBitPosition";
                public static readonly Key VariableWarnsLanguage = (Key)"VariableWarnsLanguage";
                public static readonly Key VariableWarnsDescription = (Key)"VariableWarnsDescription";
                /// <summary>
                /// This is the seventh AddVariableType* key, set apart from the other six declared
                /// near the top.
                /// </summary>
                public static readonly Key AddVariableTypeMultiStateVariable = (Key)"AddVariableTypeMultiStateVariable";
                public static readonly Key GeneralSupportedParameters = (Key)"GeneralSupportedParameters";
                public static readonly Key Deprecated = (Key)"Deprecated";
                public static readonly Key VariableRulesOperator2 = (Key)"VariableRulesOperator2";
                public static readonly Key VariableWarnsMultiStateValue = (Key)"VariableWarnsMultiStateValue";
                public static readonly Key VariableWarnsMultiState = (Key)"VariableWarnsMultiState";
                public static readonly Key VariableInitialValue = (Key)"VariableInitialValue";
                /// <summary>
                /// GroupWriteFrameInitMode and GroupWriteRefreshTimer share a GroupWrite prefix
                /// that no other key in the class uses.
                /// </summary>
                public static readonly Key GroupWriteFrameInitMode = (Key)"GroupWriteFrameInitMode";
                public static readonly Key GroupWriteRefreshTimer = (Key)"GroupWriteRefreshTimer";
                public static readonly Key DriverTestReadBinaryValue = (Key)"DriverTestReadBinaryValue";
                public static readonly Key DriverTestReadBinarySwapValue = (Key)"DriverTestReadBinarySwapValue";
                public static readonly Key VariableByteSwapPosition = (Key)"VariableByteSwapPosition";
                /// <summary>
                /// DriverTestBridgePassword, DriverTestSshServerPort and DriverTestBridgeType close
                /// the Key run. The literal here is only the key text "DriverTestBridgePassword",
                /// not a password value.
                /// </summary>
                public static readonly Key DriverTestBridgePassword = (Key)"DriverTestBridgePassword";
                public static readonly Key DriverTestSshServerPort = (Key)"DriverTestSshServerPort";
                public static readonly Key DriverTestBridgeType = (Key)"DriverTestBridgeType";

                /// <summary>
                /// From here the fields are typed StringKey and the literal goes through the
                /// StringKey cast. There are nine TreeView* keys: Root, Configuration, Group,
                /// Trend, Variable, and four variable kinds (Control, Generic, DigitalAlarm,
                /// DigitalBitfield).
                /// </summary>
                public static readonly StringKey TreeViewRoot = (StringKey)"TreeViewRoot";
                public static readonly StringKey TreeViewConfiguration = (StringKey)"TreeViewConfiguration";
                public static readonly StringKey TreeViewGroup = (StringKey)"TreeViewGroup";
                public static readonly StringKey TreeViewTrend = (StringKey)"TreeViewTrend";
                public static readonly StringKey TreeViewVariable = (StringKey)"TreeViewVariable";
                public static readonly StringKey TreeViewVariableControl = (StringKey)"TreeViewVariableControl";
                public static readonly StringKey TreeViewVariableGeneric = (StringKey)"TreeViewVariableGeneric";
                public static readonly StringKey TreeViewVariableDigitalAlarm = (StringKey)"TreeViewVariableDigitalAlarm";
                public static readonly StringKey TreeViewVariableDigitalBitfield = (StringKey)"TreeViewVariableDigitalBitfield";

                /// <summary>
                /// The two lock keys share the DriverList prefix of the Key fields above but are
                /// typed StringKey. Code that takes them must accept StringKey.
                /// </summary>
                public static readonly StringKey DriverListLockOpen = (StringKey)"DriverListLockOpen";
                public static readonly StringKey DriverListLockClose = (StringKey)"DriverListLockClose";

                /// <summary>
                /// AllKeys is the only field created with new instead of a cast from a literal.
                /// Static initializers run in textual order, so its constructor runs after every
                /// key above already holds its value. Moved higher, any read of those fields during
                /// its construction would see their default values.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();
            }
        }
    }
}
