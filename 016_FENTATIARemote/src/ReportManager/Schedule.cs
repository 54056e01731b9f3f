namespace FENTATIA.Remote.ReportManager
{
    /// <summary>
    /// A report schedule. The filter strings hold several entries joined by "#", as the property
    /// comments describe.
    /// </summary>
    public class Schedule
    {
        /// <summary>
        /// O id da agenda do relatório
        /// </summary>
        public int ScheduleID { get; set; }

        /// <summary>
        /// A partir de que dia é enviado o relatório
        /// </summary>
        public int FirstDeliveryDate { get; set; }

        /// <summary>
        /// Granularidade dos dados do relatório
        /// </summary>
        public int DataContentTimeInterval { get; set; }

        /// <summary>
        /// O conteúdo do relatório
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// O formato destino
        /// </summary>
        public string FileFormat { get; set; }

        /// <summary>
        /// Se o relatório deve ser comprimido
        /// </summary>
        public bool IsToZip { get; set; }

        /// <summary>
        /// A regra de navegação para a criação do arquivo do relatório
        /// </summary>
        public string NameRule { get; set; }

        /// <summary>
        /// O filtro de partnumber para envio do relatório
        /// (XY)-(Z)-(CDEF)
        /// XY Prefixo (Ex. (CI)(RP)(ES)) Aceita "*" como wildcard
        /// Z Descrição - Não é utilizado no filtro
        /// CDEF Sufixo Aceita "*" como wildcard
        /// Locações diferentes devem ser separadas por "#"
        /// Exemplo de filtro: "*-*-*#ES-*-*" define 2 filtros ("*-*-*" e "ES-*-*"), 
        /// significando "interesse em todo o PN, mais o PN local do ES".
        /// </summary>
        public string FilterPartNumber { get; set; }

        /// <summary>
        /// Filtro múltiplo de localizações, separadas por #
        /// </summary>
        public string FilterLocation { get; set; }

        /// <summary>
        /// Filtro único por subredede
        /// </summary>
        public string FilterSubnet { get; set; }

        /// <summary>
        /// Filtro múltiplo por item id
        /// </summary>
        public string FilterItemIds { get; set; }

        /// <summary>
        /// Two delivery account ids. Nothing here sets or checks them.
        /// </summary>
        public int DeliveryAccount1 { get; set; }
        public int DeliveryAccount2 { get; set; }

    }
}
