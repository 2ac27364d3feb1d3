using System;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    /// <summary>
    /// One line of a COTEPE 09 file: issuing company, model, series, invoice number range and value
    /// totals.
    /// </summary>
    public class TOCotepe09Item
    {
       public System.Int32 SEQ_COTEPE09 { get; set; }
       public System.String NUM_CNPJ_EMITENTE { get; set; }
       public System.String NUM_IE_EMITENTE { get; set; }
       public System.String NOM_RAZAO_SOCIAL_EMITENTE { get; set; }
       public System.String DES_MODELO_FISCAL { get; set; }
       public System.String NUM_SERIE_FISCAL { get; set; }
       public System.Int32 NUM_PRIM_NF { get; set; }
       public System.Int32 NUM_ULT_NF { get; set; }
       public System.Double VAL_TOTAL { get; set; }
       public System.Double VAL_BC_ICMS { get; set; }
       public System.Double VAL_ICMS { get; set; }
       public System.Double VAL_ISENTAS_NT { get; set; }
       public System.Double VAL_OUTROS { get; set; }
    }
}
