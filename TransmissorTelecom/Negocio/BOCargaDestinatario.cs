#region

using System;
using System.IO;

#endregion

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    /// <summary>
    /// Validates and parses the recipient (destinatário) file, whose lines come in the fixed widths
    /// matching the layout.
    /// </summary>
    public class BOCargaDestinatario
    {
        /// <summary>
        /// Faz a validação do arquivo de destinatários de acordo com o padrão de versao definido no arquivo
        /// de controle relacionado. Em versao = 100000 valida apenas o tamanho de cada linha do arquivo. Em 
        /// versao = 200000 valida tambem o hash md5 gerado com o conteudo de cada registro.
        /// </summary>
        /// <param name="arquivoDestinatario">Path inteiro onde o arquivo se encontra atualmente</param>
        /// <param name="versao">Codigo de validação da versao de layout do arquivo</param>
        public bool ValidarArquivoDestinatario(string arquivoDestinatario, int versao, out int totalRegistros, out string msgErro)
        {
            totalRegistros = 0;
            msgErro = "";

            try
            {
                using (TextReader trDestinatario = new StreamReader(arquivoDestinatario, BOUtil.EncodingIso88591()))
                {
                    string linha;

                    while ((linha = trDestinatario.ReadLine()) != null)
                    {
                        // The counter is incremented before any check, so it gives the 1-based
                        // line number used in messages and the total line count.
                        totalRegistros++;

                        // Verifica o tamanho da String na linha do arquivo
                        if ((versao == 100000 && linha.Length != 254 && linha.Length != 258) || (versao == 200000 && linha.Length != 287))
                        {
                            // A bad length is recorded and reading continues, but the message
                            // makes the final result false.
                            msgErro += String.Format("ADVERTENCIA: Linha {0} do arquivo {1} possui tamanho inválido!", totalRegistros, arquivoDestinatario) + Environment.NewLine;                            
                            continue; // Avisar e pular para a próxima linha da validação 
                        }

                        // Somente executa a verificação do hash para versao 200000
                        if (versao == 200000)
                        {
                            // The padding makes offsets 1-based. Characters 1 to 255 are hashed
                            // with MD5, and the hash is compared against characters 256 to 287,
                            // ignoring case.
                            linha = " " + linha;
                            
                            var linhaSemHash = linha.Substring(1, 255);
                            var hash = linha.Substring(256, 32);

                            if (!BOUtil.GerarHashMD5(linhaSemHash).ToUpper().Equals(hash.ToUpper()))
                            {
                                // This assignment replaces, rather than appends to, any earlier
                                // length warnings, and stops at the first hash mismatch.
                                msgErro = String.Format("ERRO: Na linha {0} do arquivo {1}, o hash de validação do Destinatário não confere (ISO8859-1).", totalRegistros, arquivoDestinatario) + Environment.NewLine;
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the file name, without its folder, is shown in the exception message. Any
                // other error text gathered earlier is overwritten.
                var ix = arquivoDestinatario.LastIndexOf('\\');
                arquivoDestinatario = (ix > -1) ? arquivoDestinatario.Substring(ix + 1) : arquivoDestinatario;
                msgErro = String.Format("ERRO: A rotina ValidarArquivoDestinatario({0}) gerou uma exceção ({1}) ao tentar processar a linha {2}", arquivoDestinatario, ex.Message, totalRegistros) + Environment.NewLine;
            }

            // Success means no warning or error text was produced at all.
            return msgErro == "";
        }

        /// <summary>
        /// Processa uma linha do arquivo referente ao Destinatario
        /// </summary>
        /// <param name="linha">Linha processada a partir do arquivo</param>
        /// <param name="toDestinatario">Objeto de destinatário retornado</param>        
        public bool ProcessarLinha(string linha, out TODestinatario toDestinatario)
        {
            toDestinatario = null;

            // Verifica o tamanho da String na linha do arquivo
            if (linha.Length != 254 && linha.Length != 258)
            {
                return false;
            }

            // Same 1-based column padding as the control parser.
            linha = " " + linha;

            try
            {
                // Montar objeto Destinatario
                toDestinatario = new TODestinatario
                    {
                        NUM_CPF_CNPJ_DESTINATARIO = BOUtil.GetSomenteDigitos(linha.Substring(1, 14)),
                        NUM_IE = linha.Substring(15, 14).Trim(),
                        DES_RAZAO_SOCIAL = linha.Substring(29, 35).Trim(),
                        DES_LOGRADOURO = linha.Substring(64, 45).Trim(),
                        NUM_ENDERECO = linha.Substring(109, 5).Trim(),
                        DES_COMPLEMENTO = linha.Substring(114, 15).Trim(),
                        NUM_CEP = BOUtil.GetSomenteDigitos(linha.Substring(129, 8)),
                        DES_BAIRRO = linha.Substring(137, 15).Trim(),
                        DES_MUNICIPIO = linha.Substring(152, 30).Trim(),
                        DES_UF = linha.Substring(182, 2),
                        NUM_TELEFONE = BOUtil.GetSomenteDigitos(linha.Substring(184, ((linha.Length <= 255) ? 10 : 12))),
                    };

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
