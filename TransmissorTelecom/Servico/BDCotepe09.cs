namespace SYMELIX.FENVODEX.TransmissorTelecom.Servico
{
    using System.Collections.Generic;
    using System.Linq;
    using SYMELIX.FENVODEX.TransmissorTelecom.Cotepe09Service;

    /// <summary>
    /// Bibliotecas para conexão com o webservice de Cotepe09
    /// </summary>
    public class BDCotepe09
    {
        /// <summary>
        /// Le os dados dos parametros de Cotepe09
        /// </summary>
        /// <param name="mesAnoInicial">Retorna mesAno Inicial</param>
        /// <param name="mesAnoFinal">Retorna mesAno Final</param>
        /// <param name="cnpj">Retorna CNPJ</param>
        /// <returns>Lista com os dados de cotepe09</returns>
        public List<TOCotepe09Controle> ListarArquivos(string mesAnoInicial, string mesAnoFinal, string cnpj)
        {
            Cotepe09Client serviceClient = new Cotepe09Client();
            try
            {
                // Unlike the Convênio 115 queries, references and CNPJ are sent as given, with no
                // formatting or validation.
                TOCotepe09Controle[] arquivos = serviceClient.ListarArquivos(mesAnoInicial, mesAnoFinal, cnpj);

                // Null reply stays null; an exception reaches the caller.
                return arquivos != null ? arquivos.ToList() : null;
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

        /// <summary>
        /// Le os dados dos parametors de Cotepe09
        /// </summary>
        /// <param name="hashcert">hash do certificado do usuario</param>
        /// <param name="mesAnoInicial">Retorna mesAno Inicial</param>
        /// <param name="mesAnoFinal">Retorna mesAno Final</param>
        /// <param name="cnpj">Retorna CNPJ</param>
        /// <returns>Lista com os dados de cotepe09</returns>
        public List<TOCotepe09Controle> ListarArquivosComAutenticacao(string hashcert, string mesAnoInicial, string mesAnoFinal, string cnpj)
        {
            Cotepe09Client serviceClient = new Cotepe09Client();
            try
            {
                // Parameters go unformatted to the service, so callers must supply them in the
                // format it expects.
                TOCotepe09Controle[] arquivos = serviceClient.ListarArquivosComAutenticacao(hashcert, mesAnoInicial, mesAnoFinal, cnpj);

                return arquivos != null ? arquivos.ToList() : null;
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

        /// <summary>
        /// Retorna a lista dos recibos de Cotepe09
        /// </summary>
        /// <param name="hashcert">hash do certificado do usuario</param>
        /// <param name="tocontrole">Arquivo anteriormente solicitado pro WS</param>
        /// <param name="cnpj">CNPJ do usuario</param>
        /// <returns>Lista de recibos</returns>
        public List<TOReciboCotepe09> ListarRecibosComAutenticacao(string hashcert, TOCotepe09Controle tocontrole, string cnpj)
        {
            Cotepe09Client serviceClient = new Cotepe09Client();
            try
            {
                // Only the sequence number of the control record is sent, so tocontrole must not
                // be null.
                Cotepe09Recibos retorno = serviceClient.ListarRecibosComAutenticacao(hashcert, (long)tocontrole.SEQ_COTEPE09, cnpj);

                // A reply whose Recibos is null throws inside the try and reaches the caller.
                return retorno != null ? retorno.Recibos.ToList() : null;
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
