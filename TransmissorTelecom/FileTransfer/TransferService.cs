namespace SYMELIX.FENVODEX.TransmissorTelecom.FileTransfer {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FileTransfer.ITransferService")]
    public interface ITransferService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITransferService/UploadFile", ReplyAction="http://tempuri.org/ITransferService/UploadFileResponse")]
        ResponseUploadFile UploadFile(RemoteFileInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITransferService/DownloadFile", ReplyAction="http://tempuri.org/ITransferService/DownloadFileResponse")]
        RemoteFileInfo DownloadFile(DownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITransferService/ConsultaEnvio", ReplyAction="http://tempuri.org/ITransferService/ConsultaEnvioResponse")]
        ConsultaEnvioResponse ConsultaEnvio(ConsultaEnvioRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITransferService/ConsultaCondicaoArquivo", ReplyAction="http://tempuri.org/ITransferService/ConsultaCondicaoArquivoResponse")]
        ConsultaCondicaoResponse ConsultaCondicaoArquivo(ConsultaEnvioRequest request);
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="RemoteFileInfo", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RemoteFileInfo : System.IDisposable {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string FileName;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public long Length;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string HashCode;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string Email;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string Versao;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.IO.Stream FileByteStream;
        
        public void Dispose() {
            FileByteStream?.Dispose();
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="ResponseUploadFile", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ResponseUploadFile {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int codigo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string mensagem;
        
        public ResponseUploadFile() {
        }
        
        public ResponseUploadFile(int codigo, string mensagem) {
            this.codigo = codigo;
            this.mensagem = mensagem;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownloadRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DownloadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string Argumento;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Operacao;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ConsultaEnvioRequest", Namespace="http://schemas.datacontract.org/2004/07/FileTransfer")]
    public class ConsultaEnvioRequest {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string controle { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tipo { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ConsultaEnvioResponse", Namespace="http://schemas.datacontract.org/2004/07/FileTransfer")]
    public class ConsultaEnvioResponse {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ArquivoEnviado arquivo { get; set; }
    }
    
    /// <summary>
    /// "S" ou "N" para cada parte do movimento já recebida pela SEF.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ArquivoEnviado", Namespace="http://schemas.datacontract.org/2004/07/FileTransfer")]
    public class ArquivoEnviado {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string controle { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mestre { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string item { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string destinatario { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ConsultaCondicaoResponse", Namespace="http://schemas.datacontract.org/2004/07/FileTransfer")]
    public class ConsultaCondicaoResponse {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int codigo { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mensagem { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TOArquivoTransferido[] Arquivos { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="TOArquivoTransferido", Namespace="http://schemas.datacontract.org/2004/07/FileTransfer")]
    public class TOArquivoTransferido {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NomeArquivo { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CondicaoProcessamento { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DescricaoStatus { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DataProcessamento { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TransferServiceClient : System.ServiceModel.ClientBase<ITransferService>, ITransferService {
        
        public TransferServiceClient() {
        }
        
        public ResponseUploadFile UploadFile(RemoteFileInfo request) {
            return base.Channel.UploadFile(request);
        }
        
        public RemoteFileInfo DownloadFile(DownloadRequest request) {
            return base.Channel.DownloadFile(request);
        }
        
        public ConsultaEnvioResponse ConsultaEnvio(ConsultaEnvioRequest request) {
            return base.Channel.ConsultaEnvio(request);
        }
        
        public ConsultaCondicaoResponse ConsultaCondicaoArquivo(ConsultaEnvioRequest request) {
            return base.Channel.ConsultaCondicaoArquivo(request);
        }
    }
}
