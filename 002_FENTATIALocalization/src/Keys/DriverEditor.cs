/*
 * Builds a fixed catalogue of Key and StringKey objects from ResourceLoader.Keys, one per public
 * static readonly field, each made from a string literal that spells its own field name. The
 * fields sit directly under DriverEditor or in the nested Actions, Actions.Icons and UserMessages
 * classes. Callers reach them by qualified access such as DriverEditor.UserMessages.Success.
 * Nothing here has a method or a field that can be reassigned, so the only state is the objects
 * the initializers create. Each class's initializers run once, in textual order, before any of its
 * fields are first read, and a nested class initializes separately from its enclosing class.
 */
using ResourceLoader.Keys;



namespace FENTATIA.Localization.Keys;
/// <summary>
/// A static class cannot be instantiated or inherited, and its readonly fields cannot be reassigned
/// after initialization. Every reader of a field such as DriverEditor.AddGroup therefore gets the
/// same object reference for as long as the type stays loaded.
/// </summary>
public static class DriverEditor
{
    /// <summary>
    /// Every entry in this file follows one rule: the literal passed to the constructor is the
    /// field name, character for character, so AddConfiguration receives "AddConfiguration". The
    /// constructor sees only the text, never the field name. Renaming a field leaves its text
    /// unchanged, and editing the text changes what every reader of that field receives. Keep the
    /// two in step when adding or renaming an entry, including unusual spellings such as
    /// VariableEngigneeringUnit.
    /// </summary>
    public static readonly Key AddConfiguration = new("AddConfiguration");
    public static readonly Key AddConfigurationName = new("AddConfigurationName");
    public static readonly Key AddGroup = new("AddGroup");
    public static readonly Key AddGroupCategory = new("AddGroupCategory");
    public static readonly Key AddGroupName = new("AddGroupName");
    public static readonly Key AddGroupType = new("AddGroupType");
    public static readonly Key AddTrend = new("AddTrend");
    public static readonly Key AddTrendName = new("AddTrendName");
    public static readonly Key AddVariable = new("AddVariable");
    public static readonly Key AddVariableName = new("AddVariableName");
    public static readonly Key AddVariablesList = new("AddVariablesList");
    public static readonly Key AddVariableType = new("AddVariableType");
    /// <summary>
    /// The AddVariableType family is not complete here: AddVariableTypeMultiStateVariable is
    /// declared much further down among later entries. Position in the class affects only the order
    /// in which initializers run, never the text a field carries, so a family member placed
    /// elsewhere works the same.
    /// </summary>
    public static readonly Key AddVariableTypeControlVariable = new("AddVariableTypeControlVariable");
    public static readonly Key AddVariableTypeElectricVariable = new("AddVariableTypeElectricVariable");
    public static readonly Key AddVariableTypeGenericVariable = new("AddVariableTypeGenericVariable");
    public static readonly Key AddVariableTypeAnalogueVariable = new("AddVariableTypeAnalogueVariable");
    public static readonly Key AddVariableTypeInfoVariable = new("AddVariableTypeInfoVariable");
    public static readonly Key AddVariableTypeDigitalVariable = new("AddVariableTypeDigitalVariable");
    /// <summary>
    /// Most of this opening run, from AddConfiguration to VariableTypeStringChars, is in
    /// alphabetical order, but not all of it. AddVariableTypeAnalogueVariable follows
    /// AddVariableTypeGenericVariable, for example. Find an entry by searching for its name, not by
    /// where the alphabet says it should be.
    /// </summary>
    public static readonly Key CheckYes = new("CheckYes");
    public static readonly Key ConfigurationName = new("ConfigurationName");
    public static readonly Key CopyConfiguration = new("CopyConfiguration");
    public static readonly Key CopyConfigurationNewConfigurationName = new("CopyConfigurationNewConfigurationName");
    public static readonly Key CopyGroup = new("CopyGroup");
    public static readonly Key CopyGroupAddressOffset = new("CopyGroupAddressOffset");
    public static readonly Key CopyGroupNewGroupName = new("CopyGroupNewGroupName");
    public static readonly Key CopyGroupSelectConfiguration = new("CopyGroupSelectConfiguration");
    public static readonly Key CopyGroupSelectConfigurationNewConfiguration = new("CopyGroupSelectConfigurationNewConfiguration");
    public static readonly Key CopyNumber = new("CopyNumber");
    public static readonly Key CopyTrend = new("CopyTrend");
    public static readonly Key CopyTrendNewTrendName = new("CopyTrendNewTrendName");
    /// <summary>
    /// The DriverList prefix also covers DriverListLockOpen and DriverListLockClose at the end of
    /// the class, and those two are declared as StringKey rather than Key. So a field from this
    /// family is not always a Key; check the declared type before passing one where a Key is
    /// expected.
    /// </summary>
    public static readonly Key DriverList = new("DriverList");
    public static readonly Key DriverListBrand = new("DriverListBrand");
    public static readonly Key DriverListDeviceType = new("DriverListDeviceType");
    public static readonly Key DriverListLastBuild = new("DriverListLastBuild");
    public static readonly Key DriverListLocked = new("DriverListLocked");
    public static readonly Key DriverListName = new("DriverListName");
    public static readonly Key DriverListStatus = new("DriverListStatus");
    public static readonly Key DriverListVersion = new("DriverListVersion");
    /// <summary>
    /// The four DriverStatus fields are separate objects with separate texts. Nothing here ties
    /// them to an enumeration or to any status value, so a caller picks one by naming the field,
    /// and a further status name needs a field of its own.
    /// </summary>
    public static readonly Key DriverStatusActivated = new("DriverStatusActivated");
    public static readonly Key DriverStatusBuildError = new("DriverStatusBuildError");
    public static readonly Key DriverStatusBuilt = new("DriverStatusBuilt");
    public static readonly Key DriverStatusEditing = new("DriverStatusEditing");
    /// <summary>
    /// General-prefixed entries appear in several places: this run, GeneralSupportedParameters
    /// among the later additions, a block that starts at GeneralPortParameters, and
    /// GeneralFrameRepetitionOnError on its own. Search by prefix to see the whole family.
    /// </summary>
    public static readonly Key GeneralAddressing = new("GeneralAddressing");
    public static readonly Key GeneralAddressType = new("GeneralAddressType");
    /// <summary>
    /// A shared prefix creates no hierarchy. The unsuffixed GeneralAddressType is its own object
    /// with its own text, not a container for Consecutive, Fixed and Free. A caller that needs the
    /// parent and one of the suffixed entries reads two fields.
    /// </summary>
    public static readonly Key GeneralAddressTypeConsecutive = new("GeneralAddressTypeConsecutive");
    public static readonly Key GeneralAddressTypeFixed = new("GeneralAddressTypeFixed");
    public static readonly Key GeneralAddressTypeFree = new("GeneralAddressTypeFree");
    public static readonly Key GeneralApplicationType = new("GeneralApplicationType");
    public static readonly Key GeneralBaudrate = new("GeneralBaudrate");
    public static readonly Key GeneralBrand = new("GeneralBrand");
    public static readonly Key GeneralCommunicationTimeout = new("GeneralCommunicationTimeout");
    public static readonly Key GeneralDatabits = new("GeneralDatabits");
    public static readonly Key GeneralDefaultPortConfiguration = new("GeneralDefaultPortConfiguration");
    public static readonly Key GeneralDeviceType = new("GeneralDeviceType");
    /// <summary>
    /// GeneralDeviceTypeEnergyAnalizer and GeneralDeviceTypePowerQualityAnalizer must keep this
    /// exact spelling in both the field name and the text if the matching rule is to hold. Changing
    /// only one side makes the field's text differ from its name.
    /// </summary>
    public static readonly Key GeneralDeviceTypeBranchCircuitMeter = new("GeneralDeviceTypeBranchCircuitMeter");
    public static readonly Key GeneralDeviceTypeDCEnergyMeter = new("GeneralDeviceTypeDCEnergyMeter");
    public static readonly Key GeneralDeviceTypeEnergyAnalizer = new("GeneralDeviceTypeEnergyAnalizer");
    public static readonly Key GeneralDeviceTypeEnergyMeter = new("GeneralDeviceTypeEnergyMeter");
    public static readonly Key GeneralDeviceTypeGeneric = new("GeneralDeviceTypeGeneric");
    public static readonly Key GeneralDeviceTypeMultifunctionMeter = new("GeneralDeviceTypeMultifunctionMeter");
    public static readonly Key GeneralDeviceTypePowerQualityAnalizer = new("GeneralDeviceTypePowerQualityAnalizer");
    public static readonly Key GeneralDeviceTypePowerTransducer = new("GeneralDeviceTypePowerTransducer");
    public static readonly Key GeneralDeviceTypeQuickFitEnergyMeter = new("GeneralDeviceTypeQuickFitEnergyMeter");
    public static readonly Key GeneralDeviceTypeRetroFitEnergyMeter = new("GeneralDeviceTypeRetroFitEnergyMeter");
    /// <summary>
    /// GeneralDeviceTypeDigital comes after GeneralDeviceTypeRetroFitEnergyMeter, so the
    /// alphabetical ordering of this family stops here. New members of the family are not bound to
    /// any position.
    /// </summary>
    public static readonly Key GeneralDeviceTypeDigital = new("GeneralDeviceTypeDigital");
    public static readonly Key GeneralDriverName = new("GeneralDriverName");
    public static readonly Key GeneralFramesOptimization = new("GeneralFramesOptimization");
    public static readonly Key GeneralInterframeRate = new("GeneralInterframeRate");
    /// <summary>
    /// GeneralMaxModbusAddress comes before GeneralMinModbusAddress, and GeneralAddressMappingMode
    /// sits far from the other GeneralAddress entries. Neither order nor grouping carries meaning;
    /// each field stands alone.
    /// </summary>
    public static readonly Key GeneralMaxModbusAddress = new("GeneralMaxModbusAddress");
    public static readonly Key GeneralMinModbusAddress = new("GeneralMinModbusAddress");
    public static readonly Key GeneralAddressMappingMode = new("GeneralAddressMappingMode");
    public static readonly Key GeneralSlaveAddressingLimits = new("GeneralSlaveAddressingLimits");
    public static readonly Key GeneralParity = new("GeneralParity");
    /// <summary>
    /// The Even, None and Odd parity fields are plain fields, not members of an enumeration, so
    /// nothing here makes a caller cover all of them. Code that lists parity choices has to name
    /// each field itself and add any new one by hand.
    /// </summary>
    public static readonly Key GeneralParityEven = new("GeneralParityEven");
    public static readonly Key GeneralParityNone = new("GeneralParityNone");
    public static readonly Key GeneralParityOdd = new("GeneralParityOdd");
    public static readonly Key GeneralPortType = new("GeneralPortType");
    public static readonly Key GeneralRevision = new("GeneralRevision");
    public static readonly Key GeneralStopbits = new("GeneralStopbits");
    public static readonly Key GeneralDriverDescription = new("GeneralDriverDescription");
    /// <summary>
    /// GroupCategory and its Meter, Sum and System entries follow the same pattern as the other
    /// families: four independent objects whose only link is the shared start of their names and
    /// texts.
    /// </summary>
    public static readonly Key GroupCategory = new("GroupCategory");
    public static readonly Key GroupCategoryMeter = new("GroupCategoryMeter");
    public static readonly Key GroupCategorySum = new("GroupCategorySum");
    public static readonly Key GroupCategorySystem = new("GroupCategorySystem");
    public static readonly Key GroupContributor = new("GroupContributor");
    public static readonly Key GroupDependency = new("GroupDependency");
    public static readonly Key GroupEnable = new("GroupEnable");
    public static readonly Key GroupName = new("GroupName");
    public static readonly Key GroupType = new("GroupType");
    /// <summary>
    /// The GroupTypeAC1Phase entries have Fixed, Free, L1, L2 and L3 suffixes and sit beside
    /// GroupTypeAC3Phase, GroupTypeDC and GroupTypeGeneric. The texts differ only in their endings,
    /// so a mistyped suffix in a new entry still compiles and simply yields another distinct text.
    /// </summary>
    public static readonly Key GroupTypeAC1PhaseFixed = new("GroupTypeAC1PhaseFixed");
    public static readonly Key GroupTypeAC1PhaseFree = new("GroupTypeAC1PhaseFree");
    public static readonly Key GroupTypeAC1PhaseL1 = new("GroupTypeAC1PhaseL1");
    public static readonly Key GroupTypeAC1PhaseL2 = new("GroupTypeAC1PhaseL2");
    public static readonly Key GroupTypeAC1PhaseL3 = new("GroupTypeAC1PhaseL3");
    public static readonly Key GroupTypeAC3Phase = new("GroupTypeAC3Phase");
    public static readonly Key GroupTypeDC = new("GroupTypeDC");
    public static readonly Key GroupTypeGeneric = new("GroupTypeGeneric");
    /// <summary>
    /// MasterDetail and MasterDetailTreeView, declared much later, are unrelated objects despite
    /// the shared prefix. The second is built from the longer text, so one is never substituted for
    /// the other.
    /// </summary>
    public static readonly Key MasterDetail = new("MasterDetail");
    /// <summary>
    /// NewDriver is built from the same text as DriverEditor.Actions.NewDriver, and both are
    /// declared as Key. They are still two separate field initializations. Whether the two compare
    /// equal or resolve to the same entry depends on Key, which is not defined here. Code here
    /// gives them identical input only.
    /// </summary>
    public static readonly Key NewDriver = new("NewDriver");
    public static readonly Key NewDriverType = new("NewDriverType");
    public static readonly Key NewDriverTypeAdvance = new("NewDriverTypeAdvance");
    public static readonly Key NewDriverTypeDcMeter = new("NewDriverTypeDcMeter");
    public static readonly Key NewDriverTypeGeneric = new("NewDriverTypeGeneric");
    public static readonly Key NewDriverTypeMonoPhase = new("NewDriverTypeMonoPhase");
    public static readonly Key NewDriverTypeThreePhase = new("NewDriverTypeThreePhase");
    public static readonly Key NewDriverTypeTotalizer = new("NewDriverTypeTotalizer");
    public static readonly Key NewDriverTypeDigital = new("NewDriverTypeDigital");
    /// <summary>
    /// The Trend entries are followed by TrendTypeMin, TrendTypeAvg and TrendTypeMax, which break
    /// alphabetical order. The unsuffixed TrendType stays its own object, in line with the prefix
    /// rule used throughout.
    /// </summary>
    public static readonly Key TrendColor = new("TrendColor");
    public static readonly Key TrendEnable = new("TrendEnable");
    public static readonly Key TrendInstrument = new("TrendInstrument");
    public static readonly Key TrendName = new("TrendName");
    public static readonly Key TrendNotes = new("TrendNotes");
    public static readonly Key TrendType = new("TrendType");
    public static readonly Key TrendVariables = new("TrendVariables");
    public static readonly Key TrendTypeMin = new("TrendTypeMin");
    public static readonly Key TrendTypeAvg = new("TrendTypeAvg");
    public static readonly Key TrendTypeMax = new("TrendTypeMax");
    /// <summary>
    /// The Variable prefix is the largest family in the class. Besides this run it includes
    /// VariableBitmap, the VariableWarns entries, VariableInitialValue, VariableByteSwapPosition
    /// and the VariableIdentifier, VariableModbusMapping, VariableDataSwapping and
    /// VariableDataConversion blocks further down.
    /// </summary>
    public static readonly Key VariableBindingVariable = new("VariableBindingVariable");
    public static readonly Key VariableEngigneeringUnit = new("VariableEngigneeringUnit");
    public static readonly Key VariableFunction = new("VariableFunction");
    public static readonly Key VariableLabel = new("VariableLabel");
    public static readonly Key VariableLength = new("VariableLength");
    /// <summary>
    /// VariableLimits opens a group whose suffixes run from AfterScaling to Underflow. Each
    /// suffixed field carries the full concatenated text, for example VariableLimitsMax receives
    /// "VariableLimitsMax", never just "Max".
    /// </summary>
    public static readonly Key VariableLimits = new("VariableLimits");
    public static readonly Key VariableLimitsAfterScaling = new("VariableLimitsAfterScaling");
    public static readonly Key VariableLimitsBeforeScaling = new("VariableLimitsBeforeScaling");
    public static readonly Key VariableLimitsInvalidValue = new("VariableLimitsInvalidValue");
    public static readonly Key VariableLimitsMax = new("VariableLimitsMax");
    public static readonly Key VariableLimitsMin = new("VariableLimitsMin");
    public static readonly Key VariableLimitsOverflow = new("VariableLimitsOverflow");
    public static readonly Key VariableLimitsRollover = new("VariableLimitsRollover");
    public static readonly Key VariableLimitsUnderflow = new("VariableLimitsUnderflow");
    /// <summary>
    /// VariableModbusWritingFunction sits between VariableModbusReadingFunction and the three
    /// suffixed reading entries, so a prefix search on VariableModbusReadingFunction skips it.
    /// </summary>
    public static readonly Key VariableModbusReadingFunction = new("VariableModbusReadingFunction");
    public static readonly Key VariableModbusWritingFunction = new("VariableModbusWritingFunction");
    public static readonly Key VariableModbusReadingFunctionCalculated = new("VariableModbusReadingFunctionCalculated");
    public static readonly Key VariableModbusReadingFunctionHoldingRegisters = new("VariableModbusReadingFunctionHoldingRegisters");
    public static readonly Key VariableModbusReadingFunctionInputRegisters = new("VariableModbusReadingFunctionInputRegisters");
    public static readonly Key VariableName = new("VariableName");
    public static readonly Key VariableReadingFrequency = new("VariableReadingFrequency");
    /// <summary>
    /// The VariableRules entries continue later with VariableRulesOperator2. That text differs from
    /// VariableRulesOperator only by its trailing digit, so the two are distinct objects even
    /// though the names are nearly identical.
    /// </summary>
    public static readonly Key VariableRules = new("VariableRules");
    public static readonly Key VariableRulesApplyAfterScaling = new("VariableRulesApplyAfterScaling");
    public static readonly Key VariableRulesComparisonValue = new("VariableRulesComparisonValue");
    public static readonly Key VariableRulesConversionValue = new("VariableRulesConversionValue");
    public static readonly Key VariableRulesList = new("VariableRulesList");
    public static readonly Key VariableRulesSetNullValue = new("VariableRulesSetNullValue");
    public static readonly Key VariableRulesOperator = new("VariableRulesOperator");
    /// <summary>
    /// In VariableScale and its Divisor, Exponent, Formula, Multiplier and Offset entries, the
    /// unsuffixed name is again an independent object. Renaming the family means editing every one
    /// of these fields and its literal.
    /// </summary>
    public static readonly Key VariableScale = new("VariableScale");
    public static readonly Key VariableScaleDivisor = new("VariableScaleDivisor");
    public static readonly Key VariableScaleExponent = new("VariableScaleExponent");
    public static readonly Key VariableScaleFormula = new("VariableScaleFormula");
    public static readonly Key VariableScaleMultiplier = new("VariableScaleMultiplier");
    public static readonly Key VariableScaleOffset = new("VariableScaleOffset");
    public static readonly Key VariableStartingAddress = new("VariableStartingAddress");
    public static readonly Key VariableSwapType = new("VariableSwapType");
    public static readonly Key VariableSwapVariable = new("VariableSwapVariable");
    public static readonly Key VariableType = new("VariableType");
    /// <summary>
    /// VariableTypeStringChars ends the mostly alphabetical opening run. From WindowTitle on,
    /// entries follow no overall ordering, so new entries have usually been added near the bottom
    /// of the outer field list.
    /// </summary>
    public static readonly Key VariableTypeStringChars = new("VariableTypeStringChars");
    /// <summary>
    /// WindowTitle and EmptyFieldText have no family prefix, so only their full names find them.
    /// </summary>
    public static readonly Key WindowTitle = new("WindowTitle");
    public static readonly Key EmptyFieldText = new("EmptyFieldText");
    /// <summary>
    /// The DriverTest family is split in two. This block starts here, and a second block starts at
    /// DriverTest itself much further down. DriverTestTestResponseDetailHeader and the
    /// DriverTestReadBinary entries are declared apart from both blocks.
    /// </summary>
    public static readonly Key DriverTestAddress = new("DriverTestAddress");
    public static readonly Key DriverTestProtocol = new("DriverTestProtocol");
    public static readonly Key DriverTestIpAddress = new("DriverTestIpAddress");
    public static readonly Key DriverTestPort = new("DriverTestPort");
    public static readonly Key DriverTestConfiguration = new("DriverTestConfiguration");
    public static readonly Key DriverTestGroup = new("DriverTestGroup");
    public static readonly Key DriverTestFrame = new("DriverTestFrame");
    public static readonly Key DriverTestRtu = new("DriverTestRtu");
    public static readonly Key DriverTestTcp = new("DriverTestTcp");
    public static readonly Key DriverTestGateway = new("DriverTestGateway");
    /// <summary>
    /// DriverTestProtocolModbusTcp and DriverTestProtocolModbusOverTcp differ only by the word
    /// Over. Both texts are kept whole, so a caller must pick the exact field.
    /// </summary>
    public static readonly Key DriverTestProtocolModbusTcp = new("DriverTestProtocolModbusTcp");
    public static readonly Key DriverTestProtocolModbusOverTcp = new("DriverTestProtocolModbusOverTcp");
    public static readonly Key DriverTestReadings = new("DriverTestReadings");
    public static readonly Key DriverTestReadVariable = new("DriverTestReadVariable");
    public static readonly Key DriverTestReadLabel = new("DriverTestReadLabel");
    public static readonly Key DriverTestReadAddress = new("DriverTestReadAddress");
    public static readonly Key DriverTestReadLength = new("DriverTestReadLength");
    public static readonly Key DriverTestReadVariableType = new("DriverTestReadVariableType");
    public static readonly Key DriverTestReadSwapType = new("DriverTestReadSwapType");
    /// <summary>
    /// The hex, hex-swap, dec and dec-swap read entries sit here, while the matching binary pair,
    /// DriverTestReadBinaryValue and DriverTestReadBinarySwapValue, is declared later.
    /// </summary>
    public static readonly Key DriverTestReadHexValue = new("DriverTestReadHexValue");
    public static readonly Key DriverTestReadHexSwapValue = new("DriverTestReadHexSwapValue");
    public static readonly Key DriverTestReadDecValue = new("DriverTestReadDecValue");
    public static readonly Key DriverTestReadDecSwapValue = new("DriverTestReadDecSwapValue");
    public static readonly Key DriverTestVariable = new("DriverTestVariable");
    public static readonly Key DriverTestAddressHex = new("DriverTestAddressHex");
    public static readonly Key DriverTestWriteValueHex = new("DriverTestWriteValueHex");
    public static readonly Key DriverTestSerial = new("DriverTestSerial");
    public static readonly Key MasterDetailTreeView = new("MasterDetailTreeView");
    /// <summary>
    /// Entries from here to the end of the outer field list mix families in no fixed order.
    /// Position has no effect on a field's text.
    /// </summary>
    public static readonly Key VariableBitmap = new("VariableBitmap");
    public static readonly Key VariableWarns = new("VariableWarns");
    public static readonly Key VariableWarnsName = new("VariableWarnsName");
    public static readonly Key VariableWarnsBitPosition = new("VariableWarnsBitPosition");
    public static readonly Key VariableWarnsLanguage = new("VariableWarnsLanguage");
    public static readonly Key VariableWarnsDescription = new("VariableWarnsDescription");
    public static readonly Key AddVariableTypeMultiStateVariable = new("AddVariableTypeMultiStateVariable");
    public static readonly Key GeneralSupportedParameters = new("GeneralSupportedParameters");
    /// <summary>
    /// The Deprecated entry is an ordinary field like every other. Nothing in this file marks it
    /// obsolete or limits its use; it only has the text "Deprecated".
    /// </summary>
    public static readonly Key Deprecated = new("Deprecated");
    public static readonly Key VariableRulesOperator2 = new("VariableRulesOperator2");
    public static readonly Key VariableWarnsMultiStateValue = new("VariableWarnsMultiStateValue");
    public static readonly Key VariableWarnsMultiState = new("VariableWarnsMultiState");
    /// <summary>
    /// VariableInitialValue and the two GroupWrite entries are independent Key objects with no
    /// relation to one another beyond being declared next to each other.
    /// </summary>
    public static readonly Key VariableInitialValue = new("VariableInitialValue");
    public static readonly Key GroupWriteFrameInitMode = new("GroupWriteFrameInitMode");
    public static readonly Key GroupWriteRefreshTimer = new("GroupWriteRefreshTimer");
    public static readonly Key DriverTestReadBinaryValue = new("DriverTestReadBinaryValue");
    public static readonly Key DriverTestReadBinarySwapValue = new("DriverTestReadBinarySwapValue");
    public static readonly Key VariableByteSwapPosition = new("VariableByteSwapPosition");
    /// <summary>
    /// ConnectionSettings names nest several levels by concatenation, such as
    /// ConnectionSettingsTestRtuTcpBridgeBridgePort. The repeated Bridge segment is part of both
    /// the name and the text, so keep it in both when copying the pattern.
    /// </summary>
    public static readonly Key ConnectionSettingsHeader = new("ConnectionSettingsHeader");
    public static readonly Key ConnectionSettingsTestMode = new("ConnectionSettingsTestMode");
    public static readonly Key ConnectionSettingsTestRtu = new("ConnectionSettingsTestRtu");
    public static readonly Key ConnectionSettingsTestRtuComPort = new("ConnectionSettingsTestRtuComPort");
    public static readonly Key ConnectionSettingsTestRtuBaudRate = new("ConnectionSettingsTestRtuBaudRate");
    public static readonly Key ConnectionSettingsTestRtuDataBits = new("ConnectionSettingsTestRtuDataBits");
    public static readonly Key ConnectionSettingsTestRtuParity = new("ConnectionSettingsTestRtuParity");
    public static readonly Key ConnectionSettingsTestRtuStopBit = new("ConnectionSettingsTestRtuStopBit");
    public static readonly Key ConnectionSettingsTestTcp = new("ConnectionSettingsTestTcp");
    public static readonly Key ConnectionSettingsTestTcpIp = new("ConnectionSettingsTestTcpIp");
    public static readonly Key ConnectionSettingsTestTcpPort = new("ConnectionSettingsTestTcpPort");
    public static readonly Key ConnectionSettingsTestTcpProtocol = new("ConnectionSettingsTestTcpProtocol");
    public static readonly Key ConnectionSettingsTestRtuBridge = new("ConnectionSettingsTestRtuBridge");
    /// <summary>
    /// The RtuBridge and RtuTcpBridge subfamilies both have entries ending in UwpIp. Their full
    /// texts differ by the inserted Tcp, so they do not collide.
    /// </summary>
    public static readonly Key ConnectionSettingsTestRtuBridgeUwpIp = new("ConnectionSettingsTestRtuBridgeUwpIp");
    public static readonly Key ConnectionSettingsTestRtuBridgeUwpPort = new("ConnectionSettingsTestRtuBridgeUwpPort");
    public static readonly Key ConnectionSettingsTestRtuBridgeUwpSerial = new("ConnectionSettingsTestRtuBridgeUwpSerial");
    public static readonly Key ConnectionSettingsTestRtuTcpBridge = new("ConnectionSettingsTestRtuTcpBridge");
    public static readonly Key ConnectionSettingsTestRtuTcpBridgeBridgeType = new("ConnectionSettingsTestRtuTcpBridgeBridgeType");
    public static readonly Key ConnectionSettingsTestRtuTcpBridgeUwpIp = new("ConnectionSettingsTestRtuTcpBridgeUwpIp");
    public static readonly Key ConnectionSettingsTestRtuTcpBridgeBridgePort = new("ConnectionSettingsTestRtuTcpBridgeBridgePort");
    public static readonly Key ConnectionSettingsTestRtuTcpBridgeBridgeSerial = new("ConnectionSettingsTestRtuTcpBridgeBridgeSerial");
    public static readonly Key ConnectionSettingsTestRtuTcpBridgeBridgePassword = new("ConnectionSettingsTestRtuTcpBridgeBridgePassword");
    /// <summary>
    /// The TcpRtuBridge entries reuse the suffixes of the plain Rtu entries, BaudRate, DataBits,
    /// Parity and StopBit. The longer prefix keeps each text distinct from
    /// ConnectionSettingsTestRtuBaudRate and the others.
    /// </summary>
    public static readonly Key ConnectionSettingsTestTcpRtuBridge = new("ConnectionSettingsTestTcpRtuBridge");
    public static readonly Key ConnectionSettingsTestTcpRtuBridgeBaudRate = new("ConnectionSettingsTestTcpRtuBridgeBaudRate");
    public static readonly Key ConnectionSettingsTestTcpRtuBridgeDataBits = new("ConnectionSettingsTestTcpRtuBridgeDataBits");
    public static readonly Key ConnectionSettingsTestTcpRtuBridgeParity = new("ConnectionSettingsTestTcpRtuBridgeParity");
    public static readonly Key ConnectionSettingsTestTcpRtuBridgeStopBit = new("ConnectionSettingsTestTcpRtuBridgeStopBit");
    public static readonly Key ConnectionSettingsTestTcpTcpBridge = new("ConnectionSettingsTestTcpTcpBridge");
    public static readonly Key ConnectionSettingsTestTcpTcpBridgeIp = new("ConnectionSettingsTestTcpTcpBridgeIp");
    public static readonly Key ConnectionSettingsTestTcpTcpBridgePort = new("ConnectionSettingsTestTcpTcpBridgePort");
    public static readonly Key ConnectionSettingsTestTcpTcpBridgeProtocol = new("ConnectionSettingsTestTcpTcpBridgeProtocol");
    /// <summary>
    /// Second DriverTest block. DriverTest itself is unsuffixed and, like every unsuffixed name
    /// here, is a separate object from the many DriverTest-prefixed entries.
    /// </summary>
    public static readonly Key DriverTest = new("DriverTest");
    public static readonly Key DriverTestCommunicationConfig = new("DriverTestCommunicationConfig");
    public static readonly Key DriverTestErrorsAddress = new("DriverTestErrorsAddress");
    public static readonly Key DriverTestErrorsCrc = new("DriverTestErrorsCrc");
    public static readonly Key DriverTestErrorsData = new("DriverTestErrorsData");
    public static readonly Key DriverTestErrorsOther = new("DriverTestErrorsOther");
    public static readonly Key DriverTestErrorsTimeout = new("DriverTestErrorsTimeout");
    public static readonly Key DriverTestFrameConfig = new("DriverTestFrameConfig");
    public static readonly Key DriverTestNumberOfReads = new("DriverTestNumberOfReads");
    public static readonly Key DriverTestNumberOfWrites = new("DriverTestNumberOfWrites");
    public static readonly Key DriverTestRequest = new("DriverTestRequest");
    public static readonly Key DriverTestResponse = new("DriverTestResponse");
    public static readonly Key DriverTestVariablesToRead = new("DriverTestVariablesToRead");
    public static readonly Key DriverTestVariablesToWrite = new("DriverTestVariablesToWrite");
    /// <summary>
    /// The DriverTestTest entries contain the word Test twice, and both occurrences are part of the
    /// literal. DriverTestTestRequest and DriverTestRequest are therefore different texts and
    /// different objects.
    /// </summary>
    public static readonly Key DriverTestTestNumberHeader = new("DriverTestTestNumberHeader");
    public static readonly Key DriverTestTestResponseTimeHeader = new("DriverTestTestResponseTimeHeader");
    public static readonly Key DriverTestTestStatusHeader = new("DriverTestTestStatusHeader");
    public static readonly Key DriverTestTestResponseMessageHeader = new("DriverTestTestResponseMessageHeader");
    public static readonly Key DriverTestTestInfoHeader = new("DriverTestTestInfoHeader");
    public static readonly Key DriverTestTestRequest = new("DriverTestTestRequest");
    public static readonly Key DriverTestTestResponse = new("DriverTestTestResponse");
    public static readonly Key DriverTestFrameSelection = new("DriverTestFrameSelection");
    public static readonly Key DriverTestFrameToTest = new("DriverTestFrameToTest");
    public static readonly Key DriverTestFrameNumberRequests = new("DriverTestFrameNumberRequests");
    public static readonly Key DriverTestRequestsErrors = new("DriverTestRequestsErrors");
    public static readonly Key GeneralPortParameters = new("GeneralPortParameters");
    /// <summary>
    /// The GeneralDescription entries include GeneralDescriptionNotesPlaceholder, whose text begins
    /// with GeneralDescriptionNotes. A caller that matches texts by prefix would catch both, while
    /// direct field access picks exactly one.
    /// </summary>
    public static readonly Key GeneralDescriptionHeader = new("GeneralDescriptionHeader");
    public static readonly Key GeneralDescriptionName = new("GeneralDescriptionName");
    public static readonly Key GeneralDescriptionVersion = new("GeneralDescriptionVersion");
    public static readonly Key GeneralDescriptionBrand = new("GeneralDescriptionBrand");
    public static readonly Key GeneralDescriptionCategory = new("GeneralDescriptionCategory");
    public static readonly Key GeneralDescriptionPort = new("GeneralDescriptionPort");
    public static readonly Key GeneralDescriptionDate = new("GeneralDescriptionDate");
    public static readonly Key GeneralDescriptionNotes = new("GeneralDescriptionNotes");
    public static readonly Key GeneralDescriptionNotesPlaceholder = new("GeneralDescriptionNotesPlaceholder");
    public static readonly Key GeneralRtuFormatHeader = new("GeneralRtuFormatHeader");
    /// <summary>
    /// GeneralTimings entries cover delays and TCP timings. GeneralTimingsTimeout and
    /// GeneralCommunicationTimeout, declared earlier, are unrelated objects with different texts.
    /// </summary>
    public static readonly Key GeneralTimingsHeader = new("GeneralTimingsHeader");
    public static readonly Key GeneralTimingsDelayResponse = new("GeneralTimingsDelayResponse");
    public static readonly Key GeneralTimingsTimeout = new("GeneralTimingsTimeout");
    public static readonly Key GeneralTimingsDelayReply = new("GeneralTimingsDelayReply");
    public static readonly Key GeneralTimingsDelaySlaveChange = new("GeneralTimingsDelaySlaveChange");
    public static readonly Key GeneralTimingsTcpTimeout = new("GeneralTimingsTcpTimeout");
    public static readonly Key GeneralTimingsTcpReconnection = new("GeneralTimingsTcpReconnection");
    public static readonly Key GeneralFrameRulesHeader = new("GeneralFrameRulesHeader");
    /// <summary>
    /// CommunicationParameters sits inside the later General block without the General prefix.
    /// CommunicationParametersTimeout and CommunicationParametersInterframeRate are distinct from
    /// GeneralCommunicationTimeout and GeneralInterframeRate.
    /// </summary>
    public static readonly Key CommunicationParameters = new("CommunicationParameters");
    public static readonly Key CommunicationParametersModbusAddress = new("CommunicationParametersModbusAddress");
    public static readonly Key CommunicationParametersTimeout = new("CommunicationParametersTimeout");
    public static readonly Key CommunicationParametersInterframeRate = new("CommunicationParametersInterframeRate");
    public static readonly Key GeneralMaxFrameDimension = new("GeneralMaxFrameDimension");
    /// <summary>
    /// GroupDescriptionSetTemplateOffset and GroupDescriptionTemplateOffset differ only by the Set
    /// segment. Pick by exact name; both are separate Key objects.
    /// </summary>
    public static readonly Key GroupDescriptionHeader = new("GroupDescriptionHeader");
    public static readonly Key GroupDescriptionEditName = new("GroupDescriptionEditName");
    public static readonly Key GroupDescriptionEnable = new("GroupDescriptionEnable");
    public static readonly Key GroupDescriptionSetTemplate = new("GroupDescriptionSetTemplate");
    public static readonly Key GroupDescriptionSetTemplateOffset = new("GroupDescriptionSetTemplateOffset");
    public static readonly Key GroupDescriptionTemplateOffset = new("GroupDescriptionTemplateOffset");
    public static readonly Key GroupDescriptionSkipHoles = new("GroupDescriptionSkipHoles");
    /// <summary>
    /// The GroupElectric entries name Fixed, Free, Linked and Default phases. They are independent
    /// of GroupTypeAC1PhaseFixed and GroupTypeAC1PhaseFree, which carry different texts.
    /// </summary>
    public static readonly Key GroupElectricHeader = new("GroupElectricHeader");
    public static readonly Key GroupElectricFixedPhase = new("GroupElectricFixedPhase");
    public static readonly Key GroupElectricFreePhase = new("GroupElectricFreePhase");
    public static readonly Key GroupElectricLinkedPhase = new("GroupElectricLinkedPhase");
    public static readonly Key GroupElectricDefaultPhase = new("GroupElectricDefaultPhase");
    /// <summary>
    /// Every GroupFrames column entry ends in Header, so a new column added to this pattern should
    /// keep that suffix in both the field name and the literal.
    /// </summary>
    public static readonly Key GroupFramesHeader = new("GroupFramesHeader");
    public static readonly Key GroupFramesFrameHeader = new("GroupFramesFrameHeader");
    public static readonly Key GroupFramesPhaseHeader = new("GroupFramesPhaseHeader");
    public static readonly Key GroupFramesPriorityHeader = new("GroupFramesPriorityHeader");
    public static readonly Key GroupFramesAddressHeader = new("GroupFramesAddressHeader");
    public static readonly Key GroupFramesLengthHeader = new("GroupFramesLengthHeader");
    public static readonly Key GroupFramesTypeHeader = new("GroupFramesTypeHeader");
    public static readonly Key GroupFramesVariablesHeader = new("GroupFramesVariablesHeader");
    public static readonly Key GeneralFrameRepetitionOnError = new("GeneralFrameRepetitionOnError");
    /// <summary>
    /// The VariableIdentifier entries include MapTwinMode, Twin, Map, TwinGroup and TwinVariable.
    /// Twin and TwinGroup share a leading text but remain separate objects.
    /// </summary>
    public static readonly Key VariableIdentifierHeader = new("VariableIdentifierHeader");
    public static readonly Key VariableIdentifierTag = new("VariableIdentifierTag");
    public static readonly Key VariableIdentifierType = new("VariableIdentifierType");
    public static readonly Key VariableIdentifierEditName = new("VariableIdentifierEditName");
    public static readonly Key VariableIdentifierMapTwinMode = new("VariableIdentifierMapTwinMode");
    public static readonly Key VariableIdentifierTwin = new("VariableIdentifierTwin");
    public static readonly Key VariableIdentifierMap = new("VariableIdentifierMap");
    public static readonly Key VariableIdentifierTwinGroup = new("VariableIdentifierTwinGroup");
    public static readonly Key VariableIdentifierTwinVariable = new("VariableIdentifierTwinVariable");
    /// <summary>
    /// The VariableModbusMapping entries are distinct from the earlier
    /// VariableModbusReadingFunction and VariableModbusWritingFunction fields. Nothing in this file
    /// links the two sets.
    /// </summary>
    public static readonly Key VariableModbusMappingHeader = new("VariableModbusMappingHeader");
    public static readonly Key VariableModbusMappingFunction = new("VariableModbusMappingFunction");
    public static readonly Key VariableModbusMappingDataFormat = new("VariableModbusMappingDataFormat");
    public static readonly Key VariableModbusMappingStartAddress = new("VariableModbusMappingStartAddress");
    public static readonly Key VariableModbusMappingStateMode = new("VariableModbusMappingStateMode");
    public static readonly Key VariableModbusMappingBitMode = new("VariableModbusMappingBitMode");
    public static readonly Key VariableModbusMappingAvgCounter = new("VariableModbusMappingAvgCounter");
    /// <summary>
    /// The three VariableDataSwapping entries differ only in the trailing 16, 32 or 64. The digits
    /// are part of the text, so a caller that builds a field choice from a width must map each
    /// width to its field explicitly.
    /// </summary>
    public static readonly Key VariableDataSwapping16 = new("VariableDataSwapping16");
    public static readonly Key VariableDataSwapping32 = new("VariableDataSwapping32");
    public static readonly Key VariableDataSwapping64 = new("VariableDataSwapping64");
    /// <summary>
    /// The VariableDataConversion headers nest LimitsMinMaxHeader under the Limits name by
    /// concatenation only. VariableDataConversionLimitsHeader and
    /// VariableDataConversionLimitsMinMaxHeader are two unrelated objects.
    /// </summary>
    public static readonly Key VariableDataConversionHeader = new("VariableDataConversionHeader");
    public static readonly Key VariableDataConversionLimitsHeader = new("VariableDataConversionLimitsHeader");
    public static readonly Key VariableDataConversionScalingFormulaHeader = new("VariableDataConversionScalingFormulaHeader");
    public static readonly Key VariableDataConversionLimitsMinMaxHeader = new("VariableDataConversionLimitsMinMaxHeader");
    public static readonly Key VariableDataConversionRulesHeader = new("VariableDataConversionRulesHeader");
    /// <summary>
    /// The Icon-prefixed entries here are Key fields of the outer class. They are separate from
    /// DriverEditor.Actions.Icons, whose fields are StringKey and carry texts without the Icon
    /// prefix, such as "Build" instead of "IconBuild".
    /// </summary>
    public static readonly Key IconConnect = new("IconConnect");
    public static readonly Key IconDisconnect = new("IconDisconnect");
    public static readonly Key IconStartRequest = new("IconStartRequest");
    public static readonly Key IconStopRequest = new("IconStopRequest");
    public static readonly Key IconDeleteSelected = new("IconDeleteSelected");
    public static readonly Key IconNewDevice = new("IconNewDevice");
    public static readonly Key IconNewGroup = new("IconNewGroup");
    public static readonly Key IconNewVariable = new("IconNewVariable");
    public static readonly Key IconNewControlVariable = new("IconNewControlVariable");
    public static readonly Key IconCopySelected = new("IconCopySelected");
    public static readonly Key IconSave = new("IconSave");
    public static readonly Key IconBuild = new("IconBuild");
    public static readonly Key IconActivate = new("IconActivate");
    public static readonly Key IconEditDriver = new("IconEditDriver");
    public static readonly Key IconModbusFilter = new("IconModbusFilter");
    public static readonly Key IconImportDriver = new("IconImportDriver");
    public static readonly Key IconNewDriver = new("IconNewDriver");
    public static readonly Key IconDriverCopy = new("IconDriverCopy");
    public static readonly Key IconDriverExport = new("IconDriverExport");
    public static readonly Key IconDeleteDriver = new("IconDeleteDriver");
    /// <summary>
    /// The FlyOut entries come in Header and Edit pairs per item, with FlyOutCopyDriver adding
    /// further entries. Every text keeps its FlyOut prefix, so these never share text with the
    /// Actions entries such as AddGroup or CopyDriver.
    /// </summary>
    public static readonly Key FlyOutAddDeviceHeader = new("FlyOutAddDeviceHeader");
    public static readonly Key FlyOutAddDeviceEdit = new("FlyOutAddDeviceEdit");
    public static readonly Key FlyOutAddGroupHeader = new("FlyOutAddGroupHeader");
    public static readonly Key FlyOutAddGroupEdit = new("FlyOutAddGroupEdit");
    public static readonly Key FlyOutAddVariableHeader = new("FlyOutAddVariableHeader");
    public static readonly Key FlyOutAddVariableEdit = new("FlyOutAddVariableEdit");
    public static readonly Key FlyOutAddVariableCtrlHeader = new("FlyOutAddVariableCtrlHeader");
    public static readonly Key FlyOutAddVariableCtrlEdit = new("FlyOutAddVariableCtrlEdit");
    public static readonly Key FlyOutCopyDriverHeader = new("FlyOutCopyDriverHeader");
    public static readonly Key FlyOutCopyDriverElementName = new("FlyOutCopyDriverElementName");
    public static readonly Key FlyOutCopyDriverOffsetAddress = new("FlyOutCopyDriverOffsetAddress");
    public static readonly Key FlyOutCopyDriverNumberCopies = new("FlyOutCopyDriverNumberCopies");
    /// <summary>
    /// DriverTestTestResponseDetailHeader belongs by name to the DriverTestTest entries higher up
    /// but is declared here. Its placement has no effect on its text.
    /// </summary>
    public static readonly Key DriverTestTestResponseDetailHeader = new("DriverTestTestResponseDetailHeader");
    /// <summary>
    /// The Table entries have short suffixes such as NodeId and ParentId. Their texts differ from
    /// TableDataFormat and the others only after the Table prefix.
    /// </summary>
    public static readonly Key TableDriverName = new("TableDriverName");
    public static readonly Key TableVarName = new("TableVarName");
    public static readonly Key TablePhaseId = new("TablePhaseId");
    public static readonly Key TableModbusFunction = new("TableModbusFunction");
    public static readonly Key TableDataFormat = new("TableDataFormat");
    public static readonly Key TableAddress = new("TableAddress");
    public static readonly Key TableNodeId = new("TableNodeId");
    public static readonly Key TableParentId = new("TableParentId");
    /// <summary>
    /// The three FlyOutDataFormat entries are the last Key fields of the outer class before the
    /// nested classes. Further outer fields, all StringKey, come after UserMessages.
    /// </summary>
    public static readonly Key FlyOutDataFormatEnabled = new("FlyOutDataFormatEnabled");
    public static readonly Key FlyOutDataFormatName = new("FlyOutDataFormatName");
    public static readonly Key FlyOutDataFormatDefault = new("FlyOutDataFormatDefault");

    /// <summary>
    /// Nested static class with its own separate initialization: reading DriverEditor.Actions.Build
    /// runs the Actions initializers, not the outer class's. Its literals carry no Actions prefix,
    /// so the nesting shows only in the C# name, never in the text passed to the constructor.
    /// </summary>
    public static class Actions
    {
        public static readonly Key Activation = new("Activation");
        public static readonly Key AddConfig = new("AddConfig");
        /// <summary>
        /// AddGroup, AddTrend, AddVariable, CopyGroup, CopyTrend and NewDriver here are built from
        /// the same texts as the outer fields of the same names, and all are Key. For example,
        /// DriverEditor.AddGroup and DriverEditor.Actions.AddGroup both receive "AddGroup". Code
        /// here gives them identical input; any difference in behaviour is up to Key.
        /// </summary>
        public static readonly Key AddGroup = new("AddGroup");
        public static readonly Key AddTrend = new("AddTrend");
        public static readonly Key AddVariable = new("AddVariable");
        public static readonly Key Build = new("Build");
        public static readonly Key Copy = new("Copy");
        public static readonly Key CopyConfig = new("CopyConfig");
        public static readonly Key CopyDriver = new("CopyDriver");
        public static readonly Key CopyGroup = new("CopyGroup");
        public static readonly Key CopyTrend = new("CopyTrend");
        public static readonly Key Delete = new("Delete");
        public static readonly Key Edit = new("Edit");
        public static readonly Key Encrypt = new("Encrypt");
        public static readonly Key Export = new("Export");
        public static readonly Key Import = new("Import");
        public static readonly Key NewDriver = new("NewDriver");
        /// <summary>
        /// NewVariableRule and VariableRulesNew sit a few lines apart and have different texts
        /// despite similar wording, so they are separate entries with nothing here tying them
        /// together.
        /// </summary>
        public static readonly Key NewVariableRule = new("NewVariableRule");
        public static readonly Key Open = new("Open");
        public static readonly Key Rollback = new("Rollback");
        public static readonly Key Save = new("Save");
        public static readonly Key Test = new("Test");
        public static readonly Key VariableRulesNew = new("VariableRulesNew");
        public static readonly Key VariableRulesDelete = new("VariableRulesDelete");
        public static readonly Key TestRead = new("TestRead");
        public static readonly Key DigitalWarnsDelete = new("DigitalWarnsDelete");
        public static readonly Key DigitalWarnsNew = new("DigitalWarnsNew");
        public static readonly Key TestStop = new("TestStop");
        public static readonly Key TestWrite = new("TestWrite");
        /// <summary>
        /// The Menu entries end the Actions list. Like every Actions field they get their bare name
        /// as text, for example "MenuGroupActions", with no Actions prefix added.
        /// </summary>
        public static readonly Key MenuGroupActions = new("MenuGroupActions");
        public static readonly Key MenuDriverTools = new("MenuDriverTools");
        public static readonly Key MenuTreeActions = new("MenuTreeActions");
        /// <summary>
        /// Doubly nested static class whose fields are all StringKey. The target-typed new("...")
        /// in each initializer calls the constructor of the declared field type, so switching a
        /// field between Key and StringKey needs no edit on the right-hand side but changes the
        /// object created.
        /// </summary>
        public static class Icons
        {
            /// <summary>
            /// Build, Copy, Delete, Edit, Export, Import, Rollback, Save and Test reuse the exact
            /// texts of the same-named Actions fields but are StringKey, not Key. For example,
            /// Actions.Icons.Build and Actions.Build both receive "Build" yet are objects of
            /// different declared types. Activate differs from Actions.Activation in its text too.
            /// </summary>
            public static readonly StringKey Activate = new("Activate");
            public static readonly StringKey Build = new("Build");
            public static readonly StringKey Copy = new("Copy");
            public static readonly StringKey Delete = new("Delete");
            public static readonly StringKey Edit = new("Edit");
            public static readonly StringKey ExitSaving = new("ExitSaving");
            public static readonly StringKey Export = new("Export");
            public static readonly StringKey Import = new("Import");
            public static readonly StringKey New = new("New");
            public static readonly StringKey Rollback = new("Rollback");
            public static readonly StringKey Save = new("Save");
            public static readonly StringKey Test = new("Test");
            /// <summary>
            /// The Tree entries share their lead text only with one another; TreeNewGroup is a
            /// different text from the outer TreeViewGroup, so the two sets never collide.
            /// </summary>
            public static readonly StringKey TreeNewConfiguration = new("TreeNewConfiguration");
            public static readonly StringKey TreeNewGroup = new("TreeNewGroup");
            public static readonly StringKey TreeNewVariable = new("TreeNewVariable");
            public static readonly StringKey TreeCopy = new("TreeCopy");
            public static readonly StringKey TreeDelete = new("TreeDelete");
        }
    }
    /// <summary>
    /// Nested static class, separate from Actions, with its own once-only initialization. It
    /// includes general names such as Error, Warning and Success. Their texts carry no UserMessages
    /// prefix, so "Error" here is the same input any other Key built from "Error" would get.
    /// </summary>
    public static class UserMessages
    {
        /// <summary>
        /// The UserMessages names mostly follow an action, then a level such as Error, Warning or
        /// Info, then a detail, for example BuildErrorVoidGroup. The pattern is a naming habit
        /// only; nothing in the code enforces it.
        /// </summary>
        public static readonly Key ActivationErrorIsNotBuilt = new("ActivationErrorIsNotBuilt");
        public static readonly Key ActivationWarningIsAlreadyActive = new("ActivationWarningIsAlreadyActive");
        public static readonly Key BuildError = new("BuildError");
        public static readonly Key BuildErrorMissingPortParameters = new("BuildErrorMissingPortParameters");
        public static readonly Key BuildErrorVoidConfiguration = new("BuildErrorVoidConfiguration");
        public static readonly Key BuildErrorVoidDriver = new("BuildErrorVoidDriver");
        public static readonly Key BuildErrorVoidGroup = new("BuildErrorVoidGroup");
        public static readonly Key BuildErrorVoidTrend = new("BuildErrorVoidTrend");
        public static readonly Key BuildErrorWeightCalculation = new("BuildErrorWeightCalculation");
        public static readonly Key BuildInfoInProgress = new("BuildInfoInProgress");
        public static readonly Key BuildWarningSplitVariables = new("BuildWarningSplitVariables");
        /// <summary>
        /// DeleteErrorIsADefaultDriver is followed by a blank line and then more Delete entries;
        /// the gap has no effect. DeleteWarningDriverInUse, declared later, belongs to the same
        /// name family.
        /// </summary>
        public static readonly Key DeleteErrorIsADefaultDriver = new("DeleteErrorIsADefaultDriver");

        public static readonly Key DeleteWarningConfirm = new("DeleteWarningConfirm");
        public static readonly Key DeleteWarningContinue = new("DeleteWarningContinue");
        /// <summary>
        /// The EditErrorMax entries split by scope into Configuration, Driver and Group, and each
        /// scope lists its own item kinds. Every combination is a separate field, so a new scope or
        /// item kind needs its own entry.
        /// </summary>
        public static readonly Key EditErrorMaxConfigurationGroup = new("EditErrorMaxConfigurationGroup");
        public static readonly Key EditErrorMaxConfigurationTrends = new("EditErrorMaxConfigurationTrends");
        public static readonly Key EditErrorMaxConfigurationVariables = new("EditErrorMaxConfigurationVariables");
        public static readonly Key EditErrorMaxDriverConfiguration = new("EditErrorMaxDriverConfiguration");
        public static readonly Key EditErrorMaxDriverTrends = new("EditErrorMaxDriverTrends");
        public static readonly Key EditErrorMaxDriverVariables = new("EditErrorMaxDriverVariables");
        public static readonly Key EditErrorMaxGroupControlVariables = new("EditErrorMaxGroupControlVariables");
        public static readonly Key EditErrorMaxGroupGenericVariables = new("EditErrorMaxGroupGenericVariables");
        public static readonly Key EditErrorMaxGroupInfoVariables = new("EditErrorMaxGroupInfoVariables");
        public static readonly Key EditErrorMaxGroupVariables = new("EditErrorMaxGroupVariables");
        public static readonly Key Error = new("Error");
        public static readonly Key ErrorDatabase = new("ErrorDatabase");
        /// <summary>
        /// ExportErrorIsADefaultDriver shares its ending with DeleteErrorIsADefaultDriver, but the
        /// full texts differ, so each needs its own field.
        /// </summary>
        public static readonly Key ExportErrorDriverNotBuilt = new("ExportErrorDriverNotBuilt");
        public static readonly Key ExportErrorEncryptNotAllowed = new("ExportErrorEncryptNotAllowed");
        public static readonly Key ExportErrorIsADefaultDriver = new("ExportErrorIsADefaultDriver");
        /// <summary>
        /// The Import error entries continue later with ImportErrorFrames. ImportErrorXML keeps the
        /// uppercase XML in both the field name and the text, in line with the exact-match rule.
        /// </summary>
        public static readonly Key ImportErrorAddress = new("ImportErrorAddress");
        public static readonly Key ImportErrorConfiguration = new("ImportErrorConfiguration");
        public static readonly Key ImportErrorGroup = new("ImportErrorGroup");
        public static readonly Key ImportErrorInvalidSignature = new("ImportErrorInvalidSignature");
        public static readonly Key ImportErrorOptions = new("ImportErrorOptions");
        public static readonly Key ImportErrorTrend = new("ImportErrorTrend");
        public static readonly Key ImportErrorXML = new("ImportErrorXML");
        public static readonly Key RollbackErrorStatusNotAllowed = new("RollbackErrorStatusNotAllowed");
        public static readonly Key Success = new("Success");
        public static readonly Key WarningContinue = new("WarningContinue");
        public static readonly Key WarningUnsaved = new("WarningUnsaved");
        /// <summary>
        /// Entries from TestGatewayTimeout down to CantUseModbusSlaveDriverOnSameProject come in no
        /// fixed order. Similar names such as BuildInfoInProgressConfiguration stand apart from
        /// BuildInfoInProgress higher up.
        /// </summary>
        public static readonly Key TestGatewayTimeout = new("TestGatewayTimeout");
        public static readonly Key Warning = new("Warning");
        public static readonly Key ErrorInternal = new("ErrorInternal");
        public static readonly Key CopyErrorFailure = new("CopyErrorFailure");
        public static readonly Key SaveErrorVersionExists = new("SaveErrorVersionExists");
        public static readonly Key ImportErrorFrames = new("ImportErrorFrames");
        public static readonly Key BuildInfoInProgressConfiguration = new("BuildInfoInProgressConfiguration");
        public static readonly Key BuildInfoInProgressGroup = new("BuildInfoInProgressGroup");
        public static readonly Key DeleteWarningDriverInUse = new("DeleteWarningDriverInUse");
        public static readonly Key InsertErrorValueAlreadyExists = new("InsertErrorValueAlreadyExists");
        /// <summary>
        /// Connecting and Disconnecting are bare words with no prefix, so their texts are short and
        /// general. Any other Key built elsewhere from the same word gets identical input.
        /// </summary>
        public static readonly Key Connecting = new("Connecting");
        public static readonly Key Disconnecting = new("Disconnecting");
        /// <summary>
        /// The three DriverTestBridge messages have texts starting with DriverTestBridge. That lead
        /// also matches no outer DriverTest field, so these texts stay distinct from the outer
        /// DriverTest family.
        /// </summary>
        public static readonly Key DriverTestBridgePasswordMissing = new("DriverTestBridgePasswordMissing");
        public static readonly Key DriverTestBridgeConnectionFailure = new("DriverTestBridgeConnectionFailure");
        public static readonly Key DriverTestBridgeCheckConnectionSettings = new("DriverTestBridgeCheckConnectionSettings");
        public static readonly Key CantUseModbusSlaveDriverOnSameProject = new("CantUseModbusSlaveDriverOnSameProject");
    }

    /// <summary>
    /// These outer fields are StringKey and are declared after the nested classes. They still
    /// belong to DriverEditor itself and are initialized with the other outer fields in textual
    /// order, after FlyOutDataFormatDefault.
    /// </summary>
    public static readonly StringKey TreeViewRoot = new("TreeViewRoot");
    public static readonly StringKey TreeViewConfiguration = new("TreeViewConfiguration");
    public static readonly StringKey TreeViewGroup = new("TreeViewGroup");
    public static readonly StringKey TreeViewTrend = new("TreeViewTrend");
    public static readonly StringKey TreeViewVariable = new("TreeViewVariable");
    public static readonly StringKey TreeViewVariableControl = new("TreeViewVariableControl");
    public static readonly StringKey TreeViewVariableGeneric = new("TreeViewVariableGeneric");
    /// <summary>
    /// TreeViewVariableDigitalAlarm and TreeViewVariableDigitalBitfield extend the TreeViewVariable
    /// names by concatenation. Each is a separate StringKey; none holds a reference to
    /// TreeViewVariable.
    /// </summary>
    public static readonly StringKey TreeViewVariableDigitalAlarm = new("TreeViewVariableDigitalAlarm");
    public static readonly StringKey TreeViewVariableDigitalBitfield = new("TreeViewVariableDigitalBitfield");
    /// <summary>
    /// DriverListLockOpen and DriverListLockClose belong by name to the DriverList family near the
    /// top but are StringKey, while DriverListLocked up there is a Key built from a different text.
    /// </summary>
    public static readonly StringKey DriverListLockOpen = new("DriverListLockOpen");
    public static readonly StringKey DriverListLockClose = new("DriverListLockClose");
}
