/*
 * Flattened receipt row that joins one COTEPE 09 header and one item: the Controle_ members
 * parallel TOCotepe09Controle and the Item_ members parallel TOCotepe09Item. Every member is a
 * string, so CNPJs, dates and amounts are held as text that is already formatted, and nothing here
 * parses or checks them.
 */
namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    public class TOReciboCotepe09
    {
        public string Controle_RazaoSocial { get; set; }
        public string Controle_CNPJ { get; set; }
        public string Controle_InscricaoEstadual { get; set; }
        public string Controle_AnoReferencia { get; set; }
        public string Controle_NomeArquivo { get; set; }
        public string Controle_Status { get; set; }
        public string Controle_DataImportacao { get; set; }
        public string Controle_DataRecibo { get; set; }
        public string Controle_UsrRecibo { get; set; }

        public string Item_RazaoSocial { get; set; }
        public string Item_SerieNotaFiscal { get; set; }
        public string Item_ValorTotal { get; set; }
        public string Item_ValorBcIcms { get; set; }
        public string Item_ValorIcms { get; set; }
        public string Item_ValorIsentas { get; set; }
        public string Item_ValorOutros { get; set; }
    }
}
