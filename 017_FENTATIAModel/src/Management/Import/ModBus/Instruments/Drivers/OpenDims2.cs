namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Drivers {
    using System.Xml.Serialization;
    using FENTATIA.Model.Management.Import.ModBus.Instruments.V5.Drivers;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class def_gruppo {

        private decimal idDrvGroupField;

        private decimal categoryField;

        private decimal groupEnableField;

        private decimal[] dependencesField;

        private decimal contributiveField;

        private def_language[] labelDeviceField;

        private decimal typeField;

        private def_variables[] variablesField;

        private def_frames[] framesField;

        private def_instrumtypeEnum instrumtypeField;

        private int writeFrameRefreshTimerField;

        private int writeFrameInitModeField;

        public def_gruppo() {
            this.groupEnableField = decimal.One;
            this.contributiveField = decimal.One;
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal idDrvGroup {
            get {
                return this.idDrvGroupField;
            }
            set {
                this.idDrvGroupField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal groupEnable {
            get {
                return this.groupEnableField;
            }
            set {
                this.groupEnableField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("idDrvGroup", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public decimal[] dependences {
            get {
                return this.dependencesField;
            }
            set {
                this.dependencesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal contributive {
            get {
                return this.contributiveField;
            }
            set {
                this.contributiveField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("lang", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public def_language[] labelDevice {
            get {
                return this.labelDeviceField;
            }
            set {
                this.labelDeviceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("variables", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public def_variables[] variables {
            get {
                return this.variablesField;
            }
            set {
                this.variablesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("frames", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public def_frames[] frames {
            get {
                return this.framesField;
            }
            set {
                this.framesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public def_instrumtypeEnum instrumtype {
            get {
                return this.instrumtypeField;
            }
            set {
                this.instrumtypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int writeFrameRefreshTimer {
            get {
                return this.writeFrameRefreshTimerField;
            }
            set {
                this.writeFrameRefreshTimerField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int writeFrameInitMode {
            get {
                return this.writeFrameInitModeField;
            }
            set {
                this.writeFrameInitModeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class def_configuration {

        private string idDrvConfigField;

        private string nameField;

        private string groupsnumField;

        private def_gruppo[] groupField;

        private def_trend[] trendsField;

        private def_superframe[] superframesField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string idDrvConfig {
            get {
                return this.idDrvConfigField;
            }
            set {
                this.idDrvConfigField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string groupsnum {
            get {
                return this.groupsnumField;
            }
            set {
                this.groupsnumField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("group", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public def_gruppo[] group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("trend", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public def_trend[] trends {
            get {
                return this.trendsField;
            }
            set {
                this.trendsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("frame", typeof(def_superframe), Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public def_superframe[] superframes {
            get {
                return this.superframesField;
            }
            set {
                this.superframesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class def_configurations {

        private string configsnumField;

        private def_configuration[] configurationField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string configsnum {
            get {
                return this.configsnumField;
            }
            set {
                this.configsnumField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("configuration", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
