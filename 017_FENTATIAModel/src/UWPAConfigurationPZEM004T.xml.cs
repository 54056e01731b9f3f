[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlRootAttribute("UWPA_configuration", Namespace="", IsNullable=false)]
public partial class UWPA_configurationType {
    
    private string configuration_nameField;
    
    private decimal driver_idField;
    
    private bool driver_idFieldSpecified;
    
    private string driver_versionField;
    
    private decimal time_stampField;
    
    private bool time_stampFieldSpecified;
    
    private string electricalSystemField;
    
    private lora_parametersType lora_parametersField;
    
    private variableType[] variablesField;
    
    private systemType[] systemsField;
    
    public string configuration_name {
        get {
            return this.configuration_nameField;
        }
        set {
            this.configuration_nameField = value;
        }
    }
    
    public decimal driver_id {
        get {
            return this.driver_idField;
        }
        set {
            this.driver_idField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool driver_idSpecified {
        get {
            return this.driver_idFieldSpecified;
        }
        set {
            this.driver_idFieldSpecified = value;
        }
    }
    
    public string driver_version {
        get {
            return this.driver_versionField;
        }
        set {
            this.driver_versionField = value;
        }
    }
    
    public decimal time_stamp {
        get {
            return this.time_stampField;
        }
        set {
            this.time_stampField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool time_stampSpecified {
        get {
            return this.time_stampFieldSpecified;
        }
        set {
            this.time_stampFieldSpecified = value;
        }
    }
    
    public string electricalSystem {
        get {
            return this.electricalSystemField;
        }
        set {
            this.electricalSystemField = value;
        }
    }
    
    public lora_parametersType lora_parameters {
        get {
            return this.lora_parametersField;
        }
        set {
            this.lora_parametersField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("variable", IsNullable=false)]
    public variableType[] variables {
        get {
            return this.variablesField;
        }
        set {
            this.variablesField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("system", IsNullable=false)]
    public systemType[] systems {
        get {
            return this.systemsField;
        }
        set {
            this.systemsField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class lora_parametersType {
    
    private sbyte adaptiveDataRateField;
    
    private string dataRateField;
    
    private string applicationEuiField;
    
    private string applicationKeyField;
    
    private string applicationSessionKeyField;
    
    private string deviceAddressField;
    
    private string deviceEuiField;
    
    private string networkSessionKeyField;
    
    private sbyte networkTypeField;
    
    private string joinTypeField;
    
    private int timeIntervalField;
    
    private sbyte contextField;
    
    private string regionField;
    
    public sbyte adaptiveDataRate {
        get {
            return this.adaptiveDataRateField;
        }
        set {
            this.adaptiveDataRateField = value;
        }
    }
    
    public string dataRate {
        get {
            return this.dataRateField;
        }
        set {
            this.dataRateField = value;
        }
    }
    
    public string applicationEui {
        get {
            return this.applicationEuiField;
        }
        set {
            this.applicationEuiField = value;
        }
    }
    
    public string applicationKey {
        get {
            return this.applicationKeyField;
        }
        set {
            this.applicationKeyField = value;
        }
    }
    
    public string applicationSessionKey {
        get {
            return this.applicationSessionKeyField;
        }
        set {
            this.applicationSessionKeyField = value;
        }
    }
    
    public string deviceAddress {
        get {
            return this.deviceAddressField;
        }
        set {
            this.deviceAddressField = value;
        }
    }
    
    public string deviceEui {
        get {
            return this.deviceEuiField;
        }
        set {
            this.deviceEuiField = value;
        }
    }
    
    public string networkSessionKey {
        get {
            return this.networkSessionKeyField;
        }
        set {
            this.networkSessionKeyField = value;
        }
    }
    
    public sbyte networkType {
        get {
            return this.networkTypeField;
        }
        set {
            this.networkTypeField = value;
        }
    }
    
    public string joinType {
        get {
            return this.joinTypeField;
        }
        set {
            this.joinTypeField = value;
        }
    }
    
    public int timeInterval {
        get {
            return this.timeIntervalField;
        }
        set {
            this.timeIntervalField = value;
        }
    }
    
    public sbyte context {
        get {
            return this.contextField;
        }
        set {
            this.contextField = value;
        }
    }
    
    public string region {
        get {
            return this.regionField;
        }
        set {
            this.regionField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class systemType {
    
    private string formatField;
    
    private string headerField;
    
    private string diagnosticField;
    
    public string format {
        get {
            return this.formatField;
        }
        set {
            this.formatField = value;
        }
    }
    
    public string header {
        get {
            return this.headerField;
        }
        set {
            this.headerField = value;
        }
    }
    
    public string diagnostic {
        get {
            return this.diagnosticField;
        }
        set {
            this.diagnosticField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class variableType {
    
    private string formatField;
    
    private string headerField;
    
    private string measureUnitField;
    
    private string multiplierField;
    
    private string samplingTypeField;
    
    private string labelField;
    
    private string uwpVariableNameField;
    
    public string format {
        get {
            return this.formatField;
        }
        set {
            this.formatField = value;
        }
    }
    
    public string header {
        get {
            return this.headerField;
        }
        set {
            this.headerField = value;
        }
    }
    
    public string measureUnit {
        get {
            return this.measureUnitField;
        }
        set {
            this.measureUnitField = value;
        }
    }
    
    public string multiplier {
        get {
            return this.multiplierField;
        }
        set {
            this.multiplierField = value;
        }
    }
    
    public string samplingType {
        get {
            return this.samplingTypeField;
        }
        set {
            this.samplingTypeField = value;
        }
    }
    
    public string label {
        get {
            return this.labelField;
        }
        set {
            this.labelField = value;
        }
    }
    
    public string uwpVariableName {
        get {
            return this.uwpVariableNameField;
        }
        set {
            this.uwpVariableNameField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public partial class config_infos {
    
    private config_infosConfig_info[] itemsField;
    
    [System.Xml.Serialization.XmlElementAttribute("config_info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public config_infosConfig_info[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public partial class config_infosConfig_info {
    
    private string ordinalField;
    
    private string macAddressField;
    
    private string guidField;
    
    private string ipAddressField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Ordinal {
        get {
            return this.ordinalField;
        }
        set {
            this.ordinalField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string MacAddress {
        get {
            return this.macAddressField;
        }
        set {
            this.macAddressField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Guid {
        get {
            return this.guidField;
        }
        set {
            this.guidField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string IpAddress {
        get {
            return this.ipAddressField;
        }
        set {
            this.ipAddressField = value;
        }
    }
}
