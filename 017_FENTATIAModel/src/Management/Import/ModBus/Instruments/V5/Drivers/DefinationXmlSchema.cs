#pragma warning disable 1591

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.V5.Drivers
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class def_scalesValue {
		
		private decimal valueField;
		
		private bool valueFieldSpecified;
		
		private string scaleVarnameField;
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public decimal value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool valueSpecified {
			get {
				return this.valueFieldSpecified;
			}
			set {
				this.valueFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string scaleVarname {
			get {
				return this.scaleVarnameField;
			}
			set {
				this.scaleVarnameField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class def_variable {
		
		private def_varnameEnum varnameField;
		
		private def_varnameEnum clonedfromField;
		
		private bool clonedfromFieldSpecified;
		
		private string varnameCtrlField;
		
		private string varaddField;
		
		private decimal lengthField;
		
		private string labelField;
		
		private string ctrlVarnameField;
		
		private def_swapEnum[] swapField;
		
		private def_variableScale scaleField;
		
		private def_varoptypeEnum varoptypeField;
		
		private def_cfgValue[] cfgValueField;
		
		private def_vartypeEnum vartypeField;
		
		private string defuseField;
		
		private string unitField;
		
		private def_funcProtocolREnum funcProtocolRField;
		
		private def_funcProtocolWEnum funcProtocolWField;
		
		private def_priorityEnum priorityField;
		
		private string timerField;
		
		private decimal maxvalueField;
		
		private bool maxvalueFieldSpecified;
		
		private decimal minvalueField;
		
		private bool minvalueFieldSpecified;
		
		private decimal overflowField;
		
		private bool overflowFieldSpecified;
		
		private decimal underflowField;
		
		private bool underflowFieldSpecified;
		
		private decimal rolloverField;
		
		private bool rolloverFieldSpecified;
		
		private decimal errvalueField;
		
		private bool errvalueFieldSpecified;
		
		private def_systemEnum systemField;
		
		private string formulaField;
		
		private def_storageEnum storageField;
		
		private string strlenField;
		
		private string weightField;
		
		private string bindtypeField;
		
		private string blockaddField;
		
		public def_variable() {
			this.defuseField = "1";
			this.funcProtocolRField = def_funcProtocolREnum.ReadHoldingRegisters;
			this.funcProtocolWField = def_funcProtocolWEnum.ReadOnly;
			this.priorityField = def_priorityEnum.Priority1;
			this.timerField = string.Empty;
			this.systemField = def_systemEnum.ALL;
			this.storageField = def_storageEnum.History;
			this.weightField = "0";
			this.blockaddField = "0";
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_varnameEnum varname {
			get {
				return this.varnameField;
			}
			set {
				this.varnameField = value;
			}
		}
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_varnameEnum clonedfrom {
			get {
				return this.clonedfromField;
			}
			set {
				this.clonedfromField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool clonedfromSpecified {
			get {
				return this.clonedfromFieldSpecified;
			}
			set {
				this.clonedfromFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string varnameCtrl {
			get {
				return this.varnameCtrlField;
			}
			set {
				this.varnameCtrlField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string varadd {
			get {
				return this.varaddField;
			}
			set {
				this.varaddField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public decimal length {
			get {
				return this.lengthField;
			}
			set {
				this.lengthField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string label {
			get {
				return this.labelField;
			}
			set {
				this.labelField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ctrlVarname {
			get {
				return this.ctrlVarnameField;
			}
			set {
				this.ctrlVarnameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		[System.Xml.Serialization.XmlArrayItemAttribute("swapComb", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
		public def_swapEnum[] swap {
			get {
				return this.swapField;
			}
			set {
				this.swapField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_variableScale scale {
			get {
				return this.scaleField;
			}
			set {
				this.scaleField = value;
			}
		}
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string digitalPos { get; set; }

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string digitalBitfieldLabel { get; set; }

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_varoptypeEnum varoptype {
			get {
				return this.varoptypeField;
			}
			set {
				this.varoptypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		[System.Xml.Serialization.XmlArrayItemAttribute("rules", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
		public def_cfgValue[] cfgValue {
			get {
				return this.cfgValueField;
			}
			set {
				this.cfgValueField = value;
			}
		}
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_vartypeEnum vartype {
			get {
				return this.vartypeField;
			}
			set {
				this.vartypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
		public string defuse {
			get {
				return this.defuseField;
			}
			set {
				this.defuseField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string unit {
			get {
				return this.unitField;
			}
			set {
				this.unitField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_funcProtocolREnum funcProtocolR {
			get {
				return this.funcProtocolRField;
			}
			set {
				this.funcProtocolRField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_funcProtocolWEnum funcProtocolW {
			get {
				return this.funcProtocolWField;
			}
			set {
				this.funcProtocolWField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_priorityEnum priority {
			get {
				return this.priorityField;
			}
			set {
				this.priorityField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string timer {
			get {
				return this.timerField;
			}
			set {
				this.timerField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public decimal maxvalue {
			get {
				return this.maxvalueField;
			}
			set {
				this.maxvalueField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool maxvalueSpecified {
			get {
				return this.maxvalueFieldSpecified;
			}
			set {
				this.maxvalueFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public decimal minvalue {
			get {
				return this.minvalueField;
			}
			set {
				this.minvalueField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool minvalueSpecified {
			get {
				return this.minvalueFieldSpecified;
			}
			set {
				this.minvalueFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public decimal overflow {
			get {
				return this.overflowField;
			}
			set {
				this.overflowField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool overflowSpecified {
			get {
				return this.overflowFieldSpecified;
			}
			set {
				this.overflowFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public decimal underflow {
			get {
				return this.underflowField;
			}
			set {
				this.underflowField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool underflowSpecified {
			get {
				return this.underflowFieldSpecified;
			}
			set {
				this.underflowFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public decimal rollover {
			get {
				return this.rolloverField;
			}
			set {
				this.rolloverField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool rolloverSpecified {
			get {
				return this.rolloverFieldSpecified;
			}
			set {
				this.rolloverFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public decimal errvalue {
			get {
				return this.errvalueField;
			}
			set {
				this.errvalueField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool errvalueSpecified {
			get {
				return this.errvalueFieldSpecified;
			}
			set {
				this.errvalueFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_systemEnum system {
			get {
				return this.systemField;
			}
			set {
				this.systemField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string formula {
			get {
				return this.formulaField;
			}
			set {
				this.formulaField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_storageEnum storage {
			get {
				return this.storageField;
			}
			set {
				this.storageField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
		public string strlen {
			get {
				return this.strlenField;
			}
			set {
				this.strlenField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
		[System.ComponentModel.DefaultValueAttribute("0")]
		public string weight {
			get {
				return this.weightField;
			}
			set {
				this.weightField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
		public string bindtype {
			get {
				return this.bindtypeField;
			}
			set {
				this.bindtypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
		[System.ComponentModel.DefaultValueAttribute("0")]
		public string blockadd {
			get {
				return this.blockaddField;
			}
			set {
				this.blockaddField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class def_variableScale {
		
		private def_scalesValue offsetField;
		
		private def_scalesValue offset2Field;
		
		private def_scalesValue m1Field;
		
		private def_scalesValue m2Field;
		
		private def_scalesValue d1Field;
		
		private def_scalesValue d2Field;
		
		private def_scalesValue expField;
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_scalesValue offset {
			get {
				return this.offsetField;
			}
			set {
				this.offsetField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_scalesValue offset2 {
			get {
				return this.offset2Field;
			}
			set {
				this.offset2Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_scalesValue m1 {
			get {
				return this.m1Field;
			}
			set {
				this.m1Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_scalesValue m2 {
			get {
				return this.m2Field;
			}
			set {
				this.m2Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_scalesValue d1 {
			get {
				return this.d1Field;
			}
			set {
				this.d1Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_scalesValue d2 {
			get {
				return this.d2Field;
			}
			set {
				this.d2Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_scalesValue exp {
			get {
				return this.expField;
			}
			set {
				this.expField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class def_variables {
		
		private string phaseidField;
		
		private def_variable[] varField;
		
		public def_variables() {
			this.phaseidField = "0";
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
		public string phaseid {
			get {
				return this.phaseidField;
			}
			set {
				this.phaseidField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("var", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_variable[] var {
			get {
				return this.varField;
			}
			set {
				this.varField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class def_gruppo {
		
		private decimal idDrvGroupField;
		
		private def_catEnum categoryField;
		
		private decimal groupEnableField;
		
		private decimal[] dependencesField;
		
		private decimal contributiveField;
		
		private def_language[] labelDeviceField;
		
		private def_typeGroup typeField;
		
		private def_variables[] variablesField;
		
		private def_frames[] framesField;
		
		private def_instrumtypeEnum instrumtypeField;
		
		public def_gruppo() {
			this.groupEnableField = decimal.One;
			this.contributiveField = decimal.One;
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public decimal idDrvGroup {
			get {
				return this.idDrvGroupField;
			}
			set {
				this.idDrvGroupField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_catEnum category {
			get {
				return this.categoryField;
			}
			set {
				this.categoryField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public decimal groupEnable {
			get {
				return this.groupEnableField;
			}
			set {
				this.groupEnableField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		[System.Xml.Serialization.XmlArrayItemAttribute("idDrvGroup", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
		public decimal[] dependences {
			get {
				return this.dependencesField;
			}
			set {
				this.dependencesField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public decimal contributive {
			get {
				return this.contributiveField;
			}
			set {
				this.contributiveField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		[System.Xml.Serialization.XmlArrayItemAttribute("lang", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
		public def_language[] labelDevice {
			get {
				return this.labelDeviceField;
			}
			set {
				this.labelDeviceField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_typeGroup type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("variables", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_variables[] variables {
			get {
				return this.variablesField;
			}
			set {
				this.variablesField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("frames", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_frames[] frames {
			get {
				return this.framesField;
			}
			set {
				this.framesField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_instrumtypeEnum instrumtype {
			get {
				return this.instrumtypeField;
			}
			set {
				this.instrumtypeField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class def_configuration {
		
		private string idDrvConfigField;
		
		private string nameField;
		
		private string groupsnumField;
		
		private def_gruppo[] groupField;
		
		private def_trend[] trendsField;
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
		public string idDrvConfig {
			get {
				return this.idDrvConfigField;
			}
			set {
				this.idDrvConfigField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
		public string groupsnum {
			get {
				return this.groupsnumField;
			}
			set {
				this.groupsnumField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("group", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_gruppo[] group {
			get {
				return this.groupField;
			}
			set {
				this.groupField = value;
			}
		}
		
		[System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		[System.Xml.Serialization.XmlArrayItemAttribute("trend", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
		public def_trend[] trends {
			get {
				return this.trendsField;
			}
			set {
				this.trendsField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class def_configurations {
		
		private string configsnumField;
		
		private def_configuration[] configurationField;
		
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
		public string configsnum {
			get {
				return this.configsnumField;
			}
			set {
				this.configsnumField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("configuration", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public def_configuration[] configuration {
			get {
				return this.configurationField;
			}
			set {
				this.configurationField = value;
			}
		}
	}
}
#pragma warning restore 1591
