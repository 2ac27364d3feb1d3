/*
 * Loads the first line of a control file into transfer objects, choosing a fixed-width layout by
 * version. For the 200000 layout it also checks the hashes that line lists against sibling data
 * files in the same folder. ProcessarArquivo reads the line and hands it to
 * ProcessarLinhaLayout100 or ProcessarLinhaLayout200, which fill the caller's TOControle and a new
 * TOConcessionaria, and then it compares the hashes. ProcessarArquivoCotepe09 follows the same
 * read-then-parse path for a pipe-delimited line, where ProcessarLinhaCotepe09 builds a fresh
 * TOCotepe09Controle and validates the emitter fields. Each method reports failure through a bool
 * result and a message out parameter, with its body wrapped in a catch-all handler.
 */
#region

using System;
using System.IO;

#endregion

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    /// <summary>
    /// Holds no fields, so each call works only on its arguments and one instance can be reused for
    /// any number of files.
    /// </summary>
    public class BOCargaControle
    {
        /// <summary>
        /// Returns true only when the line parsed and, for version 200000, every sibling file that
        /// exists matched its hash. toControle is filled in place and created if null, so fields
        /// the parsers do not set keep the caller's values. toConcessionaria is assigned before the
        /// try, so it is never left unassigned, even on an early failure.
        /// </summary>
        public bool ProcessarArquivo(FileInfo arquivoControle, int versao, ref TOControle toControle,
                                     out TOConcessionaria toConcessionaria, out string msgErro)
        {
            if (toControle == null)
            {
                toControle = new TOControle();
            }
            toConcessionaria = new TOConcessionaria();

            // linha is declared outside the try so the catch can put the text read so far into its
            // message; it stays empty if the reader failed before ReadLine returned.
            string linha = msgErro = "";
            try
            {
                // Obter a linha do arquivo de Controle
                using (TextReader trControle = new StreamReader(arquivoControle.FullName, BOUtil.EncodingIso88591()))
                {
                    // Only the first line is read; anything after it in the control file is
                    // ignored.
                    linha = trControle.ReadLine();

                    // An empty file (null line) and an empty first line are both rejected here.
                    if (String.IsNullOrEmpty(linha))
                    {
                        msgErro = "Não foi possível ler o arquivo " + arquivoControle.Name;
                        return false;
                    }
                }

                // Processar linha do Controle
                bool success = false;
                // Versions other than 100000 and 200000 run no parser: success stays false and
                // msgErro stays empty, so the method ends by returning false with no message.
                if (versao == 100000) 
                {
                    success = ProcessarLinhaLayout100(linha, arquivoControle.Name, ref toControle,
                                                      out toConcessionaria, out msgErro);
                }
                if (versao == 200000) 
                {
                    success = ProcessarLinhaLayout200(linha, arquivoControle.Name, ref toControle, versao,
                                                      out toConcessionaria, out msgErro);
                }
                // The parsers set msgErro only on failure, so a non-empty message is the failure
                // signal here. The hash checks below rely on the COD_CHAVE_* values the parser
                // just filled.
                if (!String.IsNullOrEmpty(msgErro))
                {
                    return false;
                }

                // Validacao dos Hashes informados no Controle caso versão == 200000
                if (versao == 200000)
                {                   
                    // Verifica se o Hash do arq. Destinatario confere
                    string nomeArquivo = arquivoControle.Name.Replace("C.0", "D.0");
                    // Sibling names come from replacing "C.0" in the control file name, e.g. a
                    // name ending "C.001" gives "D.001". Replace changes every occurrence in the
                    // name, not only the last one.
                    nomeArquivo = Path.Combine(arquivoControle.DirectoryName, nomeArquivo);
                    // A sibling that does not exist is skipped rather than failing, so a control
                    // file alone passes this step. Both sides are uppercased, so letter case in
                    // the stored 32-character key does not matter.
                    if (File.Exists(nomeArquivo) && (!BOUtil.GerarHashArquivo(nomeArquivo).ToUpper().Equals(toControle.COD_CHAVE_DESTINATARIO.ToUpper())))
                    {
                        msgErro = "Hash de validação do arquivo de Destinatários não é confere com o informado no Controle";
                        return false;
                    }

                    // Verifica se o Hash do arq. Mestre confere
                    nomeArquivo = arquivoControle.Name.Replace("C.0", "M.0");
                    nomeArquivo = Path.Combine(arquivoControle.DirectoryName, nomeArquivo);
                    // Same rule for the mestre file: it is compared only if present. Checks run in
                    // the order destinatário, mestre, item, and the first mismatch returns before
                    // later files are hashed.
                    if (File.Exists(nomeArquivo) && (!BOUtil.GerarHashArquivo(nomeArquivo).ToUpper().Equals(toControle.COD_CHAVE_MESTRE.ToUpper())))
                    {
                        msgErro = "Hash de validação do arquivo Mestre não é confere com o informado no Controle";
                        return false;
                    }

                    // Verifica se o Hash do arq. Itens confere
                    nomeArquivo = arquivoControle.Name.Replace("C.0", "I.0");
                    nomeArquivo = Path.Combine(arquivoControle.DirectoryName, nomeArquivo);
                    // Last of the three checks, against COD_CHAVE_ITEM.
                    if (File.Exists(nomeArquivo) && (!BOUtil.GerarHashArquivo(nomeArquivo).ToUpper().Equals(toControle.COD_CHAVE_ITEM.ToUpper())))
                    {
                        msgErro = "Hash de validação do arquivo de Itens não é confere com o informado no Controle.";
                        return false;
                    }
                }

                // Reached only when the parser left msgErro empty; for an unknown version this is
                // false.
                return success;
            }
            catch (Exception ex)
            {
                // {2} prints the inner exception's text, or nothing when it is null, and linha
                // holds whatever was read before the failure.
                msgErro = String.Format("BOCargaControle.ProcessaArquivo({0}): {1}/{2}. Linha 1 - {3}",
                                        arquivoControle.Name, ex.Message, ex.InnerException, linha);
                return false;
            }
        }

        
        /// <summary>
        /// Parses the 797-character layout into toControle and the concessionária object. The
        /// length is checked before any Substring so that every fixed offset below stays in range.
        /// </summary>
        private bool ProcessarLinhaLayout100(string linha, string nomeArquivo, ref TOControle toControle,
                                             out TOConcessionaria toConcessionaria, out string msgErro)
        {
            msgErro = "";

            toConcessionaria = new TOConcessionaria();

            try
            {
                // Verificar o tamanho da String na linha do arquivo
                if (linha.Length != 797)
                {
                    msgErro = String.Format("Tamanho da linha do arquivo CONTROLE invalido! Esperado=797. Encontrado= {0}", linha.Length);
                    return false;
                }

                // The leading space makes the Substring start indices 1-based, matching layout
                // column numbers. The line grows to 798, and the last field, Substring(766, 32),
                // ends exactly at 798.
                linha = " " + linha;

                // Montar objeto Controle
                toConcessionaria.NUM_CNPJ_CONCESSIONARIA = String.Format("{0:00000000000000}",
                                                                         BOUtil.ConverteToInt64(
                                                                             BOUtil.GetSomenteDigitos(
                                                                                 linha.Substring(1, 18))));
                // The CNPJ above and the IE here pass through GetSomenteDigitos and
                // ConverteToInt64, then the format string pads them with zeros to 14 and 13
                // digits; a CNPJ value of 123 becomes "00000000000123".
                toConcessionaria.NUM_IE = String.Format("{0:0000000000000}",
                                                        BOUtil.ConverteToInt64(
                                                            BOUtil.GetSomenteDigitos(linha.Substring(19, 15))));
                toConcessionaria.DES_RAZAO_SOCIAL = linha.Substring(34, 50).Trim();
                toConcessionaria.DES_ENDERECO = linha.Substring(84, 50).Trim();
                toConcessionaria.NUM_CEP = BOUtil.GetSomenteDigitos(linha.Substring(134, 9));
                toConcessionaria.DES_BAIRRO = linha.Substring(143, 30).Trim();
                toConcessionaria.DES_MUNICIPIO = linha.Substring(173, 30).Trim();
                toConcessionaria.DES_UF = linha.Substring(203, 2);
                // Copied so both objects carry the same zero-padded CNPJ.
                toControle.NUM_CNPJ_CONCESSIONARIA = toConcessionaria.NUM_CNPJ_CONCESSIONARIA;
                // The local time of parsing, not a value from the file.
                toControle.DTA_IMPORTACAO = DateTime.Now;
                // In this layout the reference and the situation are counted from the end of the
                // file name. For a 20-character name, REF_ANO_MES is indices 10–13 and
                // COD_SIT_ARQ_CONTROLE is index 14. A name shorter than 10 characters throws, and
                // the catch turns that into an error message.
                toControle.REF_ANO_MES = nomeArquivo.Substring(nomeArquivo.Length - 10, 4);
                toControle.NOM_ARQ_CONTROLE = nomeArquivo;
                toControle.COD_SIT_ARQ_CONTROLE = nomeArquivo.Substring(nomeArquivo.Length - 6, 1);
                toControle.DES_RESPONSAVEL = linha.Substring(205, 30).Trim();
                toControle.DES_CARGO = linha.Substring(235, 20).Trim();
                toControle.NUM_TELEFONE = BOUtil.GetSomenteDigitos(linha.Substring(255, 12));
                toControle.DES_EMAIL = linha.Substring(267, 40).Trim();
                toControle.QTD_REG_ARQ_MESTRE = BOUtil.ConverteToInt32(linha.Substring(307, 7));
                toControle.QTD_NF_CANCELADAS_MESTRE = BOUtil.ConverteToInt32(linha.Substring(314, 7));
                // Both emission dates are read as eight characters in yyyyMMdd form.
                toControle.DTA_EMISSAO_PRIM_NF_MESTRE = BOUtil.ConverteToDateTime(linha.Substring(321, 8), "yyyyMMdd");
                toControle.DTA_EMISSAO_ULT_NF_MESTRE = BOUtil.ConverteToDateTime(linha.Substring(329, 8), "yyyyMMdd");
                toControle.NUM_PRIM_NF_MESTRE = BOUtil.ConverteToInt32(linha.Substring(337, 9));
                toControle.NUM_ULT_NF_MESTRE = BOUtil.ConverteToInt32(linha.Substring(346, 9));
                toControle.VAL_TOTAL_MESTRE = BOUtil.ConverteToDouble(linha.Substring(355, 14), 2);
                toControle.VAL_BC_ICMS_MESTRE = BOUtil.ConverteToDouble(linha.Substring(369, 14), 2);
                toControle.VAL_ICMS_MESTRE = BOUtil.ConverteToDouble(linha.Substring(383, 14), 2);
                toControle.VAL_ISENTAS_NT_MESTRE = BOUtil.ConverteToDouble(linha.Substring(397, 14), 2);
                toControle.VAL_OUTROS_MESTRE = BOUtil.ConverteToDouble(linha.Substring(411, 14), 2);
                // File names in this layout are 15 columns wide and kept untrimmed, unlike the
                // 40-column trimmed names of layout 200.
                toControle.NOM_ARQ_MESTRE = linha.Substring(425, 15);
                toControle.COD_SIT_ARQ_MESTRE = linha.Substring(440, 1);
                // The 32-character key is stored untrimmed; ProcessarArquivo compares these keys
                // only for version 200000.
                toControle.COD_CHAVE_MESTRE = linha.Substring(441, 32);
                toControle.QTD_REG_ARQ_ITEM = BOUtil.ConverteToInt32(linha.Substring(473, 9));
                toControle.QTD_ITENS_CANCELADOS = BOUtil.ConverteToInt32(linha.Substring(482, 7));
                toControle.VAL_TOTAL_ITEM = BOUtil.ConverteToDouble(linha.Substring(523, 14), 2);
                toControle.VAL_DESCONTO_ITEM = BOUtil.ConverteToDouble(linha.Substring(537, 14), 2);
                toControle.VAL_ACRESC_DESPESA_ITEM = BOUtil.ConverteToDouble(linha.Substring(551, 14), 2);
                toControle.VAL_BC_ICMS_ITEM = BOUtil.ConverteToDouble(linha.Substring(565, 14), 2);
                toControle.VAL_ICMS_ITEM = BOUtil.ConverteToDouble(linha.Substring(579, 14), 2);
                toControle.VAL_ISENTAS_NT_ITEM = BOUtil.ConverteToDouble(linha.Substring(593, 14), 2);
                toControle.VAL_OUTROS_ITEM = BOUtil.ConverteToDouble(linha.Substring(607, 14), 2);
                toControle.NOM_ARQ_ITEM = linha.Substring(621, 15);
                toControle.COD_SIT_ARQ_ITEM = linha.Substring(636, 1);
                toControle.COD_CHAVE_ITEM = linha.Substring(637, 32);
                toControle.QTD_REG_ARQ_DESTINATARIO = BOUtil.ConverteToInt32(linha.Substring(669, 7));
                toControle.NOM_ARQ_DESTINATARIO = linha.Substring(676, 15);
                toControle.COD_SIT_ARQ_DESTINATARIO = linha.Substring(691, 1);
                toControle.COD_CHAVE_DESTINATARIO = linha.Substring(692, 32);
                toControle.DES_VERSAO_VALIDADOR = linha.Substring(724, 3);
                toControle.QTD_ADVERTENCIA = BOUtil.ConverteToInt32(linha.Substring(733, 9));
                toControle.COD_CHAVE_CONTROLE = linha.Substring(766, 32);

                // Error descriptions are cleared on success, so a reused TOControle does not keep
                // messages from an earlier load.
                toControle.DES_ERRO_CONTROLE = "";
                toControle.DES_ERRO_ITEM = "";
                toControle.DES_ERRO_MESTRE = "";

                return true;
            }
            catch (Exception ex)
            {
                // Any Substring or conversion failure lands here. The message shows linha with the
                // leading space already added.
                msgErro = String.Format("BOCargaControle.ProcessaLinha({0}) {1}. Linha 1 = {2}", nomeArquivo,
                                        ex.Message, linha);
                return false;
            }
        }

        
        /// <summary>
        /// Same approach as ProcessarLinhaLayout100, for the 1335-character layout. Columns up to
        /// 424 are identical; after that, names widen to 40 columns, item dates and the item NF
        /// range are added, and document identifiers and four groups of totals (A to D) follow.
        /// </summary>
        private bool ProcessarLinhaLayout200(string linha, string nomeArquivo, ref TOControle toControle,
                                             int versao, out TOConcessionaria toConcessionaria, out string msgErro)
        {
            msgErro = "";

            toConcessionaria = new TOConcessionaria();

            try
            {
                // Verificar o tamanho da String na linha do arquivo
                if (linha.Length != 1335)
                {
                    // Unlike layout 100, this message ends with a newline.
                    msgErro = "Tamanho da linha do arquivo CONTROLE invalido! Esperado=1335. Encontrado=" + linha.Length + Environment.NewLine;
                    return false;
                }

                // After the prefix the line is 1336 long, and COD_AUTENTICACAO, Substring(1304,
                // 32), ends on its last character.
                linha = " " + linha;

                // Montar objeto Controle
                toConcessionaria.NUM_CNPJ_CONCESSIONARIA = String.Format("{0:00000000000000}",
                                                                         BOUtil.ConverteToInt64(
                                                                             BOUtil.GetSomenteDigitos(
                                                                                 linha.Substring(1, 18).Trim())));
                // Here CNPJ and IE are trimmed before digit extraction, which layout 100 does not
                // do.
                toConcessionaria.NUM_IE = String.Format("{0:0000000000000}",
                                                        BOUtil.ConverteToInt64(
                                                            BOUtil.GetSomenteDigitos(linha.Substring(19, 15).Trim())));
                toConcessionaria.DES_RAZAO_SOCIAL = linha.Substring(34, 50).Trim();
                toConcessionaria.DES_ENDERECO = linha.Substring(84, 50).Trim();
                toConcessionaria.NUM_CEP = BOUtil.GetSomenteDigitos(linha.Substring(134, 9));
                toConcessionaria.DES_BAIRRO = linha.Substring(143, 30).Trim();
                toConcessionaria.DES_MUNICIPIO = linha.Substring(173, 30).Trim();
                toConcessionaria.DES_UF = linha.Substring(203, 2);
                toControle.NUM_CNPJ_CONCESSIONARIA = toConcessionaria.NUM_CNPJ_CONCESSIONARIA;
                toControle.DTA_IMPORTACAO = DateTime.Now;
                // Reference and situation are taken through RecortaTexto with fixed arguments 21
                // and 25, not counted from the end of the name as in layout 100.
                toControle.REF_ANO_MES = BOUtil.RecortaTexto(nomeArquivo, 21, 4);
                toControle.NOM_ARQ_CONTROLE = nomeArquivo;
                toControle.COD_SIT_ARQ_CONTROLE = BOUtil.RecortaTexto(nomeArquivo, 25, 1);
                toControle.DES_RESPONSAVEL = linha.Substring(205, 30).Trim();
                toControle.DES_CARGO = linha.Substring(235, 20).Trim();
                toControle.NUM_TELEFONE = BOUtil.GetSomenteDigitos(linha.Substring(255, 12));
                toControle.DES_EMAIL = linha.Substring(267, 40).Trim();
                toControle.QTD_REG_ARQ_MESTRE = BOUtil.ConverteToInt32(linha.Substring(307, 7));
                toControle.QTD_NF_CANCELADAS_MESTRE = BOUtil.ConverteToInt32(linha.Substring(314, 7));
                toControle.DTA_EMISSAO_PRIM_NF_MESTRE = BOUtil.ConverteToDateTime(linha.Substring(321, 8), "yyyyMMdd");
                toControle.DTA_EMISSAO_ULT_NF_MESTRE = BOUtil.ConverteToDateTime(linha.Substring(329, 8), "yyyyMMdd");
                toControle.NUM_PRIM_NF_MESTRE = BOUtil.ConverteToInt32(linha.Substring(337, 9));
                toControle.NUM_ULT_NF_MESTRE = BOUtil.ConverteToInt32(linha.Substring(346, 9));
                toControle.VAL_TOTAL_MESTRE = BOUtil.ConverteToDouble(linha.Substring(355, 14), 2);
                toControle.VAL_BC_ICMS_MESTRE = BOUtil.ConverteToDouble(linha.Substring(369, 14), 2);
                toControle.VAL_ICMS_MESTRE = BOUtil.ConverteToDouble(linha.Substring(383, 14), 2);
                toControle.VAL_ISENTAS_NT_MESTRE = BOUtil.ConverteToDouble(linha.Substring(397, 14), 2);
                toControle.VAL_OUTROS_MESTRE = BOUtil.ConverteToDouble(linha.Substring(411, 14), 2);
                // Names are 40 columns wide and trimmed, so the padding does not reach the stored
                // value.
                toControle.NOM_ARQ_MESTRE = linha.Substring(425, 40).Trim();
                toControle.COD_SIT_ARQ_MESTRE = linha.Substring(465, 1);
                toControle.COD_CHAVE_MESTRE = linha.Substring(466, 32);
                toControle.QTD_REG_ARQ_ITEM = BOUtil.ConverteToInt32(linha.Substring(498, 9));
                toControle.QTD_ITENS_CANCELADOS = BOUtil.ConverteToInt32(linha.Substring(507, 7));
                toControle.DTA_EMISSAO_PRIM_NF_ITEM = BOUtil.ConverteToDateTime(linha.Substring(514, 8), "yyyyMMdd");
                toControle.DTA_EMISSAO_ULT_NF_ITEM = BOUtil.ConverteToDateTime(linha.Substring(522, 8), "yyyyMMdd");
                toControle.NUM_PRIM_NF_ITEM = BOUtil.ConverteToInt32(linha.Substring(530, 9));
                toControle.NUM_ULT_NF_ITEM = BOUtil.ConverteToInt32(linha.Substring(539, 9));
                toControle.VAL_TOTAL_ITEM = BOUtil.ConverteToDouble(linha.Substring(548, 14), 2);
                toControle.VAL_DESCONTO_ITEM = BOUtil.ConverteToDouble(linha.Substring(562, 14), 2);
                toControle.VAL_ACRESC_DESPESA_ITEM = BOUtil.ConverteToDouble(linha.Substring(576, 14), 2);
                toControle.VAL_BC_ICMS_ITEM = BOUtil.ConverteToDouble(linha.Substring(590, 14), 2);
                toControle.VAL_ICMS_ITEM = BOUtil.ConverteToDouble(linha.Substring(604, 14), 2);
                toControle.VAL_ISENTAS_NT_ITEM = BOUtil.ConverteToDouble(linha.Substring(618, 14), 2);
                toControle.VAL_OUTROS_ITEM = BOUtil.ConverteToDouble(linha.Substring(632, 14), 2);
                toControle.NOM_ARQ_ITEM = linha.Substring(646, 40).Trim();
                toControle.COD_SIT_ARQ_ITEM = linha.Substring(686, 1);
                toControle.COD_CHAVE_ITEM = linha.Substring(687, 32);
                toControle.QTD_REG_ARQ_DESTINATARIO = BOUtil.ConverteToInt32(linha.Substring(719, 7));
                toControle.NOM_ARQ_DESTINATARIO = linha.Substring(726, 40).Trim();
                toControle.COD_SIT_ARQ_DESTINATARIO = linha.Substring(766, 1);
                toControle.COD_CHAVE_DESTINATARIO = linha.Substring(767, 32);
                toControle.DES_VERSAO_VALIDADOR = linha.Substring(799, 3);
                toControle.CHAVE_RECIBO_ENTREGA = linha.Substring(802, 6);
                toControle.QTD_ADVERTENCIA = BOUtil.ConverteToInt32(linha.Substring(808, 9));
                toControle.REFERENCIA_DOCUMENTO = BOUtil.ConverteToInt32(linha.Substring(817, 4));
                toControle.MODELO_DOCUMENTO = BOUtil.ConverteToInt32(linha.Substring(821, 2));
                toControle.SERIE_DOCUMENTO = linha.Substring(823, 3);
                toControle.VOLUME_DOCUMENTO = linha.Substring(826, 3);
                toControle.SITUACAO_VERSAO = linha.Substring(829, 3);
                toControle.NOM_ARQ_COMPACTADO = linha.Substring(832, 60).Trim();
                // Four 79-column blocks follow for types A to D, each a 9-column count and then
                // five 14-column values. B starts at 892 + 79 = 971, C at 1050 and D at 1129.
                toControle.QTD_TIPO_A = BOUtil.ConverteToInt32(linha.Substring(892, 9));
                toControle.VAL_TOTAL_A = BOUtil.ConverteToDouble(linha.Substring(901, 14), 2);
                toControle.VAL_BC_ICMS_A = BOUtil.ConverteToDouble(linha.Substring(915, 14), 2);
                toControle.VAL_ICMS_A = BOUtil.ConverteToDouble(linha.Substring(929, 14), 2);
                toControle.VAL_ISENTAS_NT_A = BOUtil.ConverteToDouble(linha.Substring(943, 14), 2);
                toControle.VAL_OUTROS_A = BOUtil.ConverteToDouble(linha.Substring(957, 14), 2);
                toControle.QTD_TIPO_B = BOUtil.ConverteToInt32(linha.Substring(971, 9));
                toControle.VAL_TOTAL_B = BOUtil.ConverteToDouble(linha.Substring(980, 14), 2);
                toControle.VAL_BC_ICMS_B = BOUtil.ConverteToDouble(linha.Substring(994, 14), 2);
                toControle.VAL_ICMS_B = BOUtil.ConverteToDouble(linha.Substring(1008, 14), 2);
                toControle.VAL_ISENTAS_NT_B = BOUtil.ConverteToDouble(linha.Substring(1022, 14), 2);
                toControle.VAL_OUTROS_B = BOUtil.ConverteToDouble(linha.Substring(1036, 14), 2);
                toControle.QTD_TIPO_C = BOUtil.ConverteToInt32(linha.Substring(1050, 9));
                toControle.VAL_TOTAL_C = BOUtil.ConverteToDouble(linha.Substring(1059, 14), 2);
                toControle.VAL_BC_ICMS_C = BOUtil.ConverteToDouble(linha.Substring(1073, 14), 2);
                toControle.VAL_ICMS_C = BOUtil.ConverteToDouble(linha.Substring(1087, 14), 2);
                toControle.VAL_ISENTAS_NT_C = BOUtil.ConverteToDouble(linha.Substring(1101, 14), 2);
                toControle.VAL_OUTROS_C = BOUtil.ConverteToDouble(linha.Substring(1115, 14), 2);
                toControle.QTD_TIPO_D = BOUtil.ConverteToInt32(linha.Substring(1129, 9));
                toControle.VAL_TOTAL_D = BOUtil.ConverteToDouble(linha.Substring(1138, 14), 2);
                toControle.VAL_BC_ICMS_D = BOUtil.ConverteToDouble(linha.Substring(1152, 14), 2);
                toControle.VAL_ICMS_D = BOUtil.ConverteToDouble(linha.Substring(1166, 14), 2);
                toControle.VAL_ISENTAS_NT_D = BOUtil.ConverteToDouble(linha.Substring(1180, 14), 2);
                toControle.VAL_OUTROS_D = BOUtil.ConverteToDouble(linha.Substring(1194, 14), 2);                            
                // The control and authentication keys are trimmed, while the mestre, item and
                // destinatário keys above keep their full 32 columns for the hash comparison.
                toControle.COD_CHAVE_CONTROLE = linha.Substring(1208, 32).Trim();
                toControle.COD_AUTENTICACAO = linha.Substring(1304, 32).Trim();

                toControle.DES_ERRO_CONTROLE = "";
                toControle.DES_ERRO_ITEM = "";
                toControle.DES_ERRO_MESTRE = "";

                return true;
            }
            catch (Exception ex)
            {
                // As in layout 100, the message includes the prefixed line.
                msgErro = String.Format("BOCargaControle.ProcessaLinha({0}) {1}. Linha 1 = {2}", nomeArquivo,
                                        ex.Message,
                                        linha);
                return false;
            }
        }

        #region Métodos para o Layout 101 da cotepe09

        /// <summary>
        /// Reads the first line of a cotepe09 file and returns the result of
        /// ProcessarLinhaCotepe09. Only a null line is rejected here, so an empty first line
        /// reaches the parser and fails its length check.
        /// </summary>
        public bool ProcessarArquivoCotepe09(FileInfo arquivoControle, ref TOCotepe09Controle toControle, out string msgErro)
        {
            // ProcessarLinhaCotepe09 replaces toControle with a new instance once the length check
            // passes, so this object is only what the caller keeps if parsing stops earlier.
            if (toControle == null)
                toControle = new TOCotepe09Controle();

            string linha = "";
            bool success = true;
            msgErro = "";

            try
            {
                // Processar o arquivo
                using (TextReader trControle = new StreamReader(arquivoControle.FullName, BOUtil.EncodingIso88591()))
                {
                    linha = trControle.ReadLine();

                    if (linha == null)
                    {
                        msgErro = "Não foi possível ler o arquivo " + arquivoControle.Name;
                        return false;
                    }

                    if (!ProcessarLinhaCotepe09(linha, arquivoControle.Name, ref toControle, out msgErro))
                    {
                        success = false;
                        // Keeps msgErro non-null for the caller.
                        msgErro = msgErro ?? "";
                    }
                }

                return success;
            }
            catch (Exception ex)
            {
                // Same message shape as ProcessarArquivo: file name, message, inner exception,
                // then the line read.
                msgErro = String.Format("BOCargaControle.ProcessaArquivo({0}): {1}/{2}. Linha 1 - {3}",
                                        arquivoControle.Name, ex.Message, ex.InnerException, linha);
                return false;
            }
        }

        /// <summary>
        /// Validates one pipe-delimited line. The part before the first '|' must be 316 columns;
        /// fields are then cut at fixed 1-based positions. The emitter's CNPJ, IE, reference,
        /// model, series and situation are checked in that order, and the method stops at the first
        /// failure.
        /// </summary>
        private bool ProcessarLinhaCotepe09(string linha, string nomeArquivo, ref TOCotepe09Controle toControle, out string msgErro)
        {
            msgErro = "";

            try
            {
                string[] split = linha.Split('|');
                string linhaSemCRC = linha;
                // The CRC part after the first '|' is dropped before the length check. The error
                // message reports the length of the full line, not the trimmed one.
                if (split.Length > 1)
                    linhaSemCRC = split[0];

                if (linhaSemCRC.Length != 316)
                {
                    msgErro = "Tamanho da linha do arquivo invalido! Esperado=316. Encontrado=" + linha.Length + Environment.NewLine;
                    return false;
                }

                // The prefix is added to the full line, with the part after '|' included. Every
                // offset below ends at or before column 316, so only the data portion is read.
                linha = " " + linha;

                // toControle is replaced by a new object, dropping anything the caller had set on
                // it. It is assigned before validation, so the caller gets the parsed header even
                // when a check below fails.
                toControle = new TOCotepe09Controle
                {
                    NUM_CNPJ_CONCESSIONARIA = String.Format("{0:00000000000000}", BOUtil.ConverteToInt64(BOUtil.GetSomenteDigitos(linha.Substring(1, 14)))),
                    NUM_IE_CONCESSIONARIA = String.Format("{0:0000000000000}", BOUtil.ConverteToInt64(BOUtil.GetSomenteDigitos(linha.Substring(15, 14)))),
                    DES_RAZAO_SOCIAL = linha.Substring(29, 35).Trim(),
                    REF_ANO_MES = linha.Substring(227, 6).Trim(),
                    COD_SIT_ARQ_COTEPE09 = linha.Substring(316, 1),
                    DTA_IMPORTACAO = DateTime.Now,
                    NOM_ARQ_COTEPE09 = nomeArquivo
                };

                // The emitter fields are gathered into a TOCotepe09Item so the checks below run on
                // padded and trimmed values.
                var emitente = new TOCotepe09Item
                {
                    NUM_CNPJ_EMITENTE = String.Format("{0:00000000000000}", BOUtil.ConverteToInt64(BOUtil.GetSomenteDigitos(linha.Substring(164, 14)))),
                    NUM_IE_EMITENTE = String.Format("{0:0000000000000}", BOUtil.ConverteToInt64(BOUtil.GetSomenteDigitos(linha.Substring(178, 14)))),
                    NOM_RAZAO_SOCIAL_EMITENTE = linha.Substring(192, 35).Trim(),
                    DES_MODELO_FISCAL = linha.Substring(233, 2).Trim(),
                    NUM_SERIE_FISCAL = linha.Substring(235, 3).Trim(),
                    NUM_PRIM_NF = BOUtil.ConverteToInt32(linha.Substring(238, 9)),
                    NUM_ULT_NF = BOUtil.ConverteToInt32(linha.Substring(247, 9)),
                    VAL_TOTAL = BOUtil.ConverteToDouble(linha.Substring(256, 12), 2),
                    VAL_BC_ICMS = BOUtil.ConverteToDouble(linha.Substring(268, 12), 2),
                    VAL_ICMS = BOUtil.ConverteToDouble(linha.Substring(280, 12), 2),
                    VAL_ISENTAS_NT = BOUtil.ConverteToDouble(linha.Substring(292, 12), 2),
                    VAL_OUTROS = BOUtil.ConverteToDouble(linha.Substring(304, 12), 2),
                };

                // Validation messages are appended with +=, end in a newline and embed the whole
                // line with its leading space.
                if (!BOUtil.ValidarCNPJ(emitente.NUM_CNPJ_EMITENTE))
                {
                    msgErro += String.Format("- CNPJ da emitente ({0}) inválido na linha {1}.{2}", emitente.NUM_CNPJ_EMITENTE, linha, Environment.NewLine);
                    return false;
                }

                // The padded 13-digit IE must pass ValidarInscricaoEstadualDF.
                if (!BOUtil.ValidarInscricaoEstadualDF(emitente.NUM_IE_EMITENTE))
                {
                    msgErro += String.Format("- CF/DF da emitente ({0}) inválido na linha {1}.{2}", emitente.NUM_IE_EMITENTE, linha, Environment.NewLine);
                    return false;
                }

                // The reference in columns 227–232 is trimmed and must equal the six characters
                // that Substring2(nomeArquivo, 14, 6) returns; the file-name side is not trimmed.
                if (linha.Substring(227, 6).Trim() != BOUtil.Substring2(nomeArquivo, 14, 6))
                {
                    msgErro += String.Format("- Referência {0} é diferente da esperada na linha {1}.{2}", linha.Substring(227, 6), linha, Environment.NewLine);
                    return false;
                }

                // Model and series were trimmed above, so a field of only spaces counts as
                // missing.
                if (emitente.DES_MODELO_FISCAL.Equals(""))
                {
                    msgErro += String.Format("- Modelo do Documento Fiscal não informado na linha {0}.{1}", linha, Environment.NewLine);
                    return false;
                }

                if (emitente.NUM_SERIE_FISCAL.Equals(""))
                {
                    msgErro += String.Format("- Série/Subsérie do Documento Fiscal não informado na linha {0}.{1}", linha, Environment.NewLine);
                    return false;
                }

                // The situation column, the last one of the data portion, must match the character
                // that Substring2(nomeArquivo, 21, 1) returns.
                if (linha.Substring(316, 1) != BOUtil.Substring2(nomeArquivo, 21, 1))
                {
                    msgErro += String.Format("- Situação [{0}] é inválida na linha {1}.{2}", linha.Substring(316, 1), linha, Environment.NewLine);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // An exception replaces msgErro instead of appending to it.
                msgErro = String.Format("BOCargaControle.ProcessaLinha({0}) {1}. Linha 1 = {2}", nomeArquivo, ex.Message, linha);
                return false;
            }
        }

        #endregion
    }
}
