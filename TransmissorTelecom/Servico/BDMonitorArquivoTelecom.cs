namespace SYMELIX.FENVODEX.TransmissorTelecom.Servico
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using SYMELIX.FENVODEX.TransmissorTelecom.Extensions;
    using SYMELIX.FENVODEX.TransmissorTelecom.MonitorArquivoTelecomService;
    using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;

    /// <summary>
    ///  Complemento da classe MonitorTelecom para consumo do WS
    /// </summary>
    public class BDMonitorArquivoTelecom
    {
        /// <summary>
        /// Situação do arquivo
        /// </summary>
        private enum SituacaoArquivoRemoto
        {
            /// <summary>
            /// Inicio do envio
            /// </summary>
            IniciandoUpload = 0,
            
            /// <summary>
            /// Recebido
            /// </summary>
            Recebido = 1,

            /// <summary>
            /// Aguardando processar
            /// </summary>
            AguardandoProcessamento = 2,
            
            /// <summary>
            /// Esta Processando
            /// </summary>
            EmProcessamento = 3,
            
            /// <summary>
            /// Completamente Processado
            /// </summary>
            Processado = 4,
            
            /// <summary>
            /// Erro
            /// </summary>
            Erro = 5,
            
            /// <summary>
            /// Descompactado
            /// </summary>
            Descompactado = 6
        }

        /// <summary>
        /// Mensagem de erro para referência inválida
        /// </summary>
        private const string REFERENCIA_ERROR_MSG = "Referência Inválida!";

        /// <summary>
        /// Mensagem de erro para CNPJ inválido
        /// </summary>
        private const string CNPJ_ERROR_MSG = "CNPJ/CPF Inválido!";

        ////Descrição das situações conforme enum SituacaoArquivoRemoto
        private string[] DESCR_SITUACAO_ARQUIVO = { "Iniciando Upload", "Enviado", "Aguardando Processamento", "Em Processamento", "Processado", "Erro", "Descompactado" };

        /// <summary>
        /// Listar os arquivos por referencia sendo que pode escolher o período inicial e final
        /// </summary>
        /// <param name="refMesAnoInicial">referencia de mes e ano inicial</param>
        /// <param name="refMesAnoFinal">referencia de mes e ano final</param>
        /// <param name="cnpj">CNPJ</param>
        /// <param name="tipoExtrator">Tipo do extrator</param>
        /// <param name="nomeArquivo">nome do arquivo a ser recebido</param>
        /// <returns>Retorna lista de arquivos eletronicos</returns>
        public List<TOArquivoTelecomInfo> ListarArquivosPorReferencia(string refMesAnoInicial, string refMesAnoFinal, string cnpj, TipoExtrator tipoExtrator, string nomeArquivo)
        {
            // This service takes MMYYYY unchanged, unlike the YYMM sent by BDConvenio115.
            string refInicial = refMesAnoInicial.FormatarReferencia();
            string refFinal = refMesAnoFinal.FormatarReferencia();
            string cnpjTmp = Regex.Replace(cnpj, @"[^\d]", string.Empty);

            MonitorArquivoTelecomClient serviceClient = new MonitorArquivoTelecomClient();
            // The extractor type is sent as its integer value, so the enum values must match the
            // service.
            List<TOArquivoTelecomInfo> listaRetorno = serviceClient.ListarArquivosPorReferencia(refInicial, refFinal, cnpjTmp, (int)tipoExtrator, nomeArquivo).ToList();

            try
            {
                serviceClient.Close();
            }
            catch
            {
                serviceClient.Abort();
            }

            return listaRetorno;
        }

        /// <summary>
        /// Verifica se o certificado do usuario pode ser aceito
        /// </summary>
        /// <param name="hashcert">hash do certificado do usuario</param>
        /// <returns>seja o hashcert autenticado ou nao</returns>
        public bool VerificaAutenticacaoCertificado(string hashcert)
        {
            MonitorArquivoTelecomClient serviceClient = new MonitorArquivoTelecomClient();
            // The call happens before the try, so a service failure propagates and the client is
            // not closed.
            int retorno = serviceClient.VerificarAutenticacaoCertificado(hashcert);
            try
            {                
                serviceClient.Close();
            }
            catch
            {
                serviceClient.Abort();
            }
            
            // A return code of zero means the certificate was accepted; any other value means
            // rejection.
            return retorno == 0;
        }

        /// <summary>
        /// Listar os arquivos por referencia por autenticação sendo que pode escolher o período inicial e final
        /// </summary>
        /// <param name="hashcert">Hash do certificado que é cada certificado ele tem  o seu</param>
        /// <param name="refMesAnoInicial">referencia de mes e ano inicial</param>
        /// <param name="refMesAnoFinal">referencia de mes e ano final</param>
        /// <param name="cnpj">CNPJ</param>
        /// <param name="tipoExtrator">Retorna o tipo Extrator</param>
        /// <param name="nomeArquivo">nome do arquivo a ser recebido</param>
        /// <returns>Retorna lista de arquivos eletronicos</returns>
        public List<TOArquivoTelecomInfo> ListarPorReferenciaComAutenticacao(string hashcert, string refMesAnoInicial, string refMesAnoFinal, string cnpj, TipoExtrator tipoExtrator, string nomeArquivo)
        {
            string refInicial = refMesAnoInicial.FormatarReferencia();
            string refFinal = refMesAnoFinal.FormatarReferencia();
            string cnpjTmp = Regex.Replace(cnpj, @"[^\d]", string.Empty);

            MonitorArquivoTelecomClient serviceClient = new MonitorArquivoTelecomClient();
            List<TOArquivoTelecomInfo> listaRetorno = serviceClient.ListarPorReferenciaComAutenticacao(hashcert, refInicial, refFinal, cnpjTmp, (int)tipoExtrator, nomeArquivo).ToList();

            try
            {
                serviceClient.Close();
            }
            catch
            {
                serviceClient.Abort();
            }

            return listaRetorno;
        }

        private string FormatarReferencia(string referencia)
        {
            string referenciaFormatada = Regex.Replace(referencia, @"[^\d]", string.Empty);
            if (referenciaFormatada.ValidarReferenciaMesAno() && referenciaFormatada.Length == 6)
            {
                return referenciaFormatada;
            }

            throw new Exception(REFERENCIA_ERROR_MSG);
        }

        /// <summary>
        /// Listar os arquivos enviados escolhendo o período inicial e final
        /// </summary>
        /// <param name="mesAnoInicial">Referencia Inicial</param>
        /// <param name="mesAnoFinal">Referencia Final</param>
        /// <param name="cnpj">CNPJ</param>
        /// <param name="tipoExtrator">Tipo do extrator</param>
        /// <param name="nomeArquivo">Nome do arquivo a ser recebido</param>
        /// <returns>Retorna lista de arquivos eletrônicos</returns>
        public List<TOArquivoTelecomInfo> ListarArquivosEnviados(string mesAnoInicial, string mesAnoFinal, string cnpj, TipoExtrator tipoExtrator, string nomeArquivo)
        {
            string localMesAnoInicial = Regex.Replace(mesAnoInicial, @"[^\d]", string.Empty);
            string localMesAnoFinal = Regex.Replace(mesAnoFinal, @"[^\d]", string.Empty);

            // Both ends must be valid MMYYYY before any date is built.
            if (!localMesAnoInicial.ValidarReferenciaMesAno() || !localMesAnoFinal.ValidarReferenciaMesAno())
            {
                throw new Exception(REFERENCIA_ERROR_MSG);
            }

            int ano;
            int mes;
            
            // Characters 2 to 5 are the year and 0 to 1 the month, e.g. "032024" gives 1 March
            // 2024 as the start.
            int.TryParse(localMesAnoInicial.Substring(2, 4), out ano);
            int.TryParse(localMesAnoInicial.Substring(0, 2), out mes);
            DateTime inicioDataEnvio = new DateTime(ano, mes, 1);     

            int.TryParse(localMesAnoFinal.Substring(2, 4), out ano);
            int.TryParse(localMesAnoFinal.Substring(0, 2), out mes);
            DateTime fimDataEnvio = new DateTime();

            // December is handled on its own because mes + 1 would give month 13.
            if (mes == 12)
            {
                fimDataEnvio = new DateTime(ano, mes, 31);
            }
            else
            {
                // The last day of the month is the first of the next minus one day, e.g. February
                // 2024 ends on the 29th.
                fimDataEnvio = new DateTime(ano, mes + 1, 1).AddDays(-1);
            }

            // The range is rejected when the final month comes before the initial one.
            if (fimDataEnvio < inicioDataEnvio)
            {
                throw new Exception(REFERENCIA_ERROR_MSG);
            }

            string cnpjTmp = Regex.Replace(cnpj, @"[^\d]", string.Empty);

            MonitorArquivoTelecomClient serviceClient = new MonitorArquivoTelecomClient();
            // This query is by send date, not by reference, and uses full dates from the first to
            // the last day of the period.
            List<TOArquivoTelecomInfo> listaRetorno = serviceClient.ListarArquivosRecebidos(cnpjTmp, inicioDataEnvio, fimDataEnvio, (int)tipoExtrator, nomeArquivo).ToList();

            try
            {
                serviceClient.Close();
            }
            catch
            {
                serviceClient.Abort();
            }

            return listaRetorno;
        }

        private List<TOArquivoTelecomInfo> ConvertListDTOtoTO(List<TOArquivoMonitor> arquivos)
        {
            return arquivos.Select(
                a => new TOArquivoTelecomInfo()
                {
                    Id = a.Id,
                    DataHoraProcessamento = a.DataHoraProcessamento,
                    DataHoraRecebimento = a.DataHoraRecebimento,
                    DataHoraSituacaoArquivo = a.DataHoraSituacaoArquivo,
                    DetalheErro = a.DetalheSituacaoArquivo,
                    NomeArquivo = a.NomeArquivo,
                    SituacaoArquivo = a.SituacaoArquivo == (int)SituacaoArquivoRemoto.Processado ? (int)SituacaoArquivo.Processado : a.SituacaoArquivo == (int)SituacaoArquivoRemoto.Erro ? (int)SituacaoArquivo.Erro : (int)SituacaoArquivo.EmProcessamento,
                    DetalheSituacaoArquivo = this.DESCR_SITUACAO_ARQUIVO[a.SituacaoArquivo],
                    TamanhoArquivoMB = a.TamanhoArquivoMB / 1024d < 1d ? 1d : a.TamanhoArquivoMB / 1024d
                }).ToList();
        }

        private TOArquivoTelecomInfo ConvertDTOtoTO(TOArquivoMonitor arquivo)
        {
            List<TOArquivoMonitor> lista = new List<TOArquivoMonitor>();
            lista.Add(arquivo);
            // Wraps a single item in a list so both conversions share the same mapping.
            return this.ConvertListDTOtoTO(lista)[0];
        }
    }
}
