/*
 * Convenio115 is 0 here but 1 in TipoExtrator; convert explicitly.
 */
namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    public enum TipoArquivo
    {
       Convenio115 = 0,
       Cotepe09=1
    }
}
