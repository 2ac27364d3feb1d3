namespace SYMELIX.FENVODEX.TransmissorTelecom.Convenio115Service {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Convenio115Client : System.ServiceModel.ClientBase<IConvenio115>, IConvenio115 {
        
        public Convenio115Client() {
        }
        
        public Convenio115Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Convenio115Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Convenio115Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Convenio115Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public TOArquivoImportado[] ListarArquivos(string anoMesInicial, string anoMesFinal, string cnpj, string nomeArquivo) {
            return base.Channel.ListarArquivos(anoMesInicial, anoMesFinal, cnpj, nomeArquivo);
        }
        
        public TOArquivoImportado[] ListarArquivosComAutenticacao(string hashcert, string anoMesInicial, string anoMesFinal, string cnpj, string nomeArquivo) {
            return base.Channel.ListarArquivosComAutenticacao(hashcert, anoMesInicial, anoMesFinal, cnpj, nomeArquivo);
        }
        
        public TOReciboImportacao[] ListarRecibos(TOArquivoImportado[] arquivos) {
            return base.Channel.ListarRecibos(arquivos);
        }
        
        public TOReciboImportacao[] ListarRecibosComAutenticacao(string hashcert, TOArquivoImportado[] arquivos) {
            return base.Channel.ListarRecibosComAutenticacao(hashcert, arquivos);
        }
        
        public TOReciboEntrega[] ListarRecibosEntrega(string[] arquivos) {
            return base.Channel.ListarRecibosEntrega(arquivos);
        }
        
        public TOReciboEntrega[] ListarRecibosEntregaComAutenticacao(string hashcert, string[] arquivos) {
            return base.Channel.ListarRecibosEntregaComAutenticacao(hashcert, arquivos);
        }
    }
}
