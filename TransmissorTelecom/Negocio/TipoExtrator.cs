/*
 * Starts at 1, so default(TipoExtrator), zero, matches no member.
 */
namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    public enum TipoExtrator
    {
        Convenio115=1,
        Cotepe09=2
    }
}
