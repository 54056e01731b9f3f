using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Drivers
{

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class def_general
    {

        private decimal driver_idField;

        private string nameField;

        private string brandField;

        private string driver_versionField;

        private string protocolField;

        private decimal instrum_codeField;

        private string instrumField;

        private decimal data_max_sizeField;

        private string code_addressField;

        private string notesField;

        private string extraoption1Field;

        private string extraoption2Field;

        private def_idtypelabelEnum idtypelabelField;

        private bool idtypelabelFieldSpecified;

        private decimal autoscanField;

        private string imgsmallField;

        private string imgbigField;

        private decimal errskipcountField;

        private decimal errskipthresField;

        private string driver_dateField;

        private def_addresstypeEnum addresstypeField;

        private def_slvaddrtypeEnum slvaddrtypeField;

        private string sourceField;

        public def_general()
        {
            this.slvaddrtypeField = def_slvaddrtypeEnum.Item0;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal driver_id
        {
            get
            {
                return this.driver_idField;
            }
            set
            {
                this.driver_idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string brand
        {
            get
            {
                return this.brandField;
            }
            set
            {
                this.brandField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string driver_version
        {
            get
            {
                return this.driver_versionField;
            }
            set
            {
                this.driver_versionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string protocol
        {
            get
            {
                return this.protocolField;
            }
            set
            {
                this.protocolField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal instrum_code
        {
            get
            {
                return this.instrum_codeField;
            }
            set
            {
                this.instrum_codeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string instrum
        {
            get
            {
                return this.instrumField;
            }
            set
            {
                this.instrumField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal data_max_size
        {
            get
            {
                return this.data_max_sizeField;
            }
            set
            {
                this.data_max_sizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string code_address
        {
            get
            {
                return this.code_addressField;
            }
            set
            {
                this.code_addressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string notes
        {
            get
            {
                return this.notesField;
            }
            set
            {
                this.notesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string extraoption1
        {
            get
            {
                return this.extraoption1Field;
            }
            set
            {
                this.extraoption1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string extraoption2
        {
            get
            {
                return this.extraoption2Field;
            }
            set
            {
                this.extraoption2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public def_idtypelabelEnum idtypelabel
        {
            get
            {
                return this.idtypelabelField;
            }
            set
            {
                this.idtypelabelField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idtypelabelSpecified
        {
            get
            {
                return this.idtypelabelFieldSpecified;
            }
            set
            {
                this.idtypelabelFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal autoscan
        {
            get
            {
                return this.autoscanField;
            }
            set
            {
                this.autoscanField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string imgsmall
        {
            get
            {
                return this.imgsmallField;
            }
            set
            {
                this.imgsmallField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string imgbig
        {
            get
            {
                return this.imgbigField;
            }
            set
            {
                this.imgbigField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal errskipcount
        {
            get
            {
                return this.errskipcountField;
            }
            set
            {
                this.errskipcountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal errskipthres
        {
            get
            {
                return this.errskipthresField;
            }
            set
            {
                this.errskipthresField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string driver_date
        {
            get
            {
                return this.driver_dateField;
            }
            set
            {
                this.driver_dateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public def_addresstypeEnum addresstype
        {
            get
            {
                return this.addresstypeField;
            }
            set
            {
                this.addresstypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public def_slvaddrtypeEnum slvaddrtype
        {
            get
            {
                return this.slvaddrtypeField;
            }
            set
            {
                this.slvaddrtypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string source
        {
            get
            {
                return this.sourceField;
            }
            set
            {
                this.sourceField = value;
            }
        }
    }
}
