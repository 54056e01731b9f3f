using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Drivers
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class def_options
    {

        private string maxframelenField;

        private string interframetimeField;

        private string timeoutField;

        public def_options()
        {
            this.interframetimeField = "10";
            this.timeoutField = "500";
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string maxframelen
        {
            get
            {
                return this.maxframelenField;
            }
            set
            {
                this.maxframelenField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string interframetime
        {
            get
            {
                return this.interframetimeField;
            }
            set
            {
                this.interframetimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string timeout
        {
            get
            {
                return this.timeoutField;
            }
            set
            {
                this.timeoutField = value;
            }
        }
    }
}
