namespace SYMELIX.FENVODEX.TransmissorTelecom.Cotepe09Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TOCotepe09Controle", Namespace="http://schemas.datacontract.org/2004/07/ArquivoMonitor.Negocio")]
    public class TOCotepe09Controle : Entidade {
        
        [System.Runtime.Serialization.OptionalField()]
        private string COD_SIT_ARQ_COTEPE09Field;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DES_ERROField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string DES_RAZAO_SOCIALField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime DTA_IMPORTACAOField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime DTA_IMPORTACAO_FIMField;
        
        [System.Runtime.Serialization.OptionalField()]
        private System.DateTime DTA_RECIBOField;

        [System.Runtime.Serialization.OptionalField()]
        private string EMAIL_COMPLEMENTARField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string NOM_ARQ_COTEPE09Field;
        
        [System.Runtime.Serialization.OptionalField()]
        private string NUM_CNPJ_CONCESSIONARIAField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string NUM_IE_CONCESSIONARIAField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string REF_ANO_MESField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal SEQ_COTEPE09Field;
        
        [System.Runtime.Serialization.OptionalField()]
        private string USR_RECIBOField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string COD_SIT_ARQ_COTEPE09 {
            get {
                return this.COD_SIT_ARQ_COTEPE09Field;
            }
            set {
                if ((object.ReferenceEquals(this.COD_SIT_ARQ_COTEPE09Field, value) != true)) {
                    this.COD_SIT_ARQ_COTEPE09Field = value;
                    this.RaisePropertyChanged("COD_SIT_ARQ_COTEPE09");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DES_ERRO {
            get {
                return this.DES_ERROField;
            }
            set {
                if ((object.ReferenceEquals(this.DES_ERROField, value) != true)) {
                    this.DES_ERROField = value;
                    this.RaisePropertyChanged("DES_ERRO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DES_RAZAO_SOCIAL {
            get {
                return this.DES_RAZAO_SOCIALField;
            }
            set {
                if ((object.ReferenceEquals(this.DES_RAZAO_SOCIALField, value) != true)) {
                    this.DES_RAZAO_SOCIALField = value;
                    this.RaisePropertyChanged("DES_RAZAO_SOCIAL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DTA_IMPORTACAO {
            get {
                return this.DTA_IMPORTACAOField;
            }
            set {
                if ((this.DTA_IMPORTACAOField.Equals(value) != true)) {
                    this.DTA_IMPORTACAOField = value;
                    this.RaisePropertyChanged("DTA_IMPORTACAO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DTA_IMPORTACAO_FIM {
            get {
                return this.DTA_IMPORTACAO_FIMField;
            }
            set {
                if ((this.DTA_IMPORTACAO_FIMField.Equals(value) != true)) {
                    this.DTA_IMPORTACAO_FIMField = value;
                    this.RaisePropertyChanged("DTA_IMPORTACAO_FIM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DTA_RECIBO {
            get {
                return this.DTA_RECIBOField;
            }
            set {
                if ((this.DTA_RECIBOField.Equals(value) != true)) {
                    this.DTA_RECIBOField = value;
                    this.RaisePropertyChanged("DTA_RECIBO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EMAIL_COMPLEMENTAR {
            get {
                return this.EMAIL_COMPLEMENTARField;
            }
            set {
                if ((object.ReferenceEquals(this.EMAIL_COMPLEMENTARField, value) != true)) {
                    this.EMAIL_COMPLEMENTARField = value;
                    this.RaisePropertyChanged("EMAIL_COMPLEMENTAR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NOM_ARQ_COTEPE09 {
            get {
                return this.NOM_ARQ_COTEPE09Field;
            }
            set {
                if ((object.ReferenceEquals(this.NOM_ARQ_COTEPE09Field, value) != true)) {
                    this.NOM_ARQ_COTEPE09Field = value;
                    this.RaisePropertyChanged("NOM_ARQ_COTEPE09");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NUM_CNPJ_CONCESSIONARIA {
            get {
                return this.NUM_CNPJ_CONCESSIONARIAField;
            }
            set {
                if ((object.ReferenceEquals(this.NUM_CNPJ_CONCESSIONARIAField, value) != true)) {
                    this.NUM_CNPJ_CONCESSIONARIAField = value;
                    this.RaisePropertyChanged("NUM_CNPJ_CONCESSIONARIA");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NUM_IE_CONCESSIONARIA {
            get {
                return this.NUM_IE_CONCESSIONARIAField;
            }
            set {
                if ((object.ReferenceEquals(this.NUM_IE_CONCESSIONARIAField, value) != true)) {
                    this.NUM_IE_CONCESSIONARIAField = value;
                    this.RaisePropertyChanged("NUM_IE_CONCESSIONARIA");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string REF_ANO_MES {
            get {
                return this.REF_ANO_MESField;
            }
            set {
                if ((object.ReferenceEquals(this.REF_ANO_MESField, value) != true)) {
                    this.REF_ANO_MESField = value;
                    this.RaisePropertyChanged("REF_ANO_MES");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal SEQ_COTEPE09 {
            get {
                return this.SEQ_COTEPE09Field;
            }
            set {
                if ((this.SEQ_COTEPE09Field.Equals(value) != true)) {
                    this.SEQ_COTEPE09Field = value;
                    this.RaisePropertyChanged("SEQ_COTEPE09");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string USR_RECIBO {
            get {
                return this.USR_RECIBOField;
            }
            set {
                if ((object.ReferenceEquals(this.USR_RECIBOField, value) != true)) {
                    this.USR_RECIBOField = value;
                    this.RaisePropertyChanged("USR_RECIBO");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Cotepe09Client : System.ServiceModel.ClientBase<SYMELIX.FENVODEX.TransmissorTelecom.Cotepe09Service.ICotepe09>, SYMELIX.FENVODEX.TransmissorTelecom.Cotepe09Service.ICotepe09 {
        
        public Cotepe09Client() {
        }
        
        public Cotepe09Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Cotepe09Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Cotepe09Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Cotepe09Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public SYMELIX.FENVODEX.TransmissorTelecom.Cotepe09Service.Cotepe09Recibos ListarRecibos(long seqCarga, string cnpj) {
            return base.Channel.ListarRecibos(seqCarga, cnpj);
        }

        public Cotepe09Recibos ListarRecibosComAutenticacao(string hashcert, long seqCarga, string cnpj)
        {
            return base.Channel.ListarRecibosComAutenticacao(hashcert, seqCarga, cnpj);
        }
        
        public SYMELIX.FENVODEX.TransmissorTelecom.Cotepe09Service.TOCotepe09Controle[] ListarArquivos(string anoMesInicial, string anoMesFinal, string cnpj) {
            return base.Channel.ListarArquivos(anoMesInicial, anoMesFinal, cnpj);
        }

        public TOCotepe09Controle[] ListarArquivosComAutenticacao(string hashcert, string anomesinic, string anomesfim, string cnpj)
        {
            return base.Channel.ListarArquivosComAutenticacao(hashcert, anomesinic, anomesfim, cnpj);
        }

    }
}
