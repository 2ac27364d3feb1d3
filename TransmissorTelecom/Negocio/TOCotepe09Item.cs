/*
 * One line of a COTEPE 09 file, linked to its header by SEQ_COTEPE09: the issuer's CNPJ, state
 * registration and name, fiscal model and series, the first and last note numbers of the range,
 * and five Double value totals that use the same names as the totals in TOMestre.
 */
using System;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    public class TOCotepe09Item
    {
        public Int32 SEQ_COTEPE09 { get; set; }
        public String NUM_CNPJ_EMITENTE { get; set; }
        public String NUM_IE_EMITENTE { get; set; }
        public String NOM_RAZAO_SOCIAL_EMITENTE { get; set; }
        public String DES_MODELO_FISCAL { get; set; }
        public String NUM_SERIE_FISCAL { get; set; }
        public Int32 NUM_PRIM_NF { get; set; }
        public Int32 NUM_ULT_NF { get; set; }
        public Double VAL_TOTAL { get; set; }
        public Double VAL_BC_ICMS { get; set; }
        public Double VAL_ICMS { get; set; }
        public Double VAL_ISENTAS_NT { get; set; }
        public Double VAL_OUTROS { get; set; }
    }
}
