namespace FENTATIA.Model.WorkSpace.Device
{ 
    /// <summary>
    /// Enumerativo dei nomi dei model dei device
    /// </summary>
    public enum ModelNames
    {
        /// <summary>
        /// Modello VMU/CEM
        /// </summary>
        VMUCEM,
        /// <summary>
        /// Modello SH2WEB24
        /// </summary>
        SH2WEB24,
        /// <summary>
        /// Modello SB2WEB24
        /// </summary>
        SB2WEB24,
        /// <summary>
        /// Modello Smart Box Pro 2 Contact Power
        /// </summary>
        SBP2CPY24,
        /// <summary>
        /// Modello SBP2WEB24
        /// </summary>
        SBP2WEB24,
        /// <summary>
        /// Modello SA2WEB24
        /// </summary>
        SA2WEB24,
        /// <summary>
        /// Modello UWP30RSEXXX
        /// </summary>
        UWP30RSEXXX,
        /// <summary>
        /// Modello UWP30RSPXXX
        /// </summary>
        UWP30RSPXXX,
        /// <summary>
        /// Modello UWP30PRO
        /// </summary>
        UWP30PRO,
        /// <summary>
        /// Modello UWP40
        /// </summary>
        UWP40,
        /// <summary>
        /// Modello UWP40SE
        /// </summary>
        UWP40SE,
        /// <summary>
        /// Modello UWP40XXX
        /// </summary>
        UWP40XXX,
        /// <summary>
        /// Modello UWP40SEXXX
        /// </summary>
        UWP40SEXXX,
        /// <summary>
        /// Modello non disponibile
        /// </summary>
        NONE,
        /// <summary>
        /// Modello UWP23WEB
        /// </summary>
        UWP23WEB,
        /// <summary>
        /// Gateway legacy con immagine BACnet
        /// </summary>
        IG_BACNET,
        /// <summary>
        /// Gateway legacy con immagine Modbus
        /// </summary>
        IG_MODBUS,
        // The controller models the profile editor's discovery groups its rows by (Windows/ProfileEditor/Discovery).
        Cct,
        Th,
        Ict,
        Pt,
        Wrc_01,
        Wrc_02,
        Dt,
        P7,
        Rtu,
        Rtu_332_A,
        Unknown,
        // The network devices SxTOOL's discovery commands look for (controllers by tool type, copy server, network devices).
        Enterprise24,
        ModbusServer24,
        PCGateway,
        Boss24,
        WebServerCPy24,
        BenchBox,
        BuiltInService,
        KNXTunnel,
        NCMConnection,
        PublicCloudConnection,
        // The families the discovery and driver import managers of 012 name (Controls/DiscoveryManager, Controls/Import).
        CONEXM2, DeviceDCT3352, ServerApp,
    }
}
