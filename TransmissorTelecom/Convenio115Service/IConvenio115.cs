namespace SYMELIX.FENVODEX.TransmissorTelecom.Convenio115Service {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Convenio115Service.IConvenio115")]
    public interface IConvenio115 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConvenio115/ListarArquivos", ReplyAction="http://tempuri.org/IConvenio115/ListarArquivosResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IConvenio115/ListarArquivosExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        TOArquivoImportado[] ListarArquivos(string anoMesInicial, string anoMesFinal, string cnpj, string nomeArquivo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConvenio115/ListarArquivosComAutenticacao", ReplyAction="http://tempuri.org/IConvenio115/ListarArquivosComAutenticacaoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IConvenio115/ListarArquivosComAutenticacaoExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        TOArquivoImportado[] ListarArquivosComAutenticacao(string hashcert, string anoMesInicial, string anoMesFinal, string cnpj, string nomeArquivo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConvenio115/ListarRecibos", ReplyAction="http://tempuri.org/IConvenio115/ListarRecibosResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IConvenio115/ListarRecibosExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        TOReciboImportacao[] ListarRecibos(TOArquivoImportado[] arquivos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConvenio115/ListarRecibosComAutenticacao", ReplyAction="http://tempuri.org/IConvenio115/ListarRecibosComAutenticacaoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IConvenio115/ListarRecibosComAutenticacaoExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        TOReciboImportacao[] ListarRecibosComAutenticacao(string hashcert, TOArquivoImportado[] arquivos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConvenio115/ListarRecibosEntrega", ReplyAction="http://tempuri.org/IConvenio115/ListarRecibosEntregaResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IConvenio115/ListarRecibosEntregaExceptionFault", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        TOReciboEntrega[] ListarRecibosEntrega(string[] arquivos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConvenio115/ListarRecibosEntregaComAutenticacao", ReplyAction="http://tempuri.org/IConvenio115/ListarRecibosEntregaComAutenticacaoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(System.Exception), Action="http://tempuri.org/IConvenio115/ListarRecibosEntregaComAutenticacaoExceptionFault" +
            "", Name="Exception", Namespace="http://schemas.datacontract.org/2004/07/System")]
        TOReciboEntrega[] ListarRecibosEntregaComAutenticacao(string hashcert, string[] arquivos);
    }
}
