/*
 * Declares two named list subclasses, for TOReciboImportacao and TOReciboEntregaRelatorio items,
 * adding no members beyond List<T>.
 */
using System.Collections.Generic;
using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;

namespace SYMELIX.FENVODEX.ExtratorTelecom.Relatorio
{
    #region Lista dos objetos
    public class LTOReciboImportacao : List<TOReciboImportacao> { }
    public class LTORecibosEntrega : List<TOReciboEntregaRelatorio> { }
    #endregion
}
