using System;
using System.IO;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    /// <summary>
    /// Checks and parses lines of the ITEM file. Both methods add a leading space to the line, so a
    /// Substring start index equals the field's 1-based column in the layout.
    /// </summary>
    public class BOCargaItem
    {
        /// <summary>
        ///     Rotina para verificar se o arquivo de ITEM é valido antes da persistência do mesmo
        ///     As linhas de item começam no segundo caracter da linha (adicionar propositalmente um " " antes)
        /// </summary>
        /// <param name="arquivoItem"></param>
        /// <param name="versao"> </param>
        /// <param name="toItem"> </param>
        /// <param name="totalRegistros"></param>
        /// <param name="msgErro"></param>
        /// <returns></returns>
        public bool ValidarArquivoItem(string arquivoItem, int versao, out TOItem toItem, out int totalRegistros, out string msgErro)
        {
            // Returns true only when msgErro stays empty. Length errors are collected and reading
            // goes on. A hash mismatch or an exception replaces msgErro and gives false. An empty
            // file returns true with zero totals.
            totalRegistros = 0;
            toItem = new TOItem();
            msgErro = "";

            try
            {
                using (StreamReader leArquivo = new StreamReader(arquivoItem, BOUtil.EncodingIso88591()))
                {
                    string linha;

                    while ((linha = leArquivo.ReadLine()) != null)
                    {
                        // Counts every line read, including those later rejected or skipped, and
                        // serves as the line number in messages.
                        totalRegistros++;

                        // verifica se as linhas estão com os tamanhos esperados
                        if ((versao == 100000 && linha.Length != 254) || (versao == 200000 && linha.Length != 331))
                        {
                            msgErro += $"ERRO: Linha {totalRegistros} do arquivo {arquivoItem} possui tamanho inválido!";
                            // A line of wrong length is neither summed nor hashed. Only versao
                            // 100000 (254 characters) and 200000 (331) are checked; with any other
                            // value no line is tested or summed.
                            continue;
                        }

                        // The added space shifts every index by one. For example, a 331-character
                        // line becomes 332, and Substring(215, 1) reads column 215.
                        linha = " " + linha; // por enquanto o Campo 1 (linha) eh null porque o item nao tem esse campo preenchido

                        // trata a leitura dos itens apenas se o documento corresponder ao status N ou R (substituicao)

                        var situacaoDoc = "";

                        if (versao == 100000)
                        {
                            situacaoDoc = linha.Substring(213, 1);
                            // Only documents with status N or R add to the totals. Other lines
                            // still count in totalRegistros, and for 200000 they also skip the
                            // hash check.
                            if (!situacaoDoc.Equals("N") && !situacaoDoc.Equals("R")) continue;
                        }

                        if (versao == 200000)
                        {
                            situacaoDoc = linha.Substring(215, 1);
                            if (!situacaoDoc.Equals("N") && !situacaoDoc.Equals("R")) continue;
                        }

                        if (versao == 100000)
                        {
                            toItem.VAL_TOTAL += BOUtil.ConverteToDouble(linha.Substring(132, 11), 2);
                            toItem.VAL_DESCONTO += BOUtil.ConverteToDouble(linha.Substring(143, 11), 2);
                            toItem.VAL_ACRESCIMO_DESP += BOUtil.ConverteToDouble(linha.Substring(154, 11), 2);
                            toItem.VAL_BC_ICMS += BOUtil.ConverteToDouble(linha.Substring(165, 11), 2);
                            toItem.VAL_ICMS += BOUtil.ConverteToDouble(linha.Substring(176, 11), 2);
                            toItem.VAL_ISENTAS_NT += BOUtil.ConverteToDouble(linha.Substring(187, 11), 2);
                            toItem.VAL_OUTROS += BOUtil.ConverteToDouble(linha.Substring(198, 11), 2);
                            toItem.VAL_ALIQ_ICMS += BOUtil.ConverteToDouble(linha.Substring(209, 04), 2);
                        }

                        if (versao == 200000)
                        {
                            toItem.VAL_TOTAL += BOUtil.ConverteToDouble(linha.Substring(134, 11), 2);
                            toItem.VAL_DESCONTO += BOUtil.ConverteToDouble(linha.Substring(145, 11), 2);
                            toItem.VAL_ACRESCIMO_DESP += BOUtil.ConverteToDouble(linha.Substring(156, 11), 2);
                            toItem.VAL_BC_ICMS += BOUtil.ConverteToDouble(linha.Substring(167, 11), 2);
                            toItem.VAL_ICMS += BOUtil.ConverteToDouble(linha.Substring(178, 11), 2);
                            toItem.VAL_ISENTAS_NT += BOUtil.ConverteToDouble(linha.Substring(189, 11), 2);
                            toItem.VAL_OUTROS += BOUtil.ConverteToDouble(linha.Substring(200, 11), 2);
                            toItem.VAL_ALIQ_ICMS += BOUtil.ConverteToDouble(linha.Substring(211, 04), 2);

                            // Padded indexes 1..299 are the 299 data characters and 300..331 are
                            // the 32-character MD5 hex, together the whole 331-character line. The
                            // comparison ignores letter case.
                            var linhaItemSemHash = linha.Substring(1, 299); // campo 2 vai do 2 ao 300
                            var hash = linha.Substring(300, 32); // campo 3 vai do 301 ao 332

                            if (!BOUtil.GerarHashMD5(linhaItemSemHash).ToUpper().Equals(hash.ToUpper()))
                            {
                                msgErro =
                                    $"ERRO: Na linha {totalRegistros} do arquivo {arquivoItem}, o hash de validação do item não confere (ISO8859-1).{Environment.NewLine}";
                                // The first bad hash stops reading and discards any length errors
                                // collected before it.
                                return false; // falhou na verificacao de pelo menos 1 linha do item
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Overwrites earlier messages. totalRegistros names the line being read when the
                // failure happened.
                msgErro = $"ERRO: A rotina ValidarArquivoItem({arquivoItem}) gerou uma excessão ({ex.Message}) ao tentar processar a linha {totalRegistros}";
            }
            return (msgErro == "");
        }

        ///<summary>
        /// Método para processar a linha do item
        ///</summary>
        public void ProcessaLinha(string linha, int idCarga, out TOItem toItem)
        {
            // Only the 254-character version-100000 line is read here, so 331-character lines
            // throw.
            if (linha.Length != 254)
                throw new ApplicationException("Tamanho da linha do arquivo ITEM invalido! Esperado=254. Encontrado=" + linha.Length);

            linha = " " + linha; // por enquanto o Campo 1 (linha) eh null porque o item nao tem esse campo preenchido

            // DTA_EMISSAO is built from a four-character year-month field. For example, "1503"
            // becomes "20150301", so the day is always 1 and the century always 20.
            toItem = new TOItem
            {
                SEQ_CONTROLE = idCarga,

                NUM_NF = BOUtil.ConverteToInt32(linha.Substring(34, 09)),
                NUM_MODELO_NF = linha.Substring(29, 02).Trim(),
                NUM_SERIE_NF = linha.Substring(31, 03).Trim(),
                NUM_CFOP = BOUtil.ConverteToInt32(linha.Substring(43, 04)),
                NUM_ITEM = linha.Substring(47, 03).Trim(),
                COD_SERVICO_FORNECIDO = linha.Substring(50, 10).Trim(),
                DES_SERVICO_FORNECIDO = linha.Substring(60, 40).Trim(),
                COD_CLASSIFICACAO_ITEM = linha.Substring(100, 04).Trim(),
                DES_UNIDADE = linha.Substring(104, 06).Trim(),
                QTD_CONTRATADA = BOUtil.ConverteToInt64(linha.Substring(110, 11)), // nao calcular ele eh a base dos calculos
                QTD_FORNECIDA = BOUtil.ConverteToInt64(linha.Substring(121, 11)), // nao calcular ele eh a base dos calculos

                VAL_TOTAL = BOUtil.ConverteToDouble(linha.Substring(132, 11), 2), // Campo 16 (linha) campo 14 doc (inicio na Col133 (2º)fim na Col 143)
                VAL_DESCONTO = BOUtil.ConverteToDouble(linha.Substring(143, 11), 2), // Campo 17 (linha) campo 16 doc
                VAL_ACRESCIMO_DESP = BOUtil.ConverteToDouble(linha.Substring(154, 11), 2), // Campo 18 (linha) campo 27 doc
                VAL_BC_ICMS = BOUtil.ConverteToDouble(linha.Substring(165, 11), 2), // Campo 19 (linha) campo 29 doc
                VAL_ICMS = BOUtil.ConverteToDouble(linha.Substring(176, 11), 2), // Campo 20 (linha) campo 28 e 30 doc
                VAL_ISENTAS_NT = BOUtil.ConverteToDouble(linha.Substring(187, 11), 2), // Campo 21 (linha) campo 65 e 67 doc
                VAL_OUTROS = BOUtil.ConverteToDouble(linha.Substring(198, 11), 2), // TOItem.VAL_OUTROS isentas+base 2 (iniciar na Col199 (3º))
                VAL_ALIQ_ICMS = BOUtil.ConverteToDouble(linha.Substring(209, 04), 2), // Campo 23 (linha) campo 32 doc

                SIT_DOCUMENTO = linha.Substring(213, 1),

                DTA_EMISSAO = BOUtil.ConverteToDateTime("20" + linha.Substring(214, 04) + "01", "yyyyMMdd")
            };
        }
    }
}
