/*
 * Data contract that wraps the list of Cotepe 09 receipts. The receipt type here derives from
 * Negocio.TOReciboCotepe09 and adds nothing, so its instances can be used wherever the business
 * type is expected.
 */
namespace SYMELIX.FENVODEX.TransmissorTelecom.Cotepe09Service {
    [System.Runtime.Serialization.DataContractAttribute(Name="Cotepe09Recibos", Namespace="http://schemas.datacontract.org/2004/07/ArquivoMonitor.Negocio")]
    [System.SerializableAttribute()]
    public class Cotepe09Recibos : Entidade {
        
        /// <summary>
        /// The DataContractSerializer leaves this null when the message has no Recibos member, so
        /// callers must check for null before iterating.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TOReciboCotepe09[] Recibos { get; set; }
    }
    
    /// <summary>
    /// Recibo do serviço: os mesmos campos de Negocio.TOReciboCotepe09.
    /// </summary>
    public class TOReciboCotepe09 : SYMELIX.FENVODEX.TransmissorTelecom.Negocio.TOReciboCotepe09 {
    }
}
