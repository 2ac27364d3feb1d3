using System;
using System.IO;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    /// <summary>
    /// Checks and parses MESTRE file lines. Like item lines, they get a leading space so start
    /// indexes match 1-based columns.
    /// </summary>
    public class BOCargaMestre
    {
        #region Metodos Publicos auxiliares
        /// <summary>
        ///     metodo para validar o layout of arquivo M para processamento
        /// </summary>
        /// <param name="arquivoMestre"></param>
        /// <param name="versao"> </param>
        /// <param name="toMestre"> </param>
        /// <param name="totalRegistros"></param>
        /// <param name="msgErro"></param>
        /// <returns></returns>
        public bool ValidarArquivoMestre(string arquivoMestre, int versao, out TOMestre toMestre, out int totalRegistros, out string msgErro)
        {
            // Returns true only when msgErro stays empty. Length errors accumulate. A hash
            // mismatch, an exception or more than 1,000,000 lines replaces msgErro and gives
            // false.
            totalRegistros = 0;
            toMestre = new TOMestre();
            msgErro = "";

            try
            {
                using (StreamReader leArquivo = new StreamReader(arquivoMestre, BOUtil.EncodingIso88591()))
                {
                    string linha;
                    while ((linha = leArquivo.ReadLine()) != null)
                    {
                        totalRegistros++;
                        // Version 100000 accepts 254 or 258 characters and 200000 only 425. Other
                        // versao values skip this length check but are still summed.
                        if ((versao == 100000 && linha.Length != 254 && linha.Length != 258) || (versao == 200000 && linha.Length != 425))
                        {
                            msgErro +=
                                $"ERRO: Linha {totalRegistros} do arquivo {arquivoMestre} possui tamanho inválido ({linha.Length} caracteres)!{Environment.NewLine}";
                            continue;
                        }

                        linha = " " + linha;

                        // The status column 196 is the same for both versions. Lines other than N
                        // or R are counted but neither summed nor hashed.
                        if (linha.Substring(196, 1) != "N" && linha.Substring(196, 1) != "R") continue;

                        toMestre.VAL_TOTAL += BOUtil.ConverteToDouble(linha.Substring(136, 12), 2);
                        toMestre.VAL_BC_ICMS += BOUtil.ConverteToDouble(linha.Substring(148, 12), 2);
                        toMestre.VAL_ICMS += BOUtil.ConverteToDouble(linha.Substring(160, 12), 2);
                        toMestre.VAL_ISENTAS_NT += BOUtil.ConverteToDouble(linha.Substring(172, 12), 2);
                        toMestre.VAL_OUTROS += BOUtil.ConverteToDouble(linha.Substring(184, 12), 2);

                        if (versao == 200000)
                        {
                            // Padded 1..393 is the data and 394..425 the 32-character MD5 hex,
                            // together the whole 425-character line. Letter case is ignored.
                            var linhaMestreSemHash = linha.Substring(1, 393); // campo 41 vai do 2 ao 394
                            var hash = linha.Substring(394, 32); // campo 42 vai do 395 ao 426

                            if (!BOUtil.GerarHashMD5(linhaMestreSemHash).ToUpper().Equals(hash.ToUpper()))
                            {
                                msgErro = $"ERRO: Na linha {totalRegistros} do arquivo {arquivoMestre}, o hash de validação do Mestre não confere (ISO8859-1).{Environment.NewLine}";
                                return false; // falhou na verificacao de pelo menos 1 linha do Mestres2005
                            }
                        }
                    }
                }

                // Checked only after the whole file is read, so a hash failure is reported first.
                // The count includes rejected lines.
                if (totalRegistros > 1000000)
                {
                    msgErro = $"ERRO: A quantidade de registros no arquivo Mestre não deve ser superior a 1.000.000 ({arquivoMestre}).{Environment.NewLine}";
                    return false;
                }
            }
            catch (Exception ex)
            {
                msgErro = $"ERRO: A rotina ValidarArquivoMestre({arquivoMestre}) gerou uma excessão ({ex.Message}) ao tentar processar a linha {totalRegistros}{Environment.NewLine}";
            }

            return (msgErro == "");
        }

        ///<summary>
        /// Método para Processar a linha do mestre
        ///</summary>
        public void ProcessaLinha(string linha, int idCarga, out TOMestre toMestre)
        {
            // Accepts only the 254- and 258-character version-100000 lengths, so 425-character
            // lines throw here.
            if (linha.Length != 254 && linha.Length != 258)
                throw new ApplicationException("Tamanho da linha do arquivo MESTRE invalido! Esperado=254 ou 258 caracteres. Encontrado=" + linha.Length);

            linha = " " + linha; //insere um caractere braco no indice 0 para ajustar os campos de acordo com a posicao no manual do contribuinte

            // NUM_TERMINAL_CONTA width follows the line length. A 254-character line pads to 255
            // and reads 10 characters (columns 210–219); a 258-character line reads 12 (210–221).
            toMestre = new TOMestre
            {
                SEQ_CONTROLE = idCarga, // Chave estrangeira da TabItem

                NUM_CPF_CNPJ_DESTINATARIO = BOUtil.GetSomenteDigitos(linha.Substring(1, 14)), // Campo 8 (linha) campo 8 doc

                COD_CONSUMO_TIP_ASSINANT = linha.Substring(66, 1), // Campo 12 (linha) campo 22 doc
                COD_FASE_TIP_UTILIZACAO = linha.Substring(67, 1), // Campo 15 (linha) campo 21 doc
                COD_GRUPO_TENSAO = linha.Substring(68, 2).Trim(), // Campo 16 (linha) campo 20 doc
                COD_ID_CONSUM_ASSINANT = linha.Substring(70, 12).Trim(), // Campo 17 (linha) campo 19 doc

                DTA_EMISSAO = BOUtil.ConverteToDateTime(linha.Substring(82, 8), "yyyyMMdd"),

                NUM_MODELO_NF = linha.Substring(90, 02).Trim(), // Campo 28 (linha) campo 4 doc
                NUM_SERIE_NF = linha.Substring(92, 03).Trim(), // Campo 29 (linha) campo 5 doc
                NUM_NF = BOUtil.ConverteToInt32(linha.Substring(95, 09)), // Campo 30 (linha) campo 6 doc
                
                VAL_TOTAL = BOUtil.ConverteToDouble(linha.Substring(136, 12), 2), // Campo 34 (linha) campo 11 doc 
                VAL_BC_ICMS = BOUtil.ConverteToDouble(linha.Substring(148, 12), 2), // Campo 35 (linha) campo 29 doc 
                VAL_ICMS = BOUtil.ConverteToDouble(linha.Substring(160, 12), 2), // Campo 36 (linha) campo 30 doc 
                VAL_ISENTAS_NT = BOUtil.ConverteToDouble(linha.Substring(172, 12), 2), // Campo 37 (linha) campo 67 doc 
                VAL_OUTROS = BOUtil.ConverteToDouble(linha.Substring(184, 12), 2), // Campo 38 (linha) campo 32 doc 

                SIT_DOCUMENTO = linha.Substring(196, 1), // Campo 39 do mestre status N ou R processar

                PER_APURACAO = linha.Substring(197, 4).Trim(), // Campo 40 (linha) campo 3 doc
                NUM_REF_ITEM_NF = linha.Substring(201, 9).Trim(), // Campo 41 (linha) NotasReferenciadas/Serie/Numero

                NUM_TERMINAL_CONTA = linha.Substring(210, linha.Length == 255 ? 10 : 12).Trim()
            };
        }
        #endregion
    }
}
