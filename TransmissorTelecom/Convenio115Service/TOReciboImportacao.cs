[assembly: System.Reflection.AssemblyVersionAttribute("1.0.0.0")]
namespace SYMELIX.FENVODEX.TransmissorTelecom.Convenio115Service {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TOReciboImportacao", Namespace="http://schemas.datacontract.org/2004/07/ArquivoMonitor.Negocio")]
    [System.SerializableAttribute()]
    public class TOReciboImportacao : Entidade {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqDest_ChaveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqDest_ErroImportacaoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqDest_NomeArquivoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqDest_QtdRegField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqDest_StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_ChaveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_DtEmissaoPrimNFField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_DtEmissaoUltNFField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_ErroImportacaoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_NomeArquivoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_NrPrimNFField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_NrUltNFField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_QtdItensCanceladosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_QtdRegField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_SomaAcrescimoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_SomaBaseICMSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_SomaDescontoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_SomaICMSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_SomaIsentasField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_SomaOutrosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_SomaTotalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqItem_StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqMestre_ChaveField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqMestre_DtEmissaoPrimNFField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqMestre_DtEmissaoUltNFField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqMestre_ErroImportacaoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqMestre_NomeArquivoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqMestre_NrPrimNFField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqMestre_NrUltNFField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqMestre_QtdNFCanceladasField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqMestre_QtdRegField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqMestre_SomaBaseICMSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqMestre_SomaICMSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqMestre_SomaIsentasField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqMestre_SomaOutrosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqMestre_SomaTotalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ArqMestre_StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Carga_DtImportacaoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Carga_DtReciboField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Contribuinte_BairroField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Contribuinte_CEPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Contribuinte_CFDFField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Contribuinte_CNPJField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Contribuinte_EmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Contribuinte_EnderecoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Contribuinte_MunicipioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Contribuinte_RazaoSocialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Contribuinte_UFField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqDest_Chave {
            get {
                return this.ArqDest_ChaveField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqDest_ChaveField, value) != true)) {
                    this.ArqDest_ChaveField = value;
                    this.RaisePropertyChanged("ArqDest_Chave");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqDest_ErroImportacao {
            get {
                return this.ArqDest_ErroImportacaoField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqDest_ErroImportacaoField, value) != true)) {
                    this.ArqDest_ErroImportacaoField = value;
                    this.RaisePropertyChanged("ArqDest_ErroImportacao");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqDest_NomeArquivo {
            get {
                return this.ArqDest_NomeArquivoField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqDest_NomeArquivoField, value) != true)) {
                    this.ArqDest_NomeArquivoField = value;
                    this.RaisePropertyChanged("ArqDest_NomeArquivo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqDest_QtdReg {
            get {
                return this.ArqDest_QtdRegField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqDest_QtdRegField, value) != true)) {
                    this.ArqDest_QtdRegField = value;
                    this.RaisePropertyChanged("ArqDest_QtdReg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqDest_Status {
            get {
                return this.ArqDest_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqDest_StatusField, value) != true)) {
                    this.ArqDest_StatusField = value;
                    this.RaisePropertyChanged("ArqDest_Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_Chave {
            get {
                return this.ArqItem_ChaveField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_ChaveField, value) != true)) {
                    this.ArqItem_ChaveField = value;
                    this.RaisePropertyChanged("ArqItem_Chave");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_DtEmissaoPrimNF {
            get {
                return this.ArqItem_DtEmissaoPrimNFField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_DtEmissaoPrimNFField, value) != true)) {
                    this.ArqItem_DtEmissaoPrimNFField = value;
                    this.RaisePropertyChanged("ArqItem_DtEmissaoPrimNF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_DtEmissaoUltNF {
            get {
                return this.ArqItem_DtEmissaoUltNFField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_DtEmissaoUltNFField, value) != true)) {
                    this.ArqItem_DtEmissaoUltNFField = value;
                    this.RaisePropertyChanged("ArqItem_DtEmissaoUltNF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_ErroImportacao {
            get {
                return this.ArqItem_ErroImportacaoField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_ErroImportacaoField, value) != true)) {
                    this.ArqItem_ErroImportacaoField = value;
                    this.RaisePropertyChanged("ArqItem_ErroImportacao");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_NomeArquivo {
            get {
                return this.ArqItem_NomeArquivoField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_NomeArquivoField, value) != true)) {
                    this.ArqItem_NomeArquivoField = value;
                    this.RaisePropertyChanged("ArqItem_NomeArquivo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_NrPrimNF {
            get {
                return this.ArqItem_NrPrimNFField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_NrPrimNFField, value) != true)) {
                    this.ArqItem_NrPrimNFField = value;
                    this.RaisePropertyChanged("ArqItem_NrPrimNF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_NrUltNF {
            get {
                return this.ArqItem_NrUltNFField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_NrUltNFField, value) != true)) {
                    this.ArqItem_NrUltNFField = value;
                    this.RaisePropertyChanged("ArqItem_NrUltNF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_QtdItensCancelados {
            get {
                return this.ArqItem_QtdItensCanceladosField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_QtdItensCanceladosField, value) != true)) {
                    this.ArqItem_QtdItensCanceladosField = value;
                    this.RaisePropertyChanged("ArqItem_QtdItensCancelados");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_QtdReg {
            get {
                return this.ArqItem_QtdRegField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_QtdRegField, value) != true)) {
                    this.ArqItem_QtdRegField = value;
                    this.RaisePropertyChanged("ArqItem_QtdReg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_SomaAcrescimo {
            get {
                return this.ArqItem_SomaAcrescimoField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_SomaAcrescimoField, value) != true)) {
                    this.ArqItem_SomaAcrescimoField = value;
                    this.RaisePropertyChanged("ArqItem_SomaAcrescimo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_SomaBaseICMS {
            get {
                return this.ArqItem_SomaBaseICMSField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_SomaBaseICMSField, value) != true)) {
                    this.ArqItem_SomaBaseICMSField = value;
                    this.RaisePropertyChanged("ArqItem_SomaBaseICMS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_SomaDesconto {
            get {
                return this.ArqItem_SomaDescontoField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_SomaDescontoField, value) != true)) {
                    this.ArqItem_SomaDescontoField = value;
                    this.RaisePropertyChanged("ArqItem_SomaDesconto");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_SomaICMS {
            get {
                return this.ArqItem_SomaICMSField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_SomaICMSField, value) != true)) {
                    this.ArqItem_SomaICMSField = value;
                    this.RaisePropertyChanged("ArqItem_SomaICMS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_SomaIsentas {
            get {
                return this.ArqItem_SomaIsentasField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_SomaIsentasField, value) != true)) {
                    this.ArqItem_SomaIsentasField = value;
                    this.RaisePropertyChanged("ArqItem_SomaIsentas");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_SomaOutros {
            get {
                return this.ArqItem_SomaOutrosField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_SomaOutrosField, value) != true)) {
                    this.ArqItem_SomaOutrosField = value;
                    this.RaisePropertyChanged("ArqItem_SomaOutros");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_SomaTotal {
            get {
                return this.ArqItem_SomaTotalField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_SomaTotalField, value) != true)) {
                    this.ArqItem_SomaTotalField = value;
                    this.RaisePropertyChanged("ArqItem_SomaTotal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqItem_Status {
            get {
                return this.ArqItem_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqItem_StatusField, value) != true)) {
                    this.ArqItem_StatusField = value;
                    this.RaisePropertyChanged("ArqItem_Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqMestre_Chave {
            get {
                return this.ArqMestre_ChaveField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqMestre_ChaveField, value) != true)) {
                    this.ArqMestre_ChaveField = value;
                    this.RaisePropertyChanged("ArqMestre_Chave");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqMestre_DtEmissaoPrimNF {
            get {
                return this.ArqMestre_DtEmissaoPrimNFField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqMestre_DtEmissaoPrimNFField, value) != true)) {
                    this.ArqMestre_DtEmissaoPrimNFField = value;
                    this.RaisePropertyChanged("ArqMestre_DtEmissaoPrimNF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqMestre_DtEmissaoUltNF {
            get {
                return this.ArqMestre_DtEmissaoUltNFField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqMestre_DtEmissaoUltNFField, value) != true)) {
                    this.ArqMestre_DtEmissaoUltNFField = value;
                    this.RaisePropertyChanged("ArqMestre_DtEmissaoUltNF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqMestre_ErroImportacao {
            get {
                return this.ArqMestre_ErroImportacaoField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqMestre_ErroImportacaoField, value) != true)) {
                    this.ArqMestre_ErroImportacaoField = value;
                    this.RaisePropertyChanged("ArqMestre_ErroImportacao");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqMestre_NomeArquivo {
            get {
                return this.ArqMestre_NomeArquivoField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqMestre_NomeArquivoField, value) != true)) {
                    this.ArqMestre_NomeArquivoField = value;
                    this.RaisePropertyChanged("ArqMestre_NomeArquivo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqMestre_NrPrimNF {
            get {
                return this.ArqMestre_NrPrimNFField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqMestre_NrPrimNFField, value) != true)) {
                    this.ArqMestre_NrPrimNFField = value;
                    this.RaisePropertyChanged("ArqMestre_NrPrimNF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqMestre_NrUltNF {
            get {
                return this.ArqMestre_NrUltNFField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqMestre_NrUltNFField, value) != true)) {
                    this.ArqMestre_NrUltNFField = value;
                    this.RaisePropertyChanged("ArqMestre_NrUltNF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqMestre_QtdNFCanceladas {
            get {
                return this.ArqMestre_QtdNFCanceladasField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqMestre_QtdNFCanceladasField, value) != true)) {
                    this.ArqMestre_QtdNFCanceladasField = value;
                    this.RaisePropertyChanged("ArqMestre_QtdNFCanceladas");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqMestre_QtdReg {
            get {
                return this.ArqMestre_QtdRegField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqMestre_QtdRegField, value) != true)) {
                    this.ArqMestre_QtdRegField = value;
                    this.RaisePropertyChanged("ArqMestre_QtdReg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqMestre_SomaBaseICMS {
            get {
                return this.ArqMestre_SomaBaseICMSField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqMestre_SomaBaseICMSField, value) != true)) {
                    this.ArqMestre_SomaBaseICMSField = value;
                    this.RaisePropertyChanged("ArqMestre_SomaBaseICMS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqMestre_SomaICMS {
            get {
                return this.ArqMestre_SomaICMSField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqMestre_SomaICMSField, value) != true)) {
                    this.ArqMestre_SomaICMSField = value;
                    this.RaisePropertyChanged("ArqMestre_SomaICMS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqMestre_SomaIsentas {
            get {
                return this.ArqMestre_SomaIsentasField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqMestre_SomaIsentasField, value) != true)) {
                    this.ArqMestre_SomaIsentasField = value;
                    this.RaisePropertyChanged("ArqMestre_SomaIsentas");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqMestre_SomaOutros {
            get {
                return this.ArqMestre_SomaOutrosField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqMestre_SomaOutrosField, value) != true)) {
                    this.ArqMestre_SomaOutrosField = value;
                    this.RaisePropertyChanged("ArqMestre_SomaOutros");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqMestre_SomaTotal {
            get {
                return this.ArqMestre_SomaTotalField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqMestre_SomaTotalField, value) != true)) {
                    this.ArqMestre_SomaTotalField = value;
                    this.RaisePropertyChanged("ArqMestre_SomaTotal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArqMestre_Status {
            get {
                return this.ArqMestre_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.ArqMestre_StatusField, value) != true)) {
                    this.ArqMestre_StatusField = value;
                    this.RaisePropertyChanged("ArqMestre_Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Carga_DtImportacao {
            get {
                return this.Carga_DtImportacaoField;
            }
            set {
                if ((object.ReferenceEquals(this.Carga_DtImportacaoField, value) != true)) {
                    this.Carga_DtImportacaoField = value;
                    this.RaisePropertyChanged("Carga_DtImportacao");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Carga_DtRecibo {
            get {
                return this.Carga_DtReciboField;
            }
            set {
                if ((object.ReferenceEquals(this.Carga_DtReciboField, value) != true)) {
                    this.Carga_DtReciboField = value;
                    this.RaisePropertyChanged("Carga_DtRecibo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Contribuinte_Bairro {
            get {
                return this.Contribuinte_BairroField;
            }
            set {
                if ((object.ReferenceEquals(this.Contribuinte_BairroField, value) != true)) {
                    this.Contribuinte_BairroField = value;
                    this.RaisePropertyChanged("Contribuinte_Bairro");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Contribuinte_CEP {
            get {
                return this.Contribuinte_CEPField;
            }
            set {
                if ((object.ReferenceEquals(this.Contribuinte_CEPField, value) != true)) {
                    this.Contribuinte_CEPField = value;
                    this.RaisePropertyChanged("Contribuinte_CEP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Contribuinte_CFDF {
            get {
                return this.Contribuinte_CFDFField;
            }
            set {
                if ((object.ReferenceEquals(this.Contribuinte_CFDFField, value) != true)) {
                    this.Contribuinte_CFDFField = value;
                    this.RaisePropertyChanged("Contribuinte_CFDF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Contribuinte_CNPJ {
            get {
                return this.Contribuinte_CNPJField;
            }
            set {
                if ((object.ReferenceEquals(this.Contribuinte_CNPJField, value) != true)) {
                    this.Contribuinte_CNPJField = value;
                    this.RaisePropertyChanged("Contribuinte_CNPJ");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Contribuinte_Email {
            get {
                return this.Contribuinte_EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.Contribuinte_EmailField, value) != true)) {
                    this.Contribuinte_EmailField = value;
                    this.RaisePropertyChanged("Contribuinte_Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Contribuinte_Endereco {
            get {
                return this.Contribuinte_EnderecoField;
            }
            set {
                if ((object.ReferenceEquals(this.Contribuinte_EnderecoField, value) != true)) {
                    this.Contribuinte_EnderecoField = value;
                    this.RaisePropertyChanged("Contribuinte_Endereco");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Contribuinte_Municipio {
            get {
                return this.Contribuinte_MunicipioField;
            }
            set {
                if ((object.ReferenceEquals(this.Contribuinte_MunicipioField, value) != true)) {
                    this.Contribuinte_MunicipioField = value;
                    this.RaisePropertyChanged("Contribuinte_Municipio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Contribuinte_RazaoSocial {
            get {
                return this.Contribuinte_RazaoSocialField;
            }
            set {
                if ((object.ReferenceEquals(this.Contribuinte_RazaoSocialField, value) != true)) {
                    this.Contribuinte_RazaoSocialField = value;
                    this.RaisePropertyChanged("Contribuinte_RazaoSocial");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Contribuinte_UF {
            get {
                return this.Contribuinte_UFField;
            }
            set {
                if ((object.ReferenceEquals(this.Contribuinte_UFField, value) != true)) {
                    this.Contribuinte_UFField = value;
                    this.RaisePropertyChanged("Contribuinte_UF");
                }
            }
        }
    }
}
