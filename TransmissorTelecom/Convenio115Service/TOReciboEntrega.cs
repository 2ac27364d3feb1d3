/*
 * Data contract for one delivery receipt of the Convenio 115 service: the file name, its type and
 * when it was transmitted, serialized under the ArquivoMonitor.Negocio namespace. Property change
 * notification comes from Entidade.
 */
namespace SYMELIX.FENVODEX.TransmissorTelecom.Convenio115Service {
    [System.Runtime.Serialization.DataContractAttribute(Name="TOReciboEntrega", Namespace="http://schemas.datacontract.org/2004/07/ArquivoMonitor.Negocio")]
    [System.SerializableAttribute()]
    public class TOReciboEntrega : Entidade {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NomeArquivo { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TipoArquivo { get; set; }
        
        /// <summary>
        /// A DateTime can't be null, so a receipt built without a transmission date holds
        /// DateTime.MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataTransmissao { get; set; }
    }
}
