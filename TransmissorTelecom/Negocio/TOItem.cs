/*
 * One item line of a note. It is tied to its control record by SEQ_CONTROLE and to a note by
 * number, issue date, model and series, and it carries the service code and description,
 * classification, unit, contracted and supplied quantities, value totals and the ICMS rate.
 * Quantities are Int64 and amounts Double, so any implied decimals in the source text must already
 * be scaled, as BOUtil.ParaDecimalDuplo does. NUM_CFOP is Int32, so a leading zero does not
 * survive.
 */
using System;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    //Classe Transferência de objeto
    public class TOItem
    {
        public Int32 SEQ_CONTROLE { get; set; }
        public Int32 NUM_NF { get; set; }
        public DateTime DTA_EMISSAO { get; set; }
        public String NUM_MODELO_NF { get; set; }
        public String NUM_SERIE_NF { get; set; }
        public Int32 NUM_CFOP { get; set; }
        public String NUM_ITEM { get; set; }
        public String COD_SERVICO_FORNECIDO { get; set; }
        public String DES_SERVICO_FORNECIDO { get; set; }
        public String COD_CLASSIFICACAO_ITEM { get; set; }
        public String DES_UNIDADE { get; set; }
        public Int64 QTD_CONTRATADA { get; set; }
        public Int64 QTD_FORNECIDA { get; set; }
        public Double VAL_TOTAL { get; set; }
        public Double VAL_DESCONTO { get; set; }
        public Double VAL_ACRESCIMO_DESP { get; set; }
        public Double VAL_BC_ICMS { get; set; }
        public Double VAL_ICMS { get; set; }
        public Double VAL_ISENTAS_NT { get; set; }
        public Double VAL_OUTROS { get; set; }
        public Double VAL_ALIQ_ICMS { get; set; }
        public String SIT_DOCUMENTO { get; set; }
    }
}
