namespace SYMELIX.FENVODEX.TransmissorTelecom.Cotepe09Service {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Cotepe09Service.ICotepe09")]
    public interface ICotepe09 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICotepe09/ListarRecibos", ReplyAction="http://tempuri.org/ICotepe09/ListarRecibosResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ICotepe09/ListarRecibosExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        Cotepe09Recibos ListarRecibos(long seqCarga, string cnpj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICotepe09/ListarRecibosComAutenticacao", ReplyAction="http://tempuri.org/ICotepe09/ListarRecibosComAutenticacaoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ICotepe09/ListarRecibosComAutenticacaoExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        Cotepe09Recibos ListarRecibosComAutenticacao(string hashcert, long seqCarga, string cnpj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICotepe09/ListarArquivos", ReplyAction="http://tempuri.org/ICotepe09/ListarArquivosResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ICotepe09/ListarArquivosExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        TOCotepe09Controle[] ListarArquivos(string anoMesInicial, string anoMesFinal, string cnpj);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICotepe09/ListarArquivosComAutenticacao", ReplyAction="http://tempuri.org/ICotepe09/ListarArquivosComAutenticacaoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/ICotepe09/ListarArquivosComAutenticacaoExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        TOCotepe09Controle[] ListarArquivosComAutenticacao(string hashcert, string anomesinic, string anomesfim, string cnpj);
    }
}
