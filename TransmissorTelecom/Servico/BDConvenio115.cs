namespace SYMELIX.FENVODEX.TransmissorTelecom.Servico
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using SYMELIX.FENVODEX.TransmissorTelecom.Convenio115Service;
    using SYMELIX.FENVODEX.TransmissorTelecom.Extensions;

    /// <summary>
    /// Bibliotacas para conexão com o webservice do Convênio 115
    /// </summary>
    public class BDConvenio115
    {
        /// <summary>
        /// Le os dados de acordo com os parametros de Convenio115
        /// </summary>
        /// <param name="mesAnoInicial">Retorna mesAno Inicial</param>
        /// <param name="mesAnoFinal">Retorna mesAno Final</param>
        /// <param name="cnpj">Retorna CNPJ</param>
        /// <param name="nomeArquivo">Retorna o nome do arquivo</param>
        /// <returns>Lista com os dados de Convenio 115</returns>
        public List<TOArquivoImportado> ListarArquivos(string mesAnoInicial, string mesAnoFinal, string cnpj, string nomeArquivo)
        {
            string refInicial = mesAnoInicial.FormatarReferencia();
            string refFinal = mesAnoFinal.FormatarReferencia();

            // Turns MMYYYY into YYMM, e.g. "032024" becomes "2403": the last two year digits
            // followed by the month, as this service expects.
            refInicial = refInicial.Substring(4, 2) + refInicial.Substring(0, 2);
            refFinal = refFinal.Substring(4, 2) + refFinal.Substring(0, 2);

            // Keeps only digits, so a masked CNPJ like "12.345.678/0001-90" is sent as
            // "12345678000190".
            string cnpjTmp = Regex.Replace(cnpj, @"[^\d]", string.Empty);

            Convenio115Client serviceClient = new Convenio115Client();
            // A service fault here propagates to the caller before the client is closed; only the
            // close step is guarded.
            List<TOArquivoImportado> listaRetorno = serviceClient.ListarArquivos(refInicial, refFinal, cnpjTmp, nomeArquivo).ToList();

            try
            {
                // If Close fails the channel is aborted instead, so a faulted client does not
                // leak.
                serviceClient.Close();
            }
            catch
            {
                serviceClient.Abort();
            }

            return listaRetorno;
        }

        /// <summary>
        /// Le os dados de acordo com os parametros de Convenio115 e com Autenticação do usuario
        /// </summary>
        /// <param name="hashcert">hash do certificado do usuario</param>
        /// <param name="mesAnoInicial">Retorna mesAno Inicial</param>
        /// <param name="mesAnoFinal">Retorna mesAno Final</param>
        /// <param name="cnpj">Retorna CNPJ</param>
        /// <param name="nomeArquivo">Retorna o nome do arquivo</param>
        /// <returns>Lista com os dados de Convenio 115</returns>
        public List<TOArquivoImportado> ListarArquivosComAutenticacao(string hashcert, string mesAnoInicial, string mesAnoFinal, string cnpj, string nomeArquivo)
        {
            // Both references are validated before any service call; an invalid one throws instead
            // of returning an empty list.
            string refInicial = mesAnoInicial.FormatarReferencia();
            string refFinal = mesAnoFinal.FormatarReferencia();
            string cnpjTmp = Regex.Replace(cnpj, @"[^\d]", string.Empty);

            refInicial = refInicial.Substring(4, 2) + refInicial.Substring(0, 2);
            refFinal = refFinal.Substring(4, 2) + refFinal.Substring(0, 2);

            Convenio115Client serviceClient = new Convenio115Client();
            try
            {
                TOArquivoImportado[] arquivos = serviceClient.ListarArquivosComAutenticacao(hashcert, refInicial, refFinal, cnpjTmp, nomeArquivo);

                // A null reply from the service is passed on as null, while a failed call throws.
                return arquivos != null ? arquivos.ToList() : null;
            }
            catch (System.Exception)
            {
                // The client is aborted on failure, but the finally block still calls Close
                // afterwards.
                serviceClient.Abort();
                throw;
            }
            finally
            {
                // Runs on success and after Abort alike.
                serviceClient.Close();                
            }
        }

        /// <summary>
        /// Retorna a lista de Recibos de importação
        /// </summary>
        /// <param name="hashcert">hash do certificado do usuario</param>
        /// <param name="lista">Arquivos anteriormente solicitados pro WS</param>
        /// <returns>Lista de recibos</returns>
        public List<TOReciboImportacao> ListarRecibosComAutenticacao(string hashcert, List<TOArquivoImportado> lista)
        {
            Convenio115Client serviceClient = new Convenio115Client();
            try
            {
                // The list must not be null; its items are sent as an array in the same order.
                TOReciboImportacao[] recibos = serviceClient.ListarRecibosComAutenticacao(hashcert, lista.ToArray());

                // Null from the service becomes null here; an exception reaches the caller.
                return recibos != null ? recibos.ToList() : null;
            }
            catch (System.Exception)
            {
                serviceClient.Abort();
                throw;
            }
            finally
            {
                serviceClient.Close(); 
            }
        }
    }
}
