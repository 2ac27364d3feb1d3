namespace SYMELIX.FENVODEX.ExtratorTelecom.Relatorio
{
	/// <summary>
	/// Enumeração com os tipos de relatórios.
	/// </summary>
	public enum TipoRelatorio
	{
		/// <summary>
		/// Explicit values keep each receipt type stable if stored or compared as numbers.
		/// </summary>
		RECIBO_ENTREGA = 0,
		RECIBO_PROCESSAMENTO = 1,
	} /* TipoRelatorio */
}
