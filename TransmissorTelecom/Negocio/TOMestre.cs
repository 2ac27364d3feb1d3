/*
 * One note header from the master file, tied to its control record by SEQ_CONTROLE and identified
 * by note number, model and series. It carries the recipient document, consumer and terminal
 * codes, issue date, five value totals and situation. NUM_NF is Int32, while model, series,
 * PER_APURACAO and NUM_REF_ITEM_NF are strings whose formats nothing here checks.
 */
using System;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    //Classe Transferência de objeto
    public class TOMestre
    {
        public Int32 SEQ_CONTROLE { get; set; }
        public String NUM_CPF_CNPJ_DESTINATARIO { get; set; }
        public String COD_CONSUMO_TIP_ASSINANT { get; set; }
        public String COD_FASE_TIP_UTILIZACAO { get; set; }
        public String COD_GRUPO_TENSAO { get; set; }
        public String COD_ID_CONSUM_ASSINANT { get; set; }
        public DateTime DTA_EMISSAO { get; set; }
        public Int32 NUM_NF { get; set; }
        public String NUM_MODELO_NF { get; set; }
        public String NUM_SERIE_NF { get; set; }
        public Double VAL_TOTAL { get; set; }
        public Double VAL_BC_ICMS { get; set; }
        public Double VAL_ICMS { get; set; }
        public Double VAL_ISENTAS_NT { get; set; }
        public Double VAL_OUTROS { get; set; }
        public String SIT_DOCUMENTO { get; set; }
        public String PER_APURACAO { get; set; }
        public String NUM_REF_ITEM_NF { get; set; }
        public String NUM_TERMINAL_CONTA { get; set; }
    }
}
