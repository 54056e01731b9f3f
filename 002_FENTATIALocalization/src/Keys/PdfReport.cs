/*
 * Collects the localization keys for the PDF report. Top-level fields cover header data, contact
 * details, footer, page numbering and save messages, and seven nested static classes hold the
 * column and title keys for each report section. Every field is a Key built from a string literal
 * equal to its field name. Several literals, such as Title, Name, Address, Note and PdfPrintTitle,
 * occur in more than one class, so the containing class is what tells them apart in code.
 */
namespace FENTATIA.Localization.Keys
{
    public static class PdfReport
    {
        public static readonly ResourceLoader.Keys.Key ConfigurationName = "ConfigurationName";
        public static readonly ResourceLoader.Keys.Key ProjectName = "ProjectName";
        public static readonly ResourceLoader.Keys.Key CurrentDate = "CurrentDate";
        public static readonly ResourceLoader.Keys.Key ToolVersion = "ToolVersion";
        /// <summary>
        /// The literal keeps the field's spelling ModbusTpcIpPort letter for letter. Both must
        /// change together to keep the name and the text aligned.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key ModbusTpcIpPort = "ModbusTpcIpPort";
        public static readonly ResourceLoader.Keys.Key ModbusRtuSettings = "ModbusRtuSettings";
        public static readonly ResourceLoader.Keys.Key UwpInstanceNumber = "UwpInstanceNumber";
        public static readonly ResourceLoader.Keys.Key BacnetPort = "BacnetPort";
        /// <summary>
        /// Name and Address share their text with same-named fields in Plant, and in WebApi or
        /// ModulesWithFw respectively. Referencing the wrong class still compiles, since every one
        /// of them is a Key.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key Name = "Name";
        public static readonly ResourceLoader.Keys.Key Address = "Address";
        public static readonly ResourceLoader.Keys.Key ZipCode = "ZipCode";
        public static readonly ResourceLoader.Keys.Key Country = "Country";
        public static readonly ResourceLoader.Keys.Key Email = "Email";
        public static readonly ResourceLoader.Keys.Key WebPage = "WebPage";
        public static readonly ResourceLoader.Keys.Key ContactPerson = "ContactPerson";
        public static readonly ResourceLoader.Keys.Key OrderInformation = "OrderInformation";
        public static readonly ResourceLoader.Keys.Key City = "City";
        public static readonly ResourceLoader.Keys.Key Phone = "Phone";
        public static readonly ResourceLoader.Keys.Key FooterProject = "FooterProject";
        public static readonly ResourceLoader.Keys.Key FooterDate = "FooterDate";
        public static readonly ResourceLoader.Keys.Key FooterPage = "FooterPage";
        public static readonly ResourceLoader.Keys.Key TitleReport = "TitleReport";
        /// <summary>
        /// ErrFileAlreadyOpened, FileSavedOk and FileSaveKo follow different naming patterns, so a
        /// search by prefix or suffix will not find all three together.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key ErrFileAlreadyOpened = "ErrFileAlreadyOpened";
        public static readonly ResourceLoader.Keys.Key FileSavedOk = "FileSavedOk";
        public static readonly ResourceLoader.Keys.Key FileSaveKo = "FileSaveKo";
        public static readonly ResourceLoader.Keys.Key GeneratePdf = "GeneratePdf";
        public static readonly ResourceLoader.Keys.Key ReportManager = "ReportManager";
        /// <summary>
        /// PageXofY is a separate key from FooterPage, so the two page texts can be set
        /// independently.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key PageXofY = "PageXofY";
        /// <summary>
        /// Bacnet, like each nested class below it, has its own PdfPrintTitle with the same
        /// literal. Bacnet and Modbus also each carry HeaderName, HeaderNoteReference, Note and
        /// NoteReferenceLegend with matching text.
        /// </summary>
        public static class Bacnet
        {
            public static readonly ResourceLoader.Keys.Key HeaderCov = "HeaderCov";
            public static readonly ResourceLoader.Keys.Key HeaderInstance = "HeaderInstance";
            public static readonly ResourceLoader.Keys.Key HeaderName = "HeaderName";
            public static readonly ResourceLoader.Keys.Key HeaderNoteReference = "HeaderNoteReference";
            public static readonly ResourceLoader.Keys.Key HeaderObjType = "HeaderObjType";
            public static readonly ResourceLoader.Keys.Key Location = "Location";
            public static readonly ResourceLoader.Keys.Key ModbusAddress = "ModbusAddress";
            public static readonly ResourceLoader.Keys.Key Note = "Note";
            public static readonly ResourceLoader.Keys.Key NoteReferenceLegend = "NoteReferenceLegend";
            public static readonly ResourceLoader.Keys.Key Sin = "Sin";
            public static readonly ResourceLoader.Keys.Key Submaster = "Submaster";
            public static readonly ResourceLoader.Keys.Key TitleFunction = "TitleFunction";
            public static readonly ResourceLoader.Keys.Key TitlePartNumber = "TitlePartNumber";
            public static readonly ResourceLoader.Keys.Key PdfPrintTitle = "PdfPrintTitle";
        }

        /// <summary>
        /// The header keys run in alphabetical order, which makes one easy to find. Field order
        /// changes no value, since each field is set from its own literal.
        /// </summary>
        public static class Modbus
        {
            public static readonly ResourceLoader.Keys.Key HeaderAddress = "HeaderAddress";
            public static readonly ResourceLoader.Keys.Key HeaderFormat = "HeaderFormat";
            public static readonly ResourceLoader.Keys.Key HeaderFunction = "HeaderFunction";
            public static readonly ResourceLoader.Keys.Key HeaderInvalidValue = "HeaderInvalidValue";
            public static readonly ResourceLoader.Keys.Key HeaderLabel = "HeaderLabel";
            public static readonly ResourceLoader.Keys.Key HeaderMax = "HeaderMax";
            public static readonly ResourceLoader.Keys.Key HeaderMin = "HeaderMin";
            public static readonly ResourceLoader.Keys.Key HeaderMultiplier = "HeaderMultiplier";
            public static readonly ResourceLoader.Keys.Key HeaderName = "HeaderName";
            public static readonly ResourceLoader.Keys.Key HeaderNoteReference = "HeaderNoteReference";
            public static readonly ResourceLoader.Keys.Key Note = "Note";
            public static readonly ResourceLoader.Keys.Key NoteReferenceLegend = "NoteReferenceLegend";
            public static readonly ResourceLoader.Keys.Key PdfPrintTitle = "PdfPrintTitle";
            public static readonly ResourceLoader.Keys.Key Disable = "Disable";
        }

        /// <summary>
        /// Plant reuses the Title, Name and Address texts found elsewhere in this file. Only the
        /// class path in code, such as PdfReport.Plant.Name versus PdfReport.Name, separates them.
        /// </summary>
        public static class Plant
        {
            public static readonly ResourceLoader.Keys.Key Title = "Title";
            public static readonly ResourceLoader.Keys.Key Path = "Path";
            public static readonly ResourceLoader.Keys.Key Name = "Name";
            public static readonly ResourceLoader.Keys.Key PartNumber = "PartNumber";
            public static readonly ResourceLoader.Keys.Key Subnet = "Subnet";
            public static readonly ResourceLoader.Keys.Key Address = "Address";
            public static readonly ResourceLoader.Keys.Key PdfPrintTitle = "PdfPrintTitle";
        }

        /// <summary>
        /// PartNumber appears with the same text in Plant, BillOfMaterials and ModulesWithFw, so
        /// each report section refers to its own copy through its class.
        /// </summary>
        public static class BillOfMaterials
        {
            public static readonly ResourceLoader.Keys.Key Title = "Title";
            public static readonly ResourceLoader.Keys.Key TypeFamily = "TypeFamily";
            public static readonly ResourceLoader.Keys.Key PartNumber = "PartNumber";
            public static readonly ResourceLoader.Keys.Key Quantity = "Quantity";
            public static readonly ResourceLoader.Keys.Key ModemInterface = "ModemInterface";
            public static readonly ResourceLoader.Keys.Key PdfPrintTitle = "PdfPrintTitle";
        }

        /// <summary>
        /// DataLogging pairs a Title with a separate PdfPrintTitle, as do Plant, BillOfMaterials,
        /// ModulesWithFw and WebApi. Each of these sections' two title texts are therefore distinct
        /// keys.
        /// </summary>
        public static class DataLogging
        {
            public static readonly ResourceLoader.Keys.Key Title = "Title";
            public static readonly ResourceLoader.Keys.Key Signal = "Signal";
            public static readonly ResourceLoader.Keys.Key LogType = "LogType";
            public static readonly ResourceLoader.Keys.Key SampleTime = "SampleTime";
            public static readonly ResourceLoader.Keys.Key DeltaInterval = "DeltaInterval";
            public static readonly ResourceLoader.Keys.Key PdfPrintTitle = "PdfPrintTitle";
        }

        /// <summary>
        /// FirmwareRevision and RevisionShort are two separate keys for revision text, each with
        /// its own literal.
        /// </summary>
        public static class ModulesWithFw
        {
            public static readonly ResourceLoader.Keys.Key Title = "Title";
            public static readonly ResourceLoader.Keys.Key PartNumber = "PartNumber";
            public static readonly ResourceLoader.Keys.Key Address = "Address";
            public static readonly ResourceLoader.Keys.Key FirmwareRevision = "FirmwareRevision";
            public static readonly ResourceLoader.Keys.Key RevisionShort = "RevisionShort";
            public static readonly ResourceLoader.Keys.Key PdfPrintTitle = "PdfPrintTitle";
        }

        /// <summary>
        /// Value and Values are separate keys with their own literals, so the singular and plural
        /// texts never share an entry.
        /// </summary>
        public static class WebApi
        {
            public static readonly ResourceLoader.Keys.Key Title = "Title";
            public static readonly ResourceLoader.Keys.Key PdfPrintTitle = "PdfPrintTitle";
            public static readonly ResourceLoader.Keys.Key NoteReferenceLegend = "NoteReferenceLegend";
            public static readonly ResourceLoader.Keys.Key Value = "Value";
            public static readonly ResourceLoader.Keys.Key Values = "Values";
            public static readonly ResourceLoader.Keys.Key ActionValue = "ActionValue";
            public static readonly ResourceLoader.Keys.Key Note = "Note";
            public static readonly ResourceLoader.Keys.Key Name = "Name";
            public static readonly ResourceLoader.Keys.Key Read = "Read";
            public static readonly ResourceLoader.Keys.Key Write = "Write";
            public static readonly ResourceLoader.Keys.Key WithBody = "WithBody";
            /// <summary>
            /// CalendarNote is distinct from Note in this same class, so the two note texts are
            /// kept apart.
            /// </summary>
            public static readonly ResourceLoader.Keys.Key CalendarNote = "CalendarNote";
            public static readonly ResourceLoader.Keys.Key Body = "Body";
        }
    }
}
