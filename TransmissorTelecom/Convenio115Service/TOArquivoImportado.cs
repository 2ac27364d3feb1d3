namespace SYMELIX.FENVODEX.TransmissorTelecom.Convenio115Service {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TOArquivoImportado", Namespace="http://schemas.datacontract.org/2004/07/ArquivoMonitor.Negocio")]
    public class TOArquivoImportado : Entidade {
        
        [System.Runtime.Serialization.OptionalField()]
        private string COD_SIT_ARQ_CONTROLEField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string NOM_ARQ_CONTROLEField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string NUM_CNPJ_CONCESSIONARIAField;
        
        [System.Runtime.Serialization.OptionalField()]
        private string REF_ANO_MESField;
        
        [System.Runtime.Serialization.OptionalField()]
        private decimal SEQ_CONTROLEField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string COD_SIT_ARQ_CONTROLE {
            get {
                return this.COD_SIT_ARQ_CONTROLEField;
            }
            set {
                if ((object.ReferenceEquals(this.COD_SIT_ARQ_CONTROLEField, value) != true)) {
                    this.COD_SIT_ARQ_CONTROLEField = value;
                    this.RaisePropertyChanged("COD_SIT_ARQ_CONTROLE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NOM_ARQ_CONTROLE {
            get {
                return this.NOM_ARQ_CONTROLEField;
            }
            set {
                if ((object.ReferenceEquals(this.NOM_ARQ_CONTROLEField, value) != true)) {
                    this.NOM_ARQ_CONTROLEField = value;
                    this.RaisePropertyChanged("NOM_ARQ_CONTROLE");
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
        public decimal SEQ_CONTROLE {
            get {
                return this.SEQ_CONTROLEField;
            }
            set {
                if ((this.SEQ_CONTROLEField.Equals(value) != true)) {
                    this.SEQ_CONTROLEField = value;
                    this.RaisePropertyChanged("SEQ_CONTROLE");
                }
            }
        }
    }
}
