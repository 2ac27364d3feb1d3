/*
 * Flat, mutable record for one delivery: control-file data, then a block for each of the master,
 * item and recipient files with counts, note ranges, totals, file name, situation, load code,
 * error text and key, then document identification and per-type A to D totals. Values are only
 * stored; nothing here checks that the blocks agree with one another. Amounts are Double and dates
 * are non-nullable DateTime, so an unset date reads as DateTime.MinValue, the same value BOUtil's
 * date parsers return on failure.
 */
using System;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    //Classe Transferência de objeto
    public class TOControle
    {
        /// <summary>
        /// The same Int32 SEQ_CONTROLE appears on TOArquivoImportado, TOItem and TOMestre, so it
        /// can tie their rows to this record.
        /// </summary>
        public Int32 SEQ_CONTROLE { get; set; }
        public String NUM_CNPJ_CONCESSIONARIA { get; set; }
        public String USR_RECIBO { get; set; }
        public DateTime DTA_RECIBO { get; set; }
        public DateTime DTA_IMPORTACAO { get; set; }
        public String REF_ANO_MES { get; set; }
        public String DES_RESPONSAVEL { get; set; }
        public String DES_CARGO { get; set; }
        public String NUM_TELEFONE { get; set; }
        public String DES_EMAIL { get; set; }
        public String NOM_ARQ_CONTROLE { get; set; }
        public String COD_SIT_ARQ_CONTROLE { get; set; }
        public Int32 COD_CARGA_CONTROLE { get; set; }
        public String DES_ERRO_CONTROLE { get; set; }
        public String DES_VERSAO_VALIDADOR { get; set; }
        public Int32 QTD_ADVERTENCIA { get; set; }
        public String COD_CHAVE_CONTROLE { get; set; }

        /// <summary>
        /// Master-file block: record and cancelled-note counts, first and last issue dates and note
        /// numbers, five value totals, then the file's name, situation, load code, error text and
        /// key.
        /// </summary>
        public Int32 QTD_REG_ARQ_MESTRE { get; set; }
        public Int32 QTD_NF_CANCELADAS_MESTRE { get; set; }
        public DateTime DTA_EMISSAO_PRIM_NF_MESTRE { get; set; }
        public DateTime DTA_EMISSAO_ULT_NF_MESTRE { get; set; }
        public Int32 NUM_PRIM_NF_MESTRE { get; set; }
        public Int32 NUM_ULT_NF_MESTRE { get; set; }
        public Double VAL_TOTAL_MESTRE { get; set; }
        public Double VAL_BC_ICMS_MESTRE { get; set; }
        public Double VAL_ICMS_MESTRE { get; set; }
        public Double VAL_ISENTAS_NT_MESTRE { get; set; }
        public Double VAL_OUTROS_MESTRE { get; set; }
        public String NOM_ARQ_MESTRE { get; set; }
        public String COD_SIT_ARQ_MESTRE { get; set; }
        public Int32 COD_CARGA_MESTRE { get; set; }
        public String DES_ERRO_MESTRE { get; set; }
        public String COD_CHAVE_MESTRE { get; set; }

        /// <summary>
        /// Item-file block, laid out like the master block, with discount and surcharge totals
        /// added and CHAVE_RECIBO_ENTREGA placed among them.
        /// </summary>
        public Int32 QTD_REG_ARQ_ITEM { get; set; }
        public Int32 QTD_ITENS_CANCELADOS { get; set; }
        public DateTime DTA_EMISSAO_PRIM_NF_ITEM { get; set; }
        public DateTime DTA_EMISSAO_ULT_NF_ITEM { get; set; }
        public Int32 NUM_PRIM_NF_ITEM { get; set; }
        public Int32 NUM_ULT_NF_ITEM { get; set; }
        public String CHAVE_RECIBO_ENTREGA { get; set; }
        public Double VAL_TOTAL_ITEM { get; set; }
        public Double VAL_DESCONTO_ITEM { get; set; }
        public Double VAL_ACRESC_DESPESA_ITEM { get; set; }
        public Double VAL_BC_ICMS_ITEM { get; set; }
        public Double VAL_ICMS_ITEM { get; set; }
        public Double VAL_ISENTAS_NT_ITEM { get; set; }
        public Double VAL_OUTROS_ITEM { get; set; }
        public String NOM_ARQ_ITEM { get; set; }
        public String COD_SIT_ARQ_ITEM { get; set; }
        public Int32 COD_CARGA_ITEM { get; set; }
        public String DES_ERRO_ITEM { get; set; }
        public String COD_CHAVE_ITEM { get; set; }

        /// <summary>
        /// The recipient block has no error-text field, unlike the master and item blocks;
        /// TOMonitorImportacao follows the same layout.
        /// </summary>
        public Int32 QTD_REG_ARQ_DESTINATARIO { get; set; }
        public String NOM_ARQ_DESTINATARIO { get; set; }
        public String COD_SIT_ARQ_DESTINATARIO { get; set; }
        public Int32 COD_CARGA_DESTINATARIO { get; set; }
        public String COD_CHAVE_DESTINATARIO { get; set; }

        /// <summary>
        /// Document reference and model are Int32, while series and volume are strings, so series
        /// values keep any leading zeros or letters.
        /// </summary>
        public Int32 REFERENCIA_DOCUMENTO { get; set; }
        public Int32 MODELO_DOCUMENTO { get; set; }
        public string SERIE_DOCUMENTO { get; set; }
        public string VOLUME_DOCUMENTO { get; set; }

        public string SITUACAO_VERSAO { get; set; }
        public string NOM_ARQ_COMPACTADO { get; set; }

       /// <summary>
       /// Four identical blocks follow, one for each type A to D, each with a count and the same
       /// five value totals as the master block.
       /// </summary>
       public Int32 QTD_TIPO_A { get; set; }
        public Double VAL_TOTAL_A { get; set; }
        public Double  VAL_BC_ICMS_A { get; set; }
        public Double VAL_ICMS_A { get; set; }
        public Double VAL_ISENTAS_NT_A { get; set; }
        public Double VAL_OUTROS_A { get; set; }

        public Int32 QTD_TIPO_B { get; set; }
        public Double VAL_TOTAL_B { get; set; }
        public Double VAL_BC_ICMS_B { get; set; }
        public Double VAL_ICMS_B { get; set; }
        public Double VAL_ISENTAS_NT_B { get; set; }
        public Double VAL_OUTROS_B { get; set; }
        
        public Int32 QTD_TIPO_C { get; set; }
        public Double VAL_TOTAL_C { get; set; }
        public Double  VAL_BC_ICMS_C { get; set; }
        public Double VAL_ICMS_C { get; set; }
        public Double VAL_ISENTAS_NT_C { get; set; }
        public Double VAL_OUTROS_C { get; set; }

        public Int32 QTD_TIPO_D{ get; set; }
        public Double VAL_TOTAL_D { get; set; }
        public Double VAL_BC_ICMS_D { get; set; }
        public Double VAL_ICMS_D{ get; set; }
        public Double VAL_ISENTAS_NT_D { get; set; }
        public Double VAL_OUTROS_D { get; set; }

        public String COD_AUTENTICACAO { get; set; }

       
    }
}
