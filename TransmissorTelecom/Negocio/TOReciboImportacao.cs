/*
 * Holds import-receipt data as a flat set of String auto-properties, grouped by name prefix into
 * taxpayer, master file, item file, recipient file and load sections. Counts, dates and monetary
 * sums are all stored as text, and no property computes or validates anything. Each value stays
 * null until assigned, so consumers must parse numbers and dates themselves and handle nulls.
 */
using System;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    public class TOReciboImportacao
    {
        #region "Dados do Contribuinte_"
        public String Contribuinte_RazaoSocial { get; set; }
        public String Contribuinte_CFDF { get; set; }
        public String Contribuinte_Endereco { get; set; }
        public String Contribuinte_CNPJ { get; set; }
        public String Contribuinte_Bairro { get; set; }
        public String Contribuinte_Municipio { get; set; }
        public String Contribuinte_CEP { get; set; }
        public String Contribuinte_UF { get; set; }
        #endregion

        #region "Dados do Arquivo Mestre"
        /// <summary>
        /// Counts such as QtdReg and QtdNFCanceladas are strings, so summing or numeric sorting
        /// needs parsing first.
        /// </summary>
        public String ArqMestre_QtdReg { get; set; }
        public String ArqMestre_NomeArquivo { get; set; }
        public String ArqMestre_Chave { get; set; }
        public String ArqMestre_Status { get; set; }
        public String ArqMestre_QtdNFCanceladas { get; set; }
        public String ArqMestre_DtEmissaoPrimNF { get; set; }
        public String ArqMestre_DtEmissaoUltNF { get; set; }
        public String ArqMestre_NrPrimNF { get; set; }
        public String ArqMestre_NrUltNF { get; set; }
        public String ArqMestre_SomaTotal { get; set; }
        public String ArqMestre_SomaBaseICMS { get; set; }
        public String ArqMestre_SomaICMS { get; set; }
        public String ArqMestre_SomaIsentas { get; set; }
        public String ArqMestre_SomaOutros { get; set; }
        /// <summary>
        /// Each of the three file sections has its own ErroImportacao string, so import errors are
        /// reported per file.
        /// </summary>
        public String ArqMestre_ErroImportacao { get; set; }
        #endregion

        #region "Dados do Arquivo Item"
        /// <summary>
        /// Mirrors the master section but adds QtdItensCancelados, SomaDesconto and SomaAcrescimo,
        /// and has no cancelled-NF count.
        /// </summary>
        public String ArqItem_QtdReg { get; set; }
        public String ArqItem_QtdItensCancelados { get; set; }
        public String ArqItem_NomeArquivo { get; set; }
        public String ArqItem_Chave { get; set; }
        public String ArqItem_Status { get; set; }
        public String ArqItem_DtEmissaoPrimNF { get; set; }
        public String ArqItem_DtEmissaoUltNF { get; set; }
        public String ArqItem_NrPrimNF { get; set; }
        public String ArqItem_NrUltNF { get; set; }
        public String ArqItem_SomaTotal { get; set; }
        public String ArqItem_SomaDesconto { get; set; }
        public String ArqItem_SomaAcrescimo { get; set; }
        public String ArqItem_SomaBaseICMS { get; set; }
        public String ArqItem_SomaICMS { get; set; }
        public String ArqItem_SomaIsentas { get; set; }
        public String ArqItem_SomaOutros { get; set; }
        public String ArqItem_ErroImportacao { get; set; }
        #endregion

        #region "Dados do Arquivo Destinatario"
        /// <summary>
        /// Carries only count, name, key, status and import error, with no dates or sums.
        /// </summary>
        public String ArqDest_QtdReg { get; set; }
        public String ArqDest_NomeArquivo { get; set; }
        public String ArqDest_Chave { get; set; }
        public String ArqDest_Status { get; set; }
        public String ArqDest_ErroImportacao { get; set; }
        #endregion

        #region "Dados da Carga"
        /// <summary>
        /// Dates are kept as strings, so their format is whatever the assigning code writes.
        /// </summary>
        public String Carga_DtRecibo { get; set; }
        public String Carga_DtImportacao { get; set; }
        #endregion
    }
}
