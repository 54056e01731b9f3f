using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Drivers
{

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class addNumber
    {

        private decimal valueField;

        private decimal value_minField;

        private decimal value_maxField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal value_min
        {
            get
            {
                return this.value_minField;
            }
            set
            {
                this.value_minField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal value_max
        {
            get
            {
                return this.value_maxField;
            }
            set
            {
                this.value_maxField = value;
            }
        }
    }
}
