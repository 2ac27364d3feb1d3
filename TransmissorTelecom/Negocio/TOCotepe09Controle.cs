/*
 * Header for an imported COTEPE 09 file: sequence, file name, company name and registrations,
 * reference month, receipt and import data, and situation code. SEQ_COTEPE09 matches the property
 * of the same name on TOCotepe09Item, linking a header to its items.
 */
using System;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    public class TOCotepe09Controle
    {


        public Int32 SEQ_COTEPE09 { get; set; }
        public String NOM_ARQ_COTEPE09 { get; set; }
        public String DES_RAZAO_SOCIAL { get; set; }
        public String REF_ANO_MES { get; set; }
        public DateTime DTA_RECIBO { get; set; }
        public String USR_RECIBO { get; set; }
        public DateTime DTA_IMPORTACAO { get; set; }
        public String NUM_CNPJ_CONCESSIONARIA { get; set; }
        public String NUM_IE_CONCESSIONARIA { get; set; }
        public String COD_SIT_ARQ_COTEPE09 { get; set; }
    }
}
