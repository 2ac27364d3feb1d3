using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using SYMELIX.FENVODEX.TransmissorTelecom.FileTransfer;
using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;
using SYMELIX.FENVODEX.TransmissorTelecom.Servico;

namespace SYMELIX.FENVODEX.TransmissorTelecom
{
    /// <summary>
    /// Runs the full validation chain for one movement file set; both helpers are created on first
    /// use and then reused.
    /// </summary>
    public class RotinasTeste
    {
        BOCertificadoDigital _bocertificado = null;
        private BOCertificadoDigital BoCertificado => _bocertificado ?? (_bocertificado = new BOCertificadoDigital());

        BDTransferenciaArquivo _bdtransferencia = null;
        private BDTransferenciaArquivo BdTransferencia => _bdtransferencia ?? (_bdtransferencia = new BDTransferenciaArquivo());

        #region [ Validação de Movimento Padrão Nacional do Convênio 115/2003 - 021/2004 ]
        /// <summary>
        /// Validar um arquivo de controle do padrão ENCAT
        /// </summary>
        /// <param name="arqcontr">Arquivo de controle do padrão ENCAT</param>
        /// <param name="certificado">Certificado utilizado para a assinatura dos arquivos</param>
        /// <param name="dirdest">Diretório onde deverão ser criados os arquivos do ENCAT já assinados</param>
        /// <param name="lstmens">Lista de mensagens a serem exibidas</param>
        public void ValidarArquivoC115(FileInfo arqcontr, X509Certificate2 certificado, string dirdest, ref List<string> lstmens)
        {
            string msgErro = "";            // Mensagem de Erro
            string nomecontr = arqcontr.Name;   // Nome do arquivo de controle

            // Realizar as rotinas de validação de 1o nível para Movimento padrão nacional do Convênio 115/2003 - 021/2004
            string msg = "Validando tamanho do nome do arquivo de movimento.";
            lstmens.Add(msg);
            // Each step stops at the first failure, so later steps may assume earlier ones passed
            // (for example, concs is non-null after ValidarArquivoControle succeeds).
            if (!ValidarNomeArquivoControle(nomecontr, out msgErro))
            {
                lstmens.Add(msgErro);
                return;
            }

            msg = "Verificando versão do arquivo de controle.";
            lstmens.Add(msg);
            int versao = BdTransferencia.RetornaVersaoArquivo(nomecontr, ref msgErro);
            // A version of -1 means the name could not be mapped to a layout version; every later
            // step depends on versao.
            if (versao == -1)
            {
                lstmens.Add(msgErro);
                return;
            }

            msg = "Verificando padrão do Convênio 115 para o nome.";
            lstmens.Add(msg);
            if (!BdTransferencia.ValidarNomeArquivoConvenio115(nomecontr, versao, out msgErro))
            {
                lstmens.Add(msgErro);
                return;
            }

            msg = "Verificando se o movimento possui os arquivos parte.";
            lstmens.Add(msg);
            if (!BdTransferencia.ValidarConjuntoArquivosMovimento(arqcontr, out msgErro))
            {
                lstmens.Add(msgErro);
                return;
            }

            msg = $@"Validando o conteúdo do arquivo de controle ({nomecontr}).";
            lstmens.Add(msg);
            TOControle con = null;
            TOConcessionaria concs = null;
            if (!BdTransferencia.ValidarArquivoControle(arqcontr, versao, out con, out concs, out msgErro))
            {
                lstmens.Add(msgErro);
                return;
            }

            msg = "Validando a Inscrição Estadual do arquivo.";
            lstmens.Add(msg);
            // IE presence is checked here before the check-digit call, so that call never receives
            // an empty value.
            if (string.IsNullOrEmpty(concs.NUM_IE))
            {
                msg = "Inscrição Estadual não foi encontrada no arquivo de controle";
                lstmens.Add(msg);
                return;
            }

            msg = "Validando dígito verificador da Inscrição Estadual do DF.";
            lstmens.Add(msg);
            if (!BdTransferencia.ValidarInscricaoEstadualArquivoControle(concs.NUM_IE, out msgErro))
            {
                lstmens.Add(msgErro);
                return;
            }

            // The part file names are derived from the control name by replacing "C.0" with the
            // type letter, for example "D.0" for the recipient file.
            msg = $@"Validando dados do arquivo de destinatário ({nomecontr.Replace("C.0", "D.0")}).";
            lstmens.Add(msg);
            int total_des = 0;
            if (!BdTransferencia.ValidarArquivoDestinatario(arqcontr, versao, out total_des, out msgErro))
            {
                lstmens.Add(msgErro);
                return;
            }

            msg = $@"Validando dados do arquivo de mestre ({nomecontr.Replace("C.0", "M.0")}).";
            lstmens.Add(msg);
            TOMestre mest = null;
            int imp_mest = 0;
            if (!BdTransferencia.ValidarArquivoMestre(arqcontr, versao, out mest, out imp_mest, out msgErro))
            {
                lstmens.Add(msgErro);
                return;
            }

            msg = $@"Validando dados do arquivo de item ({nomecontr.Replace("C.0", "I.0")}).";
            lstmens.Add(msg);
            TOItem item = null;
            int imp_item = 0;
            if (!BdTransferencia.ValidarArquivoItem(arqcontr, versao, out item, out imp_item, out msgErro))
            {
                lstmens.Add(msgErro);
                return;
            }

            msg = "Validando totais do arquivo controle e dos demais arquivos.";
            lstmens.Add(msg);
            TOReciboImportacao reci = new TOReciboImportacao();
            // Totals are compared only after all three part files have been read, since it needs
            // counts from each of them.
            if (!BdTransferencia.ValidarConsistenciasArquivos(con, concs, mest, item, total_des, imp_mest, imp_item, ref reci, out msgErro))
            {
                lstmens.Add(msgErro);
                return;
            }

            msg = "Conferindo se há diferenças entre os arquivos...";
            lstmens.Add(msg);
            string cnpjEmis = BdTransferencia.ResgataCnpjArquivoControle(arqcontr.FullName, out msgErro);
            // Failure is detected by a non-empty msgErro, not by the returned value.
            if (!String.IsNullOrEmpty(msgErro))
            {
                lstmens.Add(msgErro);
                return;
            }
            // The key is the CNPJ followed by the control file's name (29 or 47 characters).
            string nomerecontr = cnpjEmis + arqcontr.Name;

            // Assinando os arquivos da transmissão
            if (certificado != null && !string.IsNullOrEmpty(dirdest) && Directory.Exists(dirdest))
            {
                string idProprietario = BoCertificado.ObterIdProprietarioCertificado(certificado);

                msg = "Realizando a assinatura eletrônica dos arquivos.";
                lstmens.Add(msg);
                if (!BdTransferencia.CriarArquivoCertificadoDigital(certificado, arqcontr.FullName, nomerecontr, idProprietario, dirdest, out msgErro))
                {
                    lstmens.Add(msgErro);
                    return;
                }
            }

            // Consultar se o arquivo de movimento está na condição correta de sequenciamento para envio
            msg = "Conferindo a regularidade da condição de sequenciamento do arquivo.";
            lstmens.Add(msg);
            // The sequence check runs last, on the CNPJ-prefixed name built above.
            if (!ConsultaSequenciaArquivoC115(nomerecontr, versao, ref msgErro))
            {
                lstmens.Add(msgErro);
                return;
            }
        }

        /// <summary>
        /// Verificar se o nome do arquivo está dentro do que deveria ser
        /// </summary>
        /// <param name="nomecontr">Nome do arquivo para consultar</param>
        /// <param name="msgErro">Mensagem de erro</param>
        /// <returns>Sucesso da validação</returns>
        private bool ValidarNomeArquivoControle(string nomecontr, out string msgErro)
        {
            // 15 and 33 are the only accepted control name lengths; anything else is rejected
            // before the version lookup.
            msgErro = (nomecontr.Length == 15 || nomecontr.Length == 33) ?
                "" : $@"Nome do arquivo com tamanho inválido ({nomecontr.Length}). Pela versão, é esperado 15 ou 33 caracteres.";
            return string.IsNullOrEmpty(msgErro);
        }

        /// <summary>
        /// Consultar se o arquivo de movimento passado está na sua condição normal
        /// </summary>
        /// <param name="nomecontr">Nome do arquivo de controle para a consulta</param>
        /// <param name="versao">Versão do arquivo de controle</param>
        /// <param name="msgErro">Mensagem de erro que retorna</param>
        private bool ConsultaSequenciaArquivoC115(string nomecontr, int versao, ref string msgErro)
        {
            msgErro = "";
            // An empty name fails with msgErro left as "", so the caller adds an empty message.
            if (string.IsNullOrEmpty(nomecontr?.Trim()))
                return false;

            // Verificar se o parâmetro é o arquivo .ZIP (retirar para pesquisa)
            string inforMov = nomecontr.ToUpper().EndsWith(".ZIP") ? nomecontr.ToUpper().Replace(".ZIP", "") : nomecontr.ToUpper();
            // Verificar se a versão é 2.00 e retirar apenas os parâmetros do movimento (sistema origem e alfa cronológico)
            nomecontr = inforMov = versao == 200000 && inforMov.Length > 14 ? inforMov.Substring(14) : inforMov;
            // Retirar o sufixo e a extensão do arquivo
            inforMov = inforMov.Length == 29 ? inforMov.Substring(0, 23) : inforMov;
            inforMov = inforMov.Length == 33 ? inforMov.Substring(0, 25) : inforMov;
            // Consultar o movimento pelo parâmetro base
            ConsultaCondicaoResponse resposta = BdTransferencia.ConsultaCondicaoArquivo(inforMov, "C", versao, ref msgErro);
            // Only codigo 0 counts as success; any other code returns false with the service's own
            // message.
            bool retorno = resposta.codigo == 0;
            if (retorno)
            {
                // Verifica se o movimento está na sequência correta
                retorno = BdTransferencia.ValidaSequenciaMovimentoC115(nomecontr, versao, resposta.Arquivos.ToList(), ref msgErro);
                // Montar a mensagem quando o movimento estiver fora de sequência
                msgErro = !string.IsNullOrEmpty(msgErro) ? msgErro : !retorno ? $@"O movimento está fora de sequência ({nomecontr})." : "";
            }
            // When the lookup fails and no other message was set, the service's mensagem becomes
            // the error text.
            msgErro = !string.IsNullOrEmpty(msgErro) ? msgErro : !retorno ? resposta.mensagem : "";

            return retorno;
        }
        #endregion
    }
}
