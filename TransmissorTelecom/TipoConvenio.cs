/*
 * Two-member enum numbered from one, so the default zero matches no member.
 */
namespace SYMELIX.FENVODEX.TransmissorTelecom
{
	public enum TipoConvenio
	{
		Convenio115 = 1,
		Cotepe09 = 2,

	}
}
