/*
 * Mutable record for one received file: id, processed flag, situation code with detail and error
 * text, receipt and situation timestamps, and size in MB. DataHoraProcessamento is nullable, so it
 * stays null until set, unlike the other timestamps.
 */
using System;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    public class TOArquivoMonitor
    {
        public Int64 Id { get; set; }

        public Boolean Processado { get; set; }

        /// <summary>
        /// virtual lets a subclass override how the file name is stored or returned.
        /// </summary>
        public virtual String NomeArquivo { get; set; }
        
        public Int32 SituacaoArquivo { get; set; }

        public String DetalheSituacaoArquivo { get; set; }

        public String DetalheErro { get; set; }

        public DateTime DataHoraSituacaoArquivo { get; set; }

        public DateTime DataHoraRecebimento { get; set; }

        public DateTime? DataHoraProcessamento { get; set; }

        public Double TamanhoArquivoMB { get; set;}
    }
}
