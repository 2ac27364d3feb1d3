/*
 * Holds six settable string auto-properties, each null until assigned, forming one flat row of
 * delivery-receipt report data.
 */
using System;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    public class TOReciboEntregaRelatorio
    {
        public String NomeControle { get; set; }
        public String NomeDestinatario { get; set; }
        public String NomeMestre { get; set; }
        public String NomeItem { get; set; }
        public String TipoArquivo { get; set; }
        public String Transmissao { get; set; }
    }
}
