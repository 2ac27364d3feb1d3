namespace SYMELIX.FENVODEX.TransmissorTelecom.MonitorArquivoTelecomService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MonitorArquivoTelecomService.IMonitorArquivoTelecom")]
    public interface IMonitorArquivoTelecom {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitorArquivoTelecom/ConsultarArquivoPorNome", ReplyAction="http://tempuri.org/IMonitorArquivoTelecom/ConsultarArquivoPorNomeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IMonitorArquivoTelecom/ConsultarArquivoPorNomeExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        TOArquivoTelecomInfo ConsultarArquivoPorNome(string nomeArquivo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitorArquivoTelecom/ListarArquivosRecebidos", ReplyAction="http://tempuri.org/IMonitorArquivoTelecom/ListarArquivosRecebidosResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IMonitorArquivoTelecom/ListarArquivosRecebidosExceptionFault" +
            "", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        TOArquivoTelecomInfo[] ListarArquivosRecebidos(string cnpj, System.DateTime inicio, System.DateTime final, int tipoExtrator, string nomeArquivo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitorArquivoTelecom/ListarArquivosPorReferencia", ReplyAction="http://tempuri.org/IMonitorArquivoTelecom/ListarArquivosPorReferenciaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IMonitorArquivoTelecom/ListarArquivosPorReferenciaExceptionFau" +
            "lt", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        TOArquivoTelecomInfo[] ListarArquivosPorReferencia(string refMesAnoInicial, string refMesAnoFinal, string cnpj, int tipoExtrator, string nomeArquivo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitorArquivoTelecom/ListarPorReferenciaComAutenticacao", ReplyAction="http://tempuri.org/IMonitorArquivoTelecom/ListarPorReferenciaComAutenticacaoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IMonitorArquivoTelecom/ListarPorReferenciaComAutenticacaoExce" +
            "ptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        TOArquivoTelecomInfo[] ListarPorReferenciaComAutenticacao(string hashcert, string refMesAnoInicial, string refMesAnoFinal, string cnpj, int tipoExtrator, string nomeArquivo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitorArquivoTelecom/VerificarAutenticacaoCertificado", ReplyAction="http://tempuri.org/IMonitorArquivoTelecom/VerificarAutenticacaoCertificadoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IMonitorArquivoTelecom/VerificarAutenticacaoCertificadoExcepti" +
            "onFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        int VerificarAutenticacaoCertificado(string hashcert);
    }
}
