using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Drivers
{
    /// <remarks/>

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class def_addresses
    {

        private decimal deviceField;

        private string numaddrField;

        private addNumber add1Field;

        private addNumber add2Field;

        private addNumber add3Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal device
        {
            get
            {
                return this.deviceField;
            }
            set
            {
                this.deviceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string numaddr
        {
            get
            {
                return this.numaddrField;
            }
            set
            {
                this.numaddrField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public addNumber add1
        {
            get
            {
                return this.add1Field;
            }
            set
            {
                this.add1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public addNumber add2
        {
            get
            {
                return this.add2Field;
            }
            set
            {
                this.add2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public addNumber add3
        {
            get
            {
                return this.add3Field;
            }
            set
            {
                this.add3Field = value;
            }
        }
    }
}
