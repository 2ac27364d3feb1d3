/*
 * Contract for objects exposing a read-write version text and date.
 */
namespace SYMELIX.FENVODEX.TransmissorTelecom
{
	using System;

	public interface IVersionado
	{
		string Versao { get; set; }
		DateTime Data { get; set; }
	}
}
