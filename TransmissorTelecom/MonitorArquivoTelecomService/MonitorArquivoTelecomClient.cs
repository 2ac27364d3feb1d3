namespace SYMELIX.FENVODEX.TransmissorTelecom.MonitorArquivoTelecomService {
    /// <summary>
    /// Arquivo do serviço: os mesmos campos de Negocio.TOArquivoMonitor.
    /// </summary>
    public class TOArquivoTelecomInfo : SYMELIX.FENVODEX.TransmissorTelecom.Negocio.TOArquivoMonitor {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MonitorArquivoTelecomClient : System.ServiceModel.ClientBase<IMonitorArquivoTelecom>, IMonitorArquivoTelecom {
        
        public MonitorArquivoTelecomClient() {
        }
        
        public TOArquivoTelecomInfo ConsultarArquivoPorNome(string nomeArquivo) {
            return base.Channel.ConsultarArquivoPorNome(nomeArquivo);
        }
        
        public TOArquivoTelecomInfo[] ListarArquivosRecebidos(string cnpj, System.DateTime inicio, System.DateTime final, int tipoExtrator, string nomeArquivo) {
            return base.Channel.ListarArquivosRecebidos(cnpj, inicio, final, tipoExtrator, nomeArquivo);
        }
        
        public TOArquivoTelecomInfo[] ListarArquivosPorReferencia(string refMesAnoInicial, string refMesAnoFinal, string cnpj, int tipoExtrator, string nomeArquivo) {
            return base.Channel.ListarArquivosPorReferencia(refMesAnoInicial, refMesAnoFinal, cnpj, tipoExtrator, nomeArquivo);
        }
        
        public TOArquivoTelecomInfo[] ListarPorReferenciaComAutenticacao(string hashcert, string refMesAnoInicial, string refMesAnoFinal, string cnpj, int tipoExtrator, string nomeArquivo) {
            return base.Channel.ListarPorReferenciaComAutenticacao(hashcert, refMesAnoInicial, refMesAnoFinal, cnpj, tipoExtrator, nomeArquivo);
        }
        
        public int VerificarAutenticacaoCertificado(string hashcert) {
            return base.Channel.VerificarAutenticacaoCertificado(hashcert);
        }
    }
}
