/*
 * Moves movement files (control, mestre, item, destinatario) from a working directory to a remote
 * ITransferService and checks them before and after sending. Files can be split into _PART.nnn-ttt
 * pieces, compressed and encrypted per .zip. Uploads send the open file stream with a hex hash,
 * retrying 10 seconds apart; the Convenio115 and Cotepe09 senders then query
 * ConsultaCondicaoArquivo to confirm receipt. Checks cover the control file's CNPJ, CONTROLE
 * totals against MESTRE and ITEM sums, and NORMAL/SUBSTITUTO sequencing from fixed name positions
 * and the service's condition codes. The class keeps no fields; its constructor sets the calling
 * thread to pt-BR, shaping later number and date formatting.
 */
using Ionic.Zip;
using SYMELIX.FENVODEX.TransmissorTelecom.FileTransfer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    /// <summary>
    /// 
    /// LIMITES: 
    /// máximo 5000 notas por arquivo
    /// máximo 5MB neste mesmo diretório
    /// 
    ///
    /// 1. Valida dados CABEÇALHO 
    /// - CHECAR SE CNPJ É CPF, PESSOA FISICA ELIMINA O PRIMEIRO 0
    /// 2. Cria arquivo BACKUP
    /// 3. Cria arquivo MESTRE --> checar se cabeçalho veio
    /// 4. Cria arquivo ITEM --> checar se cabeçalho veio
    /// 5. Cria arquivo DESTINATARIO --> checar se cabeçalho veio
    /// 5.5. Cria arquivo SERVIÇOS
    /// 6. Compacta arquivo BACKUP
    /// 7. Remove todos os arquivos exceto o BACKUP
    /// 8. Copia arquivos para diretorio destino (se teve erro na copia apaga todos os arquivos e mostra erro)
    /// 9. Envia arquivo
    /// 
    /// Remove o registro do CABEÇALHO Após todas as leituras dos outros arquivos , validar os totais do cabeçalho
    /// </summary>
    public class BOTransferenciaArquivo
    {
        /// <summary>
        /// Sent as DownloadRequest.Operacao by VerificaAtualizacao so the service treats the call
        /// as an update check; the current version travels in Argumento.
        /// </summary>
        public const string OP_ATUALIZACAO = "UPDATE";

        /// <summary>
        /// Constructor
        /// </summary>
        public BOTransferenciaArquivo()
        {
            // Changes the culture of the calling thread, not just of this object, so every later
            // ToString and string.Format on that thread uses pt-BR. The pattern "###,###,##0.00"
            // renders 1234.5 as "1.234,50", and "000,000,000" renders 12345 as "000.012.345". The
            // recibo fields and error messages built below depend on this.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("pt-BR");
        }

        /// <summary>
        /// Splits a text file in dirArquivosCriptografados into parts of a little over 5,000,000
        /// characters, in two passes. The first pass counts parts so every part name can carry the
        /// total; the second writes them. A part closes on the first line whose appended text
        /// pushes the running length past 5,000,000, so parts end on line boundaries and no line is
        /// cut. A file with one part is only renamed; with more, the parts are written beside it.
        /// Read or write failures return false with msgErro set.
        /// </summary>
        public bool ParticionarArquivo(FileInfo arquivo, string dirArquivosCriptografados, out string msgErro)
        {
            msgErro = "";

            string conteudo = "";
            int i = 0;

            try
            {
                string qtdPartStr = "";

                #region Obtém a quantidade total de PARTS

                using (StreamReader leitor = new StreamReader(dirArquivosCriptografados + @"\" + arquivo.Name, BOUtil.EncodingIso88591()))
                {
                    string linha;
                    while ((linha = leitor.ReadLine()) != null)
                    {
                        // Each line is rebuilt with Environment.NewLine, so the character count
                        // includes line breaks, and the parts come out with the platform newline
                        // whatever separator the source used.
                        conteudo += linha + Environment.NewLine;

                        // Example: lines bringing the total to 4,999,990 and then 5,000,010
                        // characters close the first part at the second of them; i becomes 1 and
                        // the buffer restarts empty.
                        if (conteudo.Length > 5000000)
                        {
                            i += 1;
                            conteudo = string.Empty;
                        }
                    }

                    // Leftover text forms the last part. If the final line closed a part exactly,
                    // the buffer is empty and no extra part is counted, keeping this count equal
                    // to what the second pass writes. An empty file leaves i at 0.
                    if (conteudo.Length >= 1)
                        i += 1;

                    // Three-digit total, such as "003", used after the dash in every part name.
                    qtdPartStr = string.Format("{0:000}", i);

                    // Both counters are reset so the second pass starts numbering from scratch
                    // with the same splitting rule.
                    i = 0;
                    conteudo = string.Empty;
                }

                #endregion

                // With a single part the content is not rewritten: the file is renamed to
                // NAME_PART.001-001 and no longer exists under its old name. An empty file yields
                // "000" and goes to the else branch, which writes nothing and returns true.
                if (qtdPartStr.Equals("001"))
                {
                    File.Move(dirArquivosCriptografados + @"\" + arquivo.Name, dirArquivosCriptografados + @"\" + arquivo.Name + "_PART.001-001");
                    return true;
                }
                else
                {
                    // Repeats the first pass's splitting rule exactly, so numbering 001..total
                    // lines up with qtdPartStr; a file of about 12 million characters gives
                    // NAME_PART.001-003, NAME_PART.002-003 and NAME_PART.003-003. The source file
                    // is left in place.
                    using (StreamReader leitor = new StreamReader(dirArquivosCriptografados + @"\" + arquivo.Name, BOUtil.EncodingIso88591()))
                    {
                        string linha;
                        while ((linha = leitor.ReadLine()) != null)
                        {
                            conteudo += linha + Environment.NewLine;

                            if (conteudo.Length > 5000000)
                            {
                                // ++i numbers parts from 001. EscreveArquivo appends, so a part
                                // file already present under that name grows instead of being
                                // replaced. A write failure stops the split at once, leaving
                                // earlier parts on disk.
                                EscreveArquivo(dirArquivosCriptografados + @"\" + arquivo.Name + string.Format("_PART.{0:000}-" + qtdPartStr, ++i), conteudo, out msgErro);
                                if (!msgErro.Equals(""))
                                    return false;

                                conteudo = "";
                            }
                        }

                        // Writes the remaining tail; its error, if any, reaches the caller through
                        // msgErro and the return below.
                        if (conteudo.Length >= 1)
                            EscreveArquivo(dirArquivosCriptografados + @"\" + arquivo.Name + string.Format("_PART.{0:000}-" + qtdPartStr, ++i), conteudo, out msgErro);
                    }

                    return msgErro.Equals("");
                }
            }
            catch (Exception ex)
            {
                msgErro = "Erro ao particionar arquivo [" + arquivo.Name + "]: " + ex.Message + Environment.NewLine;
                return false;
            }
        }

        /// <summary>
        /// Binary counterpart of ParticionarArquivo: cuts novoNomeArquivo in
        /// dirArquivosCriptografados into blocks of exactly BYTESPARTICAO bytes plus a shorter
        /// final block, named with the same _PART.nnn-ttt suffix. arquivo is read only for its Name
        /// in the error message. The source file stays where it is.
        /// </summary>
        public bool ParticionarArquivoOtimizado(FileInfo arquivo, string novoNomeArquivo, string dirArquivosCriptografados, out string msgErro)
        {
            // 5,120,000 bytes per part; every part except a short last one has exactly this size.
            const int BYTESPARTICAO = 5120000;
            FileStream fs = null;

            try
            {
                fs = new FileStream(dirArquivosCriptografados + @"\" + novoNomeArquivo, FileMode.Open, FileAccess.Read);

                // Example: 12,000,000 bytes gives 2 full blocks (10,240,000 bytes) and a remainder
                // of 1,760,000, so arrSize becomes 3 and parts 001-003 to 003-003 are written.
                // Exactly 10,240,000 bytes gives 2 full parts and no short one; an empty file
                // gives 0 parts and still returns true. A length beyond int range makes int.Parse
                // throw, which the catch reports.
                int arrSize = int.Parse((fs.Length).ToString()) / BYTESPARTICAO;
                int tamanhoUltimoArray = int.Parse((fs.Length).ToString()) % BYTESPARTICAO;

                if (tamanhoUltimoArray > 0)
                    arrSize++;

                byte[] arrBuffer = null;

                for (int i = 0; i < arrSize; i++)
                {
                    // Only the last block is sized to the remainder, and only when there is one;
                    // every other block uses the full BYTESPARTICAO.
                    if ((tamanhoUltimoArray > 0) && (i == (arrSize - 1)))
                    {
                        arrBuffer = new byte[tamanhoUltimoArray];
                        fs.Read(arrBuffer, 0, tamanhoUltimoArray);
                    }
                    else
                    {
                        arrBuffer = new byte[BYTESPARTICAO];
                        fs.Read(arrBuffer, 0, BYTESPARTICAO);
                    }

                    // Part number is 1-based and formatted to three digits, matching the text
                    // splitter's naming; a thousandth part would print as four digits.
                    string i3digits = string.Format("{0:000}", i + 1);

                    // FileMode.Create replaces a part left by an earlier run, unlike the append
                    // used by ParticionarArquivo.
                    FileStream fParticionado = new FileStream(dirArquivosCriptografados + @"\" + novoNomeArquivo + "_PART." + i3digits + "-" + string.Format("{0:000}", arrSize), FileMode.Create, FileAccess.Write);
                    using (fParticionado)
                    {
                        foreach (var b in arrBuffer)
                            fParticionado.WriteByte(b);
                    }
                }

                msgErro = "";
                return true;
            }
            catch (Exception ex)
            {
                msgErro = "Erro ao particionar arquivo [" + arquivo.Name + "]: " + ex.Message + Environment.NewLine;
                return false;
            }
            finally
            {
                // Closes the source stream on success and on failure; fs stays null if opening it
                // threw.
                fs?.Dispose();
            }
        }

        /// <summary>
        /// Compresses one file in dirArquivosCriptografados through BOUtil.CompactarArquivo. A
        /// missing file returns false with msgErro left empty, so false with an empty message means
        /// the file was not found; only an exception fills msgErro.
        /// </summary>
        public bool CompactarArquivo(string arquivo, string dirArquivosCriptografados, out string msgErro)
        {
            msgErro = "";

            try
            {
                var arqISO = Path.Combine(dirArquivosCriptografados, arquivo);

                if (!File.Exists(arqISO))
                    return false;

                BOUtil.CompactarArquivo(arqISO, true);

                return true;
            }
            catch (Exception ex)
            {
                msgErro = "Erro ao compactar arquivo [" + arquivo + "]: " + ex.Message + Environment.NewLine;
                return false;
            }
        }

        /// <summary>
        /// Encrypts every file in dirArquivosCriptografados whose name starts with arquivo and ends
        /// in .zip, using a BORsa instance built from BOUtil.SUBSTRING(cnpj, 0, 8). Each .zip is
        /// deleted right after EncryptFile returns; if encryption throws, that .zip and any not yet
        /// reached remain and false is returned. No matching file still returns true.
        /// </summary>
        public bool CriptografarArquivo(string arquivo, string cnpj, string dirArquivosCriptografados, out string msgErro)
        {
            msgErro = "";

            try
            {
                BORsa objRsa = new BORsa(BOUtil.SUBSTRING(cnpj, 0, 8));

                DirectoryInfo di = new DirectoryInfo(dirArquivosCriptografados);

                foreach (FileInfo fi in di.GetFiles(arquivo + "*.zip"))
                {
                    // Encrypt the file.
                    objRsa.EncryptFile(fi.FullName);

                    File.Delete(fi.FullName);

                }

                return true;
            }
            catch (Exception ex)
            {
                msgErro = "Erro ao criptografar arquivo [" + arquivo + "]: " + ex.Message + Environment.NewLine;
                return false;
            }
        }


        /// <summary>
        /// Runs the Convenio115 transfer with no progress reporting.
        /// </summary>
        public bool TransferirArquivoConvenio115(string dirArquivosCriptografados, string email, string versapp, out List<string> lstErros, ref int movserro)
        {
            return TransferirArquivoConvenio115(dirArquivosCriptografados,
                                                email,
                                                versapp,
                                                null,
                                                out lstErros,
                                                ref movserro);
        }

        public bool TransferirArquivoConvenio115(string dirArquivosCriptografados, string email, string versapp, IProgresso progresso, out List<string> lstErros, ref int movserro)
        {
            int tentativa = 0;
            lstErros = new List<string>();
            // One client instance serves every upload in this call.
            ITransferService client = new TransferServiceClient();

            RemoteFileInfo request;
            ResponseUploadFile response;

            string hashArquivoHexa = "";

            // Order matters: the control file goes last, after the mestre, item and destinatario
            // files it describes.
            string[] pos = { "M.0", "I.0", "D.0", "C.0" };

            DirectoryInfo dirInfo = new DirectoryInfo(dirArquivosCriptografados);
            // An empty directory returns false with lstErros empty, which tells "nothing to send"
            // apart from a failed send.
            FileInfo[] arquivos = dirInfo.GetFiles("*.zip");

            if (arquivos.Length == 0)
                return false;

            bool erroenvio = false;
            string nomarq = "";

            foreach (FileInfo fi in arquivos)
            {
                erroenvio = false;

                if (fi.Exists && fi.Name.ToUpper().Contains("C.0"))
                {

                    // Informa usuario sobre CONTROLE
                    if (progresso != null)
                        progresso.Performa("Transferindo movimento com controle identificado como " + (fi.Name.Length == 51 ? fi.Name.Substring(14).ToUpper().Replace(".ZIP", "") : fi.Name.ToUpper().Replace(".ZIP", "")));

                    // Transfere arquivos, terminando pelo controle
                    foreach (var extensao in pos)
                    {
                        // Replacing "C.0" in the full path gives the sibling file; the last entry
                        // maps "C.0" to itself and sends the control file.
                        nomarq = fi.FullName.Replace("C.0", extensao);
                        var fiarq = new FileInfo(nomarq);
                        // A missing sibling ends the sequence without setting erroenvio, so the
                        // files after it, the control file included, are not sent, yet the status
                        // query below still runs for this movement.
                        if (!fiarq.Exists)
                            break;

                        // The hex form of BOUtil.GerarHashArquivo goes with the upload so the
                        // receiver can compare it with the bytes it got.
                        hashArquivoHexa = BOUtil.ConverteParaHexa(BOUtil.GerarHashArquivo(fiarq.FullName));

                        request = new RemoteFileInfo();
                        request.FileName = fiarq.Name;
                        request.Length = fiarq.Length;
                        request.HashCode = hashArquivoHexa;
                        request.Email = email;
                        request.Versao = versapp;

                        tentativa = 0;

                        // Up to 11 attempts (tentativa 0 through 10), 10 seconds apart. A
                        // rejection carrying a message sets tentativa to 99 before throwing, so
                        // the catch pushes it past 10 and records the message at once with no
                        // retry. A non-zero codigo with an empty message is treated as accepted.
                        while (tentativa <= 10)
                        {
                            try
                            {
                                using (var fileStream = new FileStream(fiarq.FullName, FileMode.Open, FileAccess.Read))
                                {
                                    // The request holds the open stream only while UploadFile
                                    // runs; the using block closes it before the next attempt
                                    // reopens the file.
                                    request.FileByteStream = fileStream;
                                    response = client.UploadFile(request);

                                    if (response.codigo != 0)
                                    {
                                        if (response.mensagem.Length > 0)
                                        {
                                            tentativa = 99;
                                            throw new Exception(response.mensagem);
                                        }
                                    }
                                }

                                break;
                            }
                            catch (Exception ex)
                            {
                                // After the eleventh failure the last exception message is kept
                                // and this movement is abandoned; the outer loop then goes on to
                                // the next control file.
                                if ((tentativa = tentativa + 1) > 10)
                                {
                                    lstErros.Add(ex.Message);
                                    erroenvio = true;
                                    break;
                                }
                                Thread.Sleep(10000);
                            }

                            // Reached only after a failed attempt and its 10-second wait, keeping
                            // the Windows Forms message loop serviced during retries; a successful
                            // upload breaks out before it.
                            System.Windows.Forms.Application.DoEvents();
                        }

                        // One failed file skips the remaining files of this movement, leaving the
                        // control file unsent.
                        if (erroenvio)
                            break;
                    }

                    if (!erroenvio)
                    {
                        //consulta o resultado
                        nomarq = fi.Name.ToUpper();
                        // Normalizes the name for the status query: uppercase, without .ZIP, and
                        // with 14 leading characters dropped when still longer than 29. Example: a
                        // 51-character name becomes 47 after removing .ZIP and 33 after the cut; a
                        // 33-character name becomes 29 and is kept.
                        nomarq = nomarq.EndsWith(".ZIP") ? nomarq.Replace(".ZIP", "") : nomarq;
                        nomarq = nomarq.Length > 29 ? nomarq.Substring(14) : nomarq;

                        string msgErro = "";
                        // A 29-character name loses another 14 characters for the version check,
                        // leaving the 15-character form that RetornaVersaoArquivo accepts for
                        // version 100000; a 33-character name goes in whole for version 200000.
                        // Any other length yields -1 and an error, which ends the whole call with
                        // false.
                        int versao = RetornaVersaoArquivo(nomarq.Length == 29 ? nomarq.Substring(14) : nomarq, ref msgErro);
                        if (!string.IsNullOrEmpty(msgErro))
                        {
                            lstErros.Add(msgErro);
                            return false;
                        }

                        // Checked as type "C". On success movserro counts the movement; on failure
                        // the call stops, leaving later movements unsent.
                        if (!VerificaTransmissaoComSucessoC115(nomarq, versao, "C", ref msgErro))
                        {
                            msgErro = !string.IsNullOrEmpty(msgErro) ? msgErro : "A transmissão não pôde ser validada (" + nomarq + "). Reenvio novamente.";
                            lstErros.Add(msgErro);
                            return false;
                        }
                        else
                            movserro++;
                    }
                }
            }

            // True only when no movement left an upload error; a directory with .zip files but no
            // control file also returns true.
            return (lstErros.Count == 0);
        }

        /// <summary>
        /// Confirms a Convenio115 control file: succeeds when the service answers codigo 0 and
        /// lists an entry whose name, uppercased and without .ZIP, equals nomecontr and whose
        /// CondicaoProcessamento is neither "R" nor "C". nomecontr must already be uppercase and
        /// without extension, since it is compared as given.
        /// </summary>
        private bool VerificaTransmissaoComSucessoC115(string nomecontr, int versao, string tipo, ref string msgErro)
        {
            var lstarqs = ConsultaCondicaoArquivo(nomecontr, tipo, versao, ref msgErro);

            var ret = (lstarqs.codigo == 0);
            if (ret)
            {
                msgErro = "";

                // Only the first entry with that name is looked at.
                var arqt = lstarqs.Arquivos.ToList().Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").Equals(nomecontr)).FirstOrDefault();
                ret = (arqt != null && !arqt.CondicaoProcessamento.Equals("R") && !arqt.CondicaoProcessamento.Equals("C"));
                // A failed entry whose Status starts with "E" supplies its DescricaoStatus;
                // otherwise a generic not-received message naming the file is used, and any "E1 -
                // " text is then removed from whichever message remains.
                msgErro = !ret && (arqt != null && arqt.Status.StartsWith("E")) ? arqt.DescricaoStatus : msgErro;
                msgErro = !string.IsNullOrEmpty(msgErro) ? msgErro : !ret ? string.Format("Arquivo não foi recebido corretamente pela SEF ({0}).", nomecontr) : "";
                msgErro = !string.IsNullOrEmpty(msgErro) ? msgErro.Replace("E1 - ", "") : msgErro;
                return ret;
            }
            else
            {
                // With a non-zero codigo, a communication message already set by
                // ConsultaCondicaoArquivo takes precedence over the service's mensagem.
                msgErro = !string.IsNullOrEmpty(msgErro) ? msgErro : !ret ? lstarqs.mensagem : msgErro;
                return ret;
            }
        }


        /// <summary>
        /// Uploads every .zip in dirArquivosCriptografados as an independent Cotepe09 control file
        /// and confirms each with the service before the next. A rejection, exhausted retries or
        /// failed confirmation returns false immediately with msgErro set, leaving later files
        /// unsent. When all pass, msgErro holds a success sentence naming the last file, so callers
        /// must rely on the return value rather than an empty message.
        /// </summary>
        public bool TransferirArquivoCotepe09(string dirArquivosCriptografados, string email, string versapp, IProgresso progresso, out string msgErro, ref int movserro)
        {
            msgErro = "";
            int tentativa = 0;
            ITransferService client = new TransferServiceClient();
            RemoteFileInfo request;
            ResponseUploadFile response;
            string hashArquivoHexa = "";

            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(dirArquivosCriptografados);
                FileInfo[] arquivos = dirInfo.GetFiles("*.zip");

                // Verifica se existem arquivos para transmissão
                if (arquivos.Length == 0)
                {
                    msgErro = "";
                    // No files returns false with an empty message, which tells "nothing to send"
                    // apart from a failure.
                    return false;
                }

                // Transmite arquivos
                string nomarq = "";

                // Informa usuario sobre CONTROLE
                if (progresso != null)
                    progresso.IniciaEstilo();

                foreach (FileInfo fi in arquivos)
                {
                    if (fi.Exists)
                    {
                        // Informa usuario sobre CONTROLE
                        if (progresso != null)
                            progresso.Performa("Transferindo arquivo de controle identificado como " + fi.Name.ToUpper().Replace(".ZIP", ""));

                        hashArquivoHexa = BOUtil.ConverteParaHexa(BOUtil.GerarHashArquivo(fi.FullName));

                        request = new RemoteFileInfo();
                        request.FileName = fi.Name;
                        request.Length = fi.Length;
                        request.HashCode = hashArquivoHexa;
                        request.Email = email;
                        request.Versao = versapp;

                        tentativa = 0;

                        // Up to 11 attempts. Unlike the Convenio115 loop, a rejection with a
                        // message returns at once from inside the using block, and the 10-second
                        // wait comes before the counter check, so the final failure also waits
                        // before returning.
                        while (tentativa <= 10)
                        {
                            try
                            {
                                using (var fileStream = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read))
                                {
                                    request.FileByteStream = fileStream;
                                    response = client.UploadFile(request);
                                    if (response.codigo != 0)
                                    {
                                        // The assignment copies the service's message into msgErro
                                        // even when empty; an empty message lets the upload count
                                        // as accepted.
                                        if ((msgErro = response.mensagem).Length > 0)
                                        {
                                            return false;
                                        }
                                    }
                                }
                                break;
                            }
                            catch (Exception ex)
                            {
                                Thread.Sleep(10000);
                                if ((tentativa = tentativa + 1) > 10)
                                {
                                    msgErro = ex.Message;
                                    return false;
                                }
                            }

                            Application.DoEvents();
                        }

                        //consulta o resultado
                        nomarq = fi.Name.ToUpper();
                        nomarq = nomarq.EndsWith(".ZIP") ? nomarq.Replace(".ZIP", "") : nomarq;

                        // Any error text from RetornaVersaoArquivo is overwritten, because
                        // ConsultaCondicaoArquivo clears msgErro on entry; the version value is
                        // passed on as returned.
                        int versao = RetornaVersaoArquivo(nomarq, ref msgErro);
                        if (!VerificaTransmissaoComSucessoC09(nomarq, versao, "C", ref msgErro))
                        {
                            msgErro = !string.IsNullOrEmpty(msgErro) ? msgErro : "A transmissão não pôde ser validada (" + nomarq + "). Reenvio novamente.";
                            return false;
                        }
                        else
                            movserro++;

                        // Drops 14 leading characters from long names for the message only; the
                        // status query above used the full name.
                        nomarq = nomarq.Length > 29 ? nomarq.Substring(14) : nomarq;
                        msgErro = "Arquivo de Controle " + nomarq + " foi transmitido com sucesso.";
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from file access, hashing or the service reach the caller after the
                // finally block restores the progress display.
                throw ex;
            }
            finally
            {
                // Informa usuario sobre CONTROLE
                if (progresso != null)
                    progresso.FinalizaEstilo();
            }

            return true;
        }

        /// <summary>
        /// Confirms a Cotepe09 control file: takes the first listed entry with the same name
        /// (uppercased, without .ZIP) and CondicaoProcessamento "P" or "R", and succeeds when its
        /// Status is P1, P7 or P9. Message choice follows the Convenio115 variant.
        /// </summary>
        private bool VerificaTransmissaoComSucessoC09(string nomecontr, int versao, string tipo, ref string msgErro)
        {
            var lstarqs = ConsultaCondicaoArquivo(nomecontr, tipo, versao, ref msgErro);


            var ret = (lstarqs.codigo == 0);
            if (ret)
            {
                msgErro = "";

                var arqt = lstarqs.Arquivos.ToList().Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").Equals(nomecontr) && (t.CondicaoProcessamento.Equals("P") || t.CondicaoProcessamento.Equals("R"))).FirstOrDefault();

                // P1 - "Comunicado a situação do Arquivo de Controle, caso tenha as igualdades das quantidades entre os arquivos os mesmos serão enviados para processamento que consta como P9, 
                //      fase em que o transmissor irá acompanhar os mesmos, podendo ter envio de A9 com o término da crítica sem erros ou um A8 com os erros das 
                //      inconsistências do arquivo informado."
                //
                // P7 - Arquivo recebido no dia da vigência com prazo de 24hs para o envio do arquivo da “diferença apurada” ao receber esse status deverá ser 
                //      enviado novamente complementar contendo dados do dia já transmitidos, que são de sua responsabilidade.
                // 
                // P9 - Arquivo em validação em nosso ambiente, fase em que o transmissor irá acompanhar os mesmos, podendo ter envio de A9 com o término da crítica sem erros ou um A8.

                ret = (arqt != null && (arqt.Status.Equals("P1") || arqt.Status.Equals("P7") || arqt.Status.Equals("P9")));
                msgErro = !ret && (arqt != null && arqt.Status.StartsWith("E")) ? arqt.DescricaoStatus : "";
                msgErro = !string.IsNullOrEmpty(msgErro) ? msgErro : !ret ? string.Format("Arquivo não foi recebido corretamente pela SEF ({0}).", nomecontr) : "";
                msgErro = !string.IsNullOrEmpty(msgErro) ? msgErro.Replace("E1 - ", "") : msgErro;
                return ret;
            }
            else
            {
                msgErro = !string.IsNullOrEmpty(msgErro) ? msgErro : !ret ? lstarqs.mensagem : msgErro;
                return ret;
            }
        }

        /// <summary>
        /// Transfere informado via WCF com a SYMELIX
        /// </summary>
        /// <param name="cnpj"></param>
        /// <param name="dirArquivosCriptografados">Diretório onde estão os arquivos criptografados e prontos para transferência.</param>
        /// <param name="hashArquivo"></param>
        /// <param name="email"></param>
        /// <param name="msgErro">Devolve mensagem se erro na transferência do arquivo.</param>
        /// <returns></returns> 
        public bool TransferirArquivo(string cnpj, string dirArquivosCriptografados, string hashArquivo, string email, out string msgErro)
        {
            string nomeArquivo = "";
            msgErro = "";

            // Each .zip in the directory is sent on its own with the caller's hashArquivo, so
            // every file carries that same hash value. Whatever the outcome, the finally block
            // deletes the .zip and a file of the same name without ".zip", so a failed file is not
            // kept for another attempt.
            DirectoryInfo dirInfo = new DirectoryInfo(dirArquivosCriptografados);
            foreach (FileInfo fi in dirInfo.GetFiles("*.zip"))
            {
                nomeArquivo = fi.Name;

                try
                {
                    var tentativa = 0;
                    while (true)
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(fi.FullName) && File.Exists(fi.FullName))
                            {
                                // A fresh client is created for every attempt, retries included.
                                ITransferService client = new TransferServiceClient();
                                RemoteFileInfo request = new RemoteFileInfo();

                                request.FileName = fi.Name;
                                request.Length = fi.Length;
                                request.HashCode = hashArquivo;
                                request.Email = email;

                                // Placeholder replaced by UploadFile's result; it is never read if
                                // the upload throws.
                                ResponseUploadFile response = new ResponseUploadFile(9, "Erro ao iniciar a transmissão do arquivo");
                                //Abre o arquivo criptografado para transmissão.
                                using (var stream = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read))
                                {
                                    request.FileByteStream = stream;
                                    response = client.UploadFile(request);
                                }

                                // codigo 1 or 2 ends the whole method at once: true if the message
                                // is empty, false otherwise. Remaining .zip files are not sent,
                                // though this file's finally still deletes it. Other non-zero
                                // codes throw and are retried.
                                if (response.codigo == 1 || response.codigo == 2)
                                {
                                    msgErro = response.mensagem;
                                    return string.IsNullOrEmpty(msgErro);
                                }
                                else if (response.codigo != 0)
                                {
                                    throw new Exception(response.mensagem);
                                }
                            }

                            // Also reached when the file vanished before the attempt, which then
                            // sends nothing.
                            break;
                        }
                        catch (Exception ex)
                        {
                            Thread.Sleep(10000);

                            // Eleven attempts in all, each failure waiting 10 seconds first; the
                            // last exception goes to the outer catch.
                            if ((tentativa = tentativa + 1) > 10)
                                throw ex;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message persists while later files are processed and is only replaced by
                    // another failure, so one failed file makes the result false even if the rest
                    // succeed.
                    msgErro = "Erro ao transferir arquivo [" + nomeArquivo + "]: " + ex.Message + Environment.NewLine;
                }
                finally
                {
                    string arqTransferido = fi.FullName;
                    if (File.Exists(arqTransferido))
                        File.Delete(arqTransferido);

                    // Removes the companion file named without ".zip"; Replace is case-sensitive,
                    // so a name ending in ".ZIP" maps to itself, already deleted above.
                    arqTransferido = fi.FullName.Replace(".zip", "");
                    if (File.Exists(arqTransferido))
                        File.Delete(arqTransferido);
                }
            }

            return string.IsNullOrEmpty(msgErro);
        }

        public Dictionary<string, bool> VerificaArquivoJaEnviado(string arquivoControle, out string msgErro, TipoArquivo tipoArquivo)
        {
            try
            {
                TransferServiceClient client = new TransferServiceClient();
                ConsultaEnvioRequest reqenvio = new ConsultaEnvioRequest();
                reqenvio.controle = arquivoControle.ToUpper();
                ConsultaEnvioResponse resp = client.ConsultaEnvio(reqenvio);


                Dictionary<string, bool> retorno = new Dictionary<string, bool>();
                retorno.Add(
                    arquivoControle,
                    !resp.arquivo.controle.Equals("N")
                );

                if (tipoArquivo == TipoArquivo.Convenio115)
                {
                    retorno.Add(arquivoControle.Replace("C.0", "M.0"),
                        !resp.arquivo.mestre.Equals("N")
                    );
                    retorno.Add(
                        arquivoControle.Replace("C.0", "I.0"),
                        !resp.arquivo.item.Equals("N")
                    );
                    retorno.Add(
                        arquivoControle.Replace("C.0", "D.0"),
                        !resp.arquivo.destinatario.Equals("N")
                    );
                }

                msgErro = string.Empty;

                return retorno;
            }
            catch (Exception)
            {
                msgErro = "Não foi possível estabelecer uma comunicação com o servidor da SEF. ";
                throw new Exception(msgErro);
            }
        }

        /// <summary>
        /// Verfica se arquivo já foi enviado anteriormente.
        /// </summary>
        /// <param name="arquivo">Nome do arquivo a ser checado.</param>
        /// <param name="tipo">Tipo do arquivo a ser checado.</param>
        /// <param name="msgErro">Mensagem de erro caso exista.</param>
        /// <returns>True: Já foi enviado; False: Ainda não foi enviado.</returns> 
        public bool VerificaSeJaEnviado(string arquivo, TipoArquivo tipo, out string msgErro)
        {
            msgErro = "";
            return false;
        }

        /// <summary>
        /// Cria arquivo com certificado digital e já zipa no mesmo local.
        /// </summary>
        /// <param name="cert">Certificado digital.</param>
        /// <param name="arquivo">Nome do arquivo de origem COM o caminho do arquivo destino.</param>
        /// <param name="novoNomeArquivo">Novo nome do arquivo.</param>
        /// <param name="cnpj">CNPJ que gerou o arquivo.</param>
        /// <param name="msgErro">Mensagem de erro (vazia se ok).</param>
        /// <returns></returns>
        public bool CriarArquivoCertificadoDigital(X509Certificate2 cert, string arquivo, string novoNomeArquivo, string cnpj, string dirDestino, out string msgErro)
        {
            msgErro = "";

            try
            {
                BOCertificadoEmArquivo bo = new BOCertificadoEmArquivo();

                FileInfo arq = new FileInfo(arquivo);
                // SignFile returns the signed content in memory; it is written to dirDestino under
                // novoNomeArquivo, replacing any existing file, and RemoveAssinatura then runs on
                // that written copy. The source path is only handed to SignFile.
                byte[] dataSigned = bo.SignFile(cert, arq.FullName);

                string destinoarq = Path.Combine(dirDestino, novoNomeArquivo);
                using (FileStream sw = new FileStream(destinoarq, FileMode.Create, FileAccess.ReadWrite))
                    sw.Write(dataSigned, 0, dataSigned.Length);

                bo.RemoveAssinatura(destinoarq);

                return true;
            }
            catch (Exception ex)
            {
                msgErro = "ERRO: Problemas ao adicionar o certificado digital. " + ex.Message;
                return false;
            }
        }

        public bool RegistrarTransferencia(string arquivo, string cnpj, out string msgErro)
        {
            msgErro = "";

            try
            {
                // Appends to transfer.log in the process's current directory, which need not be
                // the application directory, with the ISO-8859-1 encoding from BOUtil.
                using (StreamWriter sw = new StreamWriter(Directory.GetCurrentDirectory() + @"\transfer.log", true, BOUtil.EncodingIso88591()))
                {
                    lock (sw)
                    {
                        // Each line holds the date and time as dd/MM/yyyy HH:mm:ss, a '|', cnpj
                        // and arquivo joined with no separator, a '|', and fixed text.
                        sw.WriteLine("{0:dd/MM/yyyy HH:mm:ss}|{1}{2}|arquivo transferido com sucesso.",
                                                                        System.DateTime.Now,
                                                                        cnpj,
                                                                        arquivo
                                    );
                        sw.Flush();
                    }
                }
            }
            catch (Exception ex)
            {
                msgErro = "Erro ao registrar transferência no arquivo [transfer.log]: " + ex.Message + System.Environment.NewLine;
            }

            // True when the line was written; msgErro carries the exception text otherwise.
            return string.IsNullOrEmpty(msgErro);
        }

        /// <summary>
        /// Faz consistências (de totais de registros, somatórios de registros e de criticas de inconsistências).
        /// </summary>
        /// <param name="toControle">Dados do arquivo de CONTROLE.</param>
        /// <param name="toConcessionaria">Dados da concessionária no arquivo CONTROLE.</param>
        /// <param name="toMestre">Infos do arquivo MESTRE.</param>
        /// <param name="toItem">Infos do arquivo ITEM.</param>
        /// <param name="totalDestinatario">Total de registros no arquivo de DESTINATARIO.</param>
        /// <param name="totalMestre">Total de registros no arquivo de MESTRE.</param>
        /// <param name="totalItem">Total de registros no arquivo de ITEM.</param>
        /// <param name="toReciboImportacao">Devolve um TO de 'Recibo de Importação'.</param>
        /// <param name="msgErro">Devolve se houve mensagem de erro ou alerta.</param>
        /// <returns>True: Passou em todas as verificações. False: Erro na comparação e NÃO pode gerar o recibo.</returns>
        public bool ValidarConsistenciasArquivos(TOControle toControle, // Dados do arq. de Controle.
                                                 TOConcessionaria toConcessionaria,
                                                 TOMestre toMestre,
                                                 TOItem toItem,
                                                 int totalDestinatario,
                                                 int totalMestre,
                                                 int totalItem,
                                                 ref TOReciboImportacao toReciboImportacao,
                                                 out string msgErro)
        {
            msgErro = "";

            #region Verificações quanto aos totais de registros

            // Record counts must match exactly, while every money total below may differ from
            // CONTROLE by up to 1 either way. All mismatches are collected into msgErro, not only
            // the first.
            if (toControle.QTD_REG_ARQ_MESTRE != totalMestre)
                msgErro += string.Format("Quantidade de registros do arquivo MESTRE ({0:###,###,##0}) não confere com CONTROLE ({1:###,###,##0})" + Environment.NewLine, totalMestre, toControle.QTD_REG_ARQ_MESTRE);

            // Example: CONTROLE 100.00 against MESTRE 100.90 differs by 0.90 and passes; against
            // 101.50 it differs by 1.50 and fails. A difference of exactly 1 passes.
            if (Math.Abs(toControle.VAL_TOTAL_MESTRE - toMestre.VAL_TOTAL) > 1)
                msgErro += string.Format("Somatório do Valor Total do arquivo MESTRE ({0:###,###,##0.00}) não confere com CONTROLE ({1:###,###,##0.00})" + Environment.NewLine, toMestre.VAL_TOTAL, toControle.VAL_TOTAL_MESTRE);

            if (Math.Abs(toControle.VAL_BC_ICMS_MESTRE - toMestre.VAL_BC_ICMS) > 1)
                msgErro += string.Format("Somatório do Valor da Base de Cálculo ICMS do arquivo MESTRE ({0:###,###,##0.00}) não confere com CONTROLE ({1:###,###,##0.00})" + Environment.NewLine, toMestre.VAL_BC_ICMS, toControle.VAL_BC_ICMS_MESTRE);

            if (Math.Abs(toControle.VAL_ICMS_MESTRE - toMestre.VAL_ICMS) > 1)
                msgErro += string.Format("Somatório do Valor do ICMS do arquivo MESTRE ({0:###,###,##0.00}) não confere com CONTROLE ({1:###,###,##0.00})" + Environment.NewLine, toMestre.VAL_ICMS, toControle.VAL_ICMS_MESTRE);

            if (Math.Abs(toControle.VAL_ISENTAS_NT_MESTRE - toMestre.VAL_ISENTAS_NT) > 1)
                msgErro += string.Format("Somatório de Operações Isentas e Não Tributadas do arquivo MESTRE ({0:###,###,##0.00}) não confere com CONTROLE ({1:###,###,##0.00})" + Environment.NewLine, toMestre.VAL_ISENTAS_NT, toControle.VAL_ISENTAS_NT_MESTRE);

            if (Math.Abs(toControle.VAL_OUTROS_MESTRE - toMestre.VAL_OUTROS) > 1)
                msgErro += string.Format("Somatório de Outros Valores do arquivo MESTRE ({0:###,###,##0.00}) não confere com CONTROLE ({1:###,###,##0.00})" + Environment.NewLine, toMestre.VAL_OUTROS, toControle.VAL_OUTROS_MESTRE);

            if (toControle.QTD_REG_ARQ_ITEM != totalItem)
                msgErro += string.Format("Quantidade de registros do arquivo ITEM ({0:###,###,##0}) não confere com CONTROLE ({1:###,###,##0})" + Environment.NewLine, totalItem, toControle.QTD_REG_ARQ_ITEM);

            if (Math.Abs(toControle.VAL_TOTAL_ITEM - toItem.VAL_TOTAL) > 1)
                msgErro += string.Format("Somatório do Valor Total do arquivo ITEM ({0:###,###,##0.00}) não confere com CONTROLE ({1:###,###,##0.00})" + Environment.NewLine, toItem.VAL_TOTAL, toControle.VAL_TOTAL_ITEM);

            if (Math.Abs(toControle.VAL_DESCONTO_ITEM - toItem.VAL_DESCONTO) > 1)
                msgErro += string.Format("Somatório de Descontos e Redutores do arquivo ITEM ({0:###,###,##0.00}) não confere com CONTROLE ({1:###,###,##0.00})" + Environment.NewLine, toItem.VAL_DESCONTO, toControle.VAL_DESCONTO_ITEM);

            if (Math.Abs(toControle.VAL_ACRESC_DESPESA_ITEM - toItem.VAL_ACRESCIMO_DESP) > 1)
                msgErro += string.Format("Somatório de Acréscimos e Despesas Acessórias do arquivo ITEM ({0:###,###,##0.00}) não confere com CONTROLE ({1:###,###,##0.00})" + Environment.NewLine, toItem.VAL_ACRESCIMO_DESP, toControle.VAL_ACRESC_DESPESA_ITEM);

            if (Math.Abs(toControle.VAL_BC_ICMS_ITEM - toItem.VAL_BC_ICMS) > 1)
                msgErro += string.Format("Somatório do Valor da Base de Cálculo ICMS do arquivo ITEM ({0:###,###,##0.00}) não confere com CONTROLE ({1:###,###,##0.00})" + Environment.NewLine, toItem.VAL_BC_ICMS, toControle.VAL_BC_ICMS_ITEM);

            if (Math.Abs(toControle.VAL_ICMS_ITEM - toItem.VAL_ICMS) > 1)
                msgErro += string.Format("Somatório do Valor do ICMS do arquivo ITEM ({0:###,###,##0.00}) não confere com CONTROLE ({1:###,###,##0.00})" + Environment.NewLine, toItem.VAL_ICMS, toControle.VAL_ICMS_ITEM);

            if (Math.Abs(toControle.VAL_ISENTAS_NT_ITEM - toItem.VAL_ISENTAS_NT) > 1)
                msgErro += string.Format("Somatório de Operações Isentas e Não Tributadas do arquivo ITEM ({0:###,###,##0.00}) não confere com CONTROLE ({1:###,###,##0.00})" + Environment.NewLine, toItem.VAL_ISENTAS_NT, toControle.VAL_ISENTAS_NT_ITEM);

            if (Math.Abs(toControle.VAL_OUTROS_ITEM - toItem.VAL_OUTROS) > 1)
                msgErro += string.Format("Somatório de Outros Valores do arquivo ITEM ({0:###,###,##0.00}) não confere com CONTROLE ({1:###,###,##0.00})" + Environment.NewLine, toItem.VAL_OUTROS, toControle.VAL_OUTROS_ITEM);

            // Checked last and worded as a warning; the final return accepts only a message that
            // begins with it, so this mismatch alone still passes while any earlier one fails.
            if (toControle.QTD_REG_ARQ_DESTINATARIO != totalDestinatario)
                msgErro += string.Format("ADVERTÊNCIA: Quantidade de registros do arquivo DESTINATARIO ({0:###,###,##0}) não confere com CONTROLE ({1:###,###,##0})" + Environment.NewLine, totalDestinatario, toControle.QTD_REG_ARQ_DESTINATARIO);

            #endregion

            #region Gera Recibo de Importação.

            // The recibo is filled whether or not the checks passed, so the caller receives it
            // even on false.
            toReciboImportacao.Contribuinte_Bairro = toConcessionaria.DES_BAIRRO;
            // CEP digits become NNNNN-NNN: 12345678 formats as "12345-678".
            toReciboImportacao.Contribuinte_CEP = string.Format(@"{0:00000\-000}", BOUtil.ConverteToInt32(toConcessionaria.NUM_CEP));
            toReciboImportacao.Contribuinte_CFDF = BOUtil.FormatarCFDF(toConcessionaria.NUM_IE);
            toReciboImportacao.Contribuinte_CNPJ = BOUtil.FormatarCNPJ(toConcessionaria.NUM_CNPJ_CONCESSIONARIA);
            toReciboImportacao.Contribuinte_Endereco = toConcessionaria.DES_ENDERECO;
            toReciboImportacao.Contribuinte_Municipio = toConcessionaria.DES_MUNICIPIO;
            toReciboImportacao.Contribuinte_RazaoSocial = toConcessionaria.DES_RAZAO_SOCIAL;
            toReciboImportacao.Contribuinte_UF = toConcessionaria.DES_UF;

            toReciboImportacao.ArqMestre_Chave = toControle.COD_CHAVE_MESTRE;
            toReciboImportacao.ArqMestre_DtEmissaoPrimNF = toControle.DTA_EMISSAO_PRIM_NF_MESTRE.ToString("dd/MM/yyyy");
            toReciboImportacao.ArqMestre_DtEmissaoUltNF = toControle.DTA_EMISSAO_ULT_NF_MESTRE.ToString("dd/MM/yyyy");
            toReciboImportacao.ArqMestre_NomeArquivo = toControle.NOM_ARQ_MESTRE;
            // Under the pt-BR culture set in the constructor, 12345 renders as "000.012.345".
            toReciboImportacao.ArqMestre_NrPrimNF = toControle.NUM_PRIM_NF_MESTRE.ToString("000,000,000");
            toReciboImportacao.ArqMestre_NrUltNF = toControle.NUM_ULT_NF_MESTRE.ToString("000,000,000");
            toReciboImportacao.ArqMestre_QtdNFCanceladas = toControle.QTD_NF_CANCELADAS_MESTRE.ToString("###,###,##0");
            // Invariant culture with no pattern gives bare digits, so 1234 shows as "1234" here
            // while the DESTINATARIO count below shows as "1.234".
            toReciboImportacao.ArqMestre_QtdReg = toControle.QTD_REG_ARQ_MESTRE.ToString(CultureInfo.InvariantCulture);
            toReciboImportacao.ArqMestre_SomaTotal = toMestre.VAL_TOTAL.ToString("###,###,###,##0.00");
            toReciboImportacao.ArqMestre_SomaBaseICMS = toMestre.VAL_BC_ICMS.ToString("###,###,###,##0.00");
            toReciboImportacao.ArqMestre_SomaICMS = toMestre.VAL_ICMS.ToString("###,###,###,##0.00");
            toReciboImportacao.ArqMestre_SomaIsentas = toMestre.VAL_ISENTAS_NT.ToString("###,###,###,##0.00");
            toReciboImportacao.ArqMestre_SomaOutros = toMestre.VAL_OUTROS.ToString("###,###,###,##0.00");
            toReciboImportacao.ArqMestre_Status = toControle.COD_SIT_ARQ_MESTRE;

            toReciboImportacao.ArqItem_Chave = toControle.COD_CHAVE_ITEM;
            // ITEM's dates, NF numbers and cancelled count are copied from the MESTRE fields just
            // built, not read from toControle.
            toReciboImportacao.ArqItem_DtEmissaoPrimNF = toReciboImportacao.ArqMestre_DtEmissaoPrimNF;
            toReciboImportacao.ArqItem_DtEmissaoUltNF = toReciboImportacao.ArqMestre_DtEmissaoUltNF;
            toReciboImportacao.ArqItem_NomeArquivo = toControle.NOM_ARQ_ITEM;
            toReciboImportacao.ArqItem_NrPrimNF = toReciboImportacao.ArqMestre_NrPrimNF;
            toReciboImportacao.ArqItem_NrUltNF = toReciboImportacao.ArqMestre_NrUltNF;
            toReciboImportacao.ArqItem_QtdItensCancelados = toReciboImportacao.ArqMestre_QtdNFCanceladas;
            toReciboImportacao.ArqItem_QtdReg = toControle.QTD_REG_ARQ_ITEM.ToString(CultureInfo.InvariantCulture);
            toReciboImportacao.ArqItem_SomaTotal = toItem.VAL_TOTAL.ToString("###,###,###,##0.00");
            toReciboImportacao.ArqItem_SomaDesconto = toItem.VAL_DESCONTO.ToString("###,###,###,##0.00");
            toReciboImportacao.ArqItem_SomaAcrescimo = toItem.VAL_ACRESCIMO_DESP.ToString("###,###,###,##0.00");
            toReciboImportacao.ArqItem_SomaBaseICMS = toItem.VAL_BC_ICMS.ToString("###,###,###,##0.00");
            toReciboImportacao.ArqItem_SomaICMS = toItem.VAL_ICMS.ToString("###,###,###,##0.00");
            toReciboImportacao.ArqItem_SomaIsentas = toItem.VAL_ISENTAS_NT.ToString("###,###,###,##0.00");
            toReciboImportacao.ArqItem_SomaOutros = toItem.VAL_OUTROS.ToString("###,###,###,##0.00");
            toReciboImportacao.ArqItem_Status = toControle.COD_SIT_ARQ_ITEM;

            toReciboImportacao.ArqDest_Chave = toControle.COD_CHAVE_DESTINATARIO;
            toReciboImportacao.ArqDest_NomeArquivo = toControle.NOM_ARQ_DESTINATARIO;
            toReciboImportacao.ArqDest_QtdReg = toControle.QTD_REG_ARQ_DESTINATARIO.ToString("###,###,##0");
            toReciboImportacao.ArqDest_Status = toControle.COD_SIT_ARQ_DESTINATARIO;

            #endregion

            // Prepends one newline when there are messages; TrimStart below ignores it when
            // testing the prefix.
            msgErro = (!string.IsNullOrEmpty(msgErro) ? Environment.NewLine : "") + msgErro;

            // Example: if only the DESTINATARIO count differs, the text starts with "ADVERTÊNCIA:"
            // and the result is true; if MESTRE also differs, its line comes first and the result
            // is false.
            return (msgErro.Equals("") || msgErro.TrimStart().StartsWith("ADVERTÊNCIA:"));
        }

        /// <summary>
        /// Queries the service for the condition of files under a control name and type. Failures
        /// never throw: a blank or null name returns codigo -1 without a call, and an exception
        /// returns codigo -1 with the communication message in both mensagem and msgErro. Arquivos
        /// in the fallback is an empty array, so callers can enumerate it without a null check.
        /// </summary>
        public ConsultaCondicaoResponse ConsultaCondicaoArquivo(string nomecontr, string tipo, int versao, ref string msgErro)
        {
            // Clears msgErro on entry, discarding anything the caller had placed there.
            msgErro = "";
            var ret = new ConsultaCondicaoResponse() { codigo = -1, mensagem = "", Arquivos = new TOArquivoTransferido[0] };

            if (string.IsNullOrEmpty(nomecontr?.Trim()))
                return ret;

            try
            {
                TransferServiceClient client = new TransferServiceClient();
                ConsultaEnvioRequest reqenvio = new ConsultaEnvioRequest();
                reqenvio.controle = nomecontr;
                reqenvio.tipo = tipo;

                return client.ConsultaCondicaoArquivo(reqenvio);
            }
            catch (Exception)
            {
                msgErro = "Não foi possível estabelecer uma comunicação com o servidor da SEF. ";
                ret.mensagem = msgErro;
                return ret;
            }
        }

        /// <summary>
        /// Valida a inscrição estadual constante no arquivo de controle.
        /// </summary>
        /// <param name="cfdf"></param>
        /// <param name="msgErro"></param>
        /// <returns></returns>
        public bool ValidarInscricaoEstadualArquivoControle(string cfdf, out string msgErro)
        {
            msgErro = "";

            // Accepted only when cfdf starts with "07" and BOUtil.ValidarInscricaoEstadualDF
            // accepts it; the two failures give different messages.
            if (cfdf.StartsWith("07"))
            {
                if (!BOUtil.ValidarInscricaoEstadualDF(cfdf))
                    msgErro += "ERRO: Inscrição Estadual inválida." + Environment.NewLine;
            }
            else
            {
                msgErro += "ERRO: Inscrição Estadual não é do DF." + Environment.NewLine;
            }

            return msgErro == "";
        }

        /// <summary>
        /// Valida se o CNPJ informado existe dentro do arquivo de controle.
        /// </summary>
        /// <param name="cnpjInformado"></param>
        /// <param name="arquivoControle"></param>
        /// <param name="msgErro"></param>
        /// <returns></returns>
        public bool ValidarCnpjArquivoControle(string cnpjInformado, FileInfo arquivoControle, int versao, out string msgErro)
        {
            // Checks the first line of a control file: it must exist and be exactly 797 or 1335
            // characters long, with the CNPJ in its first 18 characters. That CNPJ is compared in
            // full with the one implied by the file name where the layout has one, and by its
            // first 8 digits with cnpjInformado.
            msgErro = "";

            try
            {
                using (StreamReader leitor = new StreamReader(arquivoControle.FullName, BOUtil.EncodingIso88591()))
                {
                    string linha = leitor.ReadLine();	// Lê uma única linha de dados.

                    if ((linha == null) || (linha.Length < 18))
                    {
                        msgErro = string.Format("Arquivo CONTROLE [{0}] danificado!", arquivoControle.Name) + Environment.NewLine;
                        return false;
                    }
                    if ((linha.Length != 797) && (linha.Length != 1335))
                    {
                        msgErro = string.Format("Arquivo CONTROLE [{0}] não possui linha com número válido de caracteres (797 ou 1335)!", arquivoControle.Name) + Environment.NewLine;
                        return false;
                    }

                    // Digits only, parsed as Int64 and left-padded to 14. Example: digits
                    // 01234567000189 parse to 1234567000189 and are restored to "01234567000189".
                    // More than 14 digits give a longer string, which the length check below
                    // rejects.
                    string cnpjContr = string.Format("{0:00000000000000}", BOUtil.ConverteToInt64(BOUtil.GetSomenteDigitos(linha.Substring(0, 18))));
                    // For version 100000 a 15-character name carries no CNPJ, so cnpjInformado
                    // stands in and must equal the control line in full; for version 200000 a
                    // 33-character name holds the CNPJ at positions 2 to 15. Any other combination
                    // leaves cnpjarqu empty and skips this comparison.
                    string cnpjarqu = versao == 100000 && arquivoControle.Name.Length == 15 ? cnpjInformado : "";
                    cnpjarqu = string.IsNullOrEmpty(cnpjarqu) && versao == 200000 && arquivoControle.Name.Length == 33 ? arquivoControle.Name.Substring(2, 14) : cnpjarqu;

                    if (!string.IsNullOrEmpty(cnpjarqu) && !string.IsNullOrEmpty(cnpjContr) && !cnpjarqu.Equals(cnpjContr))
                    {
                        msgErro = string.Format("CNPJ {1} contido no nome do arquivo não confere com a linha do controle: {0}", arquivoControle.Name, cnpjInformado);
                        return false;
                    }

                    // Returns false with an empty msgErro when either CNPJ is not 14 digits long.
                    if ((cnpjContr.Length != 14) || (cnpjInformado.Length != 14))
                        return false;


                    string cnpjRaizContr = (cnpjContr.Length == 14) ? cnpjContr.Substring(0, 8) : cnpjContr;
                    string cnpjRaizInformado = (cnpjInformado.Length == 14) ? cnpjInformado.Substring(0, 8) : cnpjInformado;

                    // Only the first 8 digits must agree, so 12345678000190 and 12345678000271
                    // match.
                    if (cnpjRaizContr.Equals(cnpjRaizInformado))
                        return true;

                    msgErro = string.Format(
                        "CNPJ {3} constante no arquivo [{0}] ({1}) é diferente do informado pelo Certificado Digital ({2})!",
                        arquivoControle.Name,
                                                (!string.IsNullOrEmpty(cnpjContr) ? BOUtil.FormatarCNPJ(cnpjContr) : "???"),
                                                (!string.IsNullOrEmpty(cnpjInformado) ? BOUtil.FormatarCNPJ(cnpjInformado) : "???"),
                                                cnpjInformado);
                }
            }
            catch (Exception ex)
            {
                msgErro = "Erro ao ler arquivo CONTROLE: " + ex.Message + Environment.NewLine;
            }

            // Reached after the mismatch message or an exception; both leave msgErro set.
            return false;
        }

        /// <summary>
        /// Obtém o CNPJ constante no arquivo de controle.
        /// </summary>
        /// <param name="arquivoControle"></param>
        /// <param name="msgErro"></param>
        /// <returns></returns>
        public string GetCnpjArquivoControle(string arquivoControle, out string msgErro)
        {
            msgErro = "";
            string cnpjContr = string.Empty;

            try
            {
                using (StreamReader leitor = new StreamReader(arquivoControle, BOUtil.EncodingIso88591()))
                {
                    string linha = leitor.ReadLine();	// Lê uma única linha de dados.

                    if ((linha == null) || (linha.Length < 18))
                    {
                        msgErro = string.Format("Arquivo CONTROLE [{0}] danificado!", arquivoControle) + Environment.NewLine;
                        return string.Empty;
                    }

                    // Same extraction as ValidarCnpjArquivoControle but without the line-length
                    // checks; an exception leaves the empty string with msgErro set.
                    cnpjContr = string.Format("{0:00000000000000}", BOUtil.ConverteToInt64(BOUtil.GetSomenteDigitos(linha.Substring(0, 18))));
                }
            }
            catch (Exception ex)
            {
                msgErro = "Erro ao ler arquivo CONTROLE: " + ex.Message + Environment.NewLine;
            }

            return cnpjContr;
        }

        /// <summary>
        /// Cotepe09 version of the CNPJ check: the CNPJ comes from the first 14 characters instead
        /// of 18, there is no line-length or file-name comparison, and only the first 8 digits are
        /// compared. One fixed cnpjInformado value is accepted whatever the file holds.
        /// </summary>
        public bool ValidarCnpjArquivoControleCotepe09(string cnpjInformado, FileInfo arquivoControle, out string msgErro)
        {
            msgErro = "";

            try
            {
                using (StreamReader leitor = new StreamReader(arquivoControle.FullName, BOUtil.EncodingIso88591()))
                {
                    string linha = leitor.ReadLine();	// Lê uma única linha de dados.

                    if ((linha == null) || (linha.Length < 18))
                    {
                        msgErro = string.Format("Arquivo [{0}] danificado!", arquivoControle.Name) + Environment.NewLine;
                        return false;
                    }

                    string cnpjContr = string.Format("{0:00000000000000}", BOUtil.ConverteToInt64(BOUtil.GetSomenteDigitos(linha.Substring(0, 14))));

                    string cnpjRaizContr = (cnpjContr.Length == 14) ? cnpjContr.Substring(0, 8) : cnpjContr;
                    string cnpjRaizInformado = (cnpjInformado.Length == 14) ? cnpjInformado.Substring(0, 8) : cnpjInformado;

                    if (cnpjRaizContr.Equals(cnpjRaizInformado) || cnpjInformado.Equals("00394684000153"))
                        return true;

                    msgErro = "CNPJ do arquivo [" + arquivoControle.Name + "] (" + (!string.IsNullOrEmpty(cnpjContr) ? BOUtil.FormatarCNPJ(cnpjContr) : "") +
                                                    ") é diferente do Certificado Digital (" + (!string.IsNullOrEmpty(cnpjInformado) ? BOUtil.FormatarCNPJ(cnpjInformado) : "") + ")!";
                }
            }
            catch (Exception ex)
            {
                msgErro = "Erro ao ler arquivo CONTROLE: " + ex.Message + Environment.NewLine;
            }

            return false;
        }

        #region Métodos privados.

        /// <summary>
        /// Appends texto to arquivoDestino in ISO-8859-1, creating it if absent; a failure comes
        /// back as the bare exception message, which ParticionarArquivo tests for emptiness.
        /// </summary>
        private void EscreveArquivo(string arquivoDestino, string texto, out string msgErro)
        {
            msgErro = "";

            try
            {
                using (StreamWriter sw = new StreamWriter(arquivoDestino, true, BOUtil.EncodingIso88591()))
                {
                    lock (sw)
                    {
                        sw.Write(texto);
                        sw.Flush();
                    }
                }
            }
            catch (Exception ex)
            {
                msgErro = ex.Message;
            }
        }

        /// <summary>
        /// Copies into dirArquivosDestino under arquivoName, overwriting any file there; exceptions
        /// reach the caller.
        /// </summary>
        public void CopiarArquivo(string arquivoFullName, string arquivoName, string dirArquivosDestino)
        {
            File.Copy(arquivoFullName, Path.Combine(dirArquivosDestino, arquivoName), true);
        }

        /// <summary>
        /// Decides whether a Convenio115 control name may be sent, given the service's record of
        /// earlier transfers. The situation letter from RetornaSituacaoArquivo picks the branch:
        /// "N" is NORMAL, any other letter is handled as SUBSTITUTO. CondicaoProcessamento of
        /// matching entries then decides: "I" counts as already processed and "P" as waiting, while
        /// "R" and "C" entries do not count as predecessors. msgerro explains each refusal.
        /// </summary>
        public bool ValidaSequenciaMovimentoC115(string arqucontr, int versao, List<TOArquivoTransferido> lstarqus, ref string msgerro)
        {
            msgerro = "";

            // A null list or a name that is neither 29 nor 33 characters long passes without
            // checks.
            if (lstarqus == null || (arqucontr.Length != 29 && arqucontr.Length != 33))
                return true;

            TOArquivoTransferido toarqu = null;

            // A version that does not match the name length yields "X": a 29-character name with
            // version 200000, or a 33-character one with version 100000, is refused here.
            var tiposeq = RetornaSituacaoArquivo(arqucontr, versao);
            if (tiposeq.Equals("X"))
            {
                msgerro = "Situação do arquivo não foi encontrada!";
                return false;
            }

            //Conv115 v1
            if (versao == 100000)
            {
                // Se o tipo de arquivo for normal
                if (tiposeq.Equals("N"))
                {
                    // Verifica se já foi processado
                    toarqu = lstarqus.Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").Equals(arqucontr)).FirstOrDefault();
                    // Version 100000 NORMAL: refused if the same name is already "I", adding its
                    // date and time when DataProcessamento is set, or "P".
                    if (toarqu != null && toarqu.CondicaoProcessamento.Equals("I"))
                    {
                        var dtproc = toarqu.DataProcessamento;
                        // DateTime.MinValue stands for no processing date, and the message then
                        // ends without one.
                        var procced = dtproc.CompareTo(DateTime.MinValue) > 0;
                        msgerro = "O movimento NORMAL de controle " + arqucontr + " já foi processado" + (procced ? " em " + dtproc.ToString("dd/MM/yyyy") + " às " + dtproc.ToString("HH:mm") + "h." : "");

                        return false;
                    }

                    // Verifica se já foi processado
                    if (toarqu != null && toarqu.CondicaoProcessamento.Equals("P"))
                    {
                        msgerro = "O movimento NORMAL de controle " + arqucontr + " já foi enviado e aguarda processamento.";

                        return false;
                    }

                    // Verifica se já foi cancelado
                    var arqposter = arqucontr.ToUpper().Replace(".ZIP", "");
                    // The first 23 characters plus "S" replace the situation letter at index 23,
                    // forming a prefix shared by SUBSTITUTO names of this movement; any listed
                    // name containing it that is "I" or "P" blocks the NORMAL.
                    arqposter = arqposter.Length == 29 ? arqposter.Substring(0, 23) + "S" : "";

                    if (string.IsNullOrEmpty(arqposter))
                        return true;

                    toarqu = lstarqus.Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").IndexOf(arqposter) > -1).FirstOrDefault();
                    return (toarqu == null || (!toarqu.CondicaoProcessamento.Equals("I") && !toarqu.CondicaoProcessamento.Equals("P")));
                }

                // Verifica se existe arquivo NORMAL anterior
                toarqu = lstarqus.Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").Equals(arqucontr) && !t.CondicaoProcessamento.Equals("R")).FirstOrDefault();
                // Version 100000 SUBSTITUTO: an entry for this same name that is neither "R" nor
                // "C" lets it pass. Otherwise the NORMAL name, with "N" at index 23, must be
                // listed with a condition other than "R" or "C".
                if (toarqu == null || toarqu.CondicaoProcessamento.Equals("C"))
                {
                    var arquanterior = arqucontr.Substring(0, 23) + "N" + arqucontr.Substring(24);
                    toarqu = lstarqus.Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").Equals(arquanterior) && !t.CondicaoProcessamento.Equals("R") && !t.CondicaoProcessamento.Equals("C")).FirstOrDefault();
                    msgerro = toarqu == null ? string.Format("Não há arquivo NORMAL anterior ao movimento substituto ({0}).", arqucontr) : msgerro;

                    return (toarqu != null);
                }
                else
                    return true;
            }

            //Conv115 v2
            if (versao == 200000)
            {
                // Version 200000 uses 33-character names with the situation letter at index 25 and
                // a two-digit sequence at 26-27.
                if (tiposeq.Equals("N"))
                {
                    // Verifica se já foi processado
                    toarqu = lstarqus.Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").Equals(arqucontr)).FirstOrDefault();
                    if (toarqu != null && toarqu.CondicaoProcessamento.Equals("I"))
                    {
                        var dtproc = toarqu.DataProcessamento;
                        var procced = dtproc.CompareTo(DateTime.MinValue) > 0;
                        msgerro = "O movimento NORMAL " + arqucontr + " já foi processado" + (procced ? " em " + dtproc.ToString("dd/MM/yyyy") + " às " + dtproc.ToString("HH:mm") + "h." : "");

                        return false;
                    }

                    // Verifica se já foi processado
                    if (toarqu != null && toarqu.CondicaoProcessamento.Equals("P"))
                    {
                        msgerro = "O movimento NORMAL " + arqucontr + " já foi enviado.";

                        return false;
                    }

                    // Verifica a sequência do movimento normal
                    if (!arqucontr.Substring(26, 2).Equals("01"))
                    {
                        msgerro = "Arquivo do tipo NORMAL deve ter sequência: 01 (" + arqucontr + ").";

                        return false;
                    }

                    // Verifica se já foi cancelado
                    var arqposter = arqucontr.ToUpper().EndsWith(".ZIP") ? arqucontr.ToUpper().Replace(".ZIP", "") : arqucontr.ToUpper();
                    // The first 25 characters plus "S" match any SUBSTITUTO of the same movement
                    // whatever its sequence; one that is "I" or "P" blocks the NORMAL.
                    arqposter = arqposter.Length == 33 ? arqposter.Substring(0, 25) + "S" : "";

                    if (string.IsNullOrEmpty(arqposter))
                        return true;

                    toarqu = lstarqus.Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").IndexOf(arqposter) > -1).FirstOrDefault();
                    return (toarqu == null || (!toarqu.CondicaoProcessamento.Equals("I") && !toarqu.CondicaoProcessamento.Equals("P")));
                }

                // Verifica se existe arquivo NORMAL na sequencia 01 anterior
                var arquanterior = "";
                var sequencia = 0;
                // A non-numeric sequence counts as 0 and falls to the later branch.
                sequencia = int.TryParse(arqucontr.Substring(26, 2), out sequencia) ? sequencia : 0;
                if (sequencia == 1)
                {
                    // Verifica se já foi processado
                    toarqu = lstarqus.Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").Equals(arqucontr)).FirstOrDefault();
                    if (toarqu != null && toarqu.CondicaoProcessamento.Equals("I"))
                    {
                        var dtproc = toarqu.DataProcessamento;
                        var procced = dtproc.CompareTo(DateTime.MinValue) > 0;
                        msgerro = "O movimento SUBSTITUTO " + arqucontr + " já foi processado" + (procced ? " em " + dtproc.ToString("dd/MM/yyyy") + " às " + dtproc.ToString("HH:mm") + "h." : ".");

                        return false;
                    }

                    // Verifica se já foi processado
                    if (toarqu != null && toarqu.CondicaoProcessamento.Equals("P"))
                    {
                        msgerro = "O movimento SUBSTITUTO " + arqucontr + " já foi enviado.";

                        return false;
                    }

                    // SUBSTITUTO 01 needs NORMAL 01: the same name with "N01" at 25-27, listed and
                    // neither "R" nor "C".
                    arquanterior = arqucontr.Substring(0, 25) + "N01" + arqucontr.Substring(28);
                    toarqu = lstarqus.Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").Equals(arquanterior)).FirstOrDefault();
                    if (toarqu == null || toarqu.CondicaoProcessamento.Equals("R") || toarqu.CondicaoProcessamento.Equals("C"))
                    { 
                        msgerro = "Não há arquivo NORMAL anterior ao movimento substituto (" + arqucontr + ").";
                        return false;
                    }

                    return true;
                }

                // Verifica se já foi processado
                toarqu = lstarqus.Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").Equals(arqucontr)).FirstOrDefault();
                if (toarqu != null && toarqu.CondicaoProcessamento.Equals("I"))
                {
                    var dtproc = toarqu.DataProcessamento;
                    var procced = dtproc.CompareTo(DateTime.MinValue) > 0;
                    msgerro = "O movimento SUBSTITUTO " + arqucontr + " já foi processado" + (procced ? " em " + dtproc.ToString("dd/MM/yyyy") + " às " + dtproc.ToString("HH:mm") + "h." : "");

                    return false;
                }

                // Verifica se já foi processado
                if (toarqu != null && toarqu.CondicaoProcessamento.Equals("P"))
                {
                    msgerro = "O movimento SUBSTITUTO " + arqucontr + " já foi enviado e aguarda processamento.";

                    return false;
                }

                // Verifica se existe arquivo SUBSTITUTO na sequencia < anterior
                sequencia = int.TryParse(arqucontr.Substring(26, 2), out sequencia) ? sequencia : 0;
                sequencia = sequencia - 1;
                var seqant = "S" + (sequencia.ToString().Length > 1 ? "" : "0") + sequencia.ToString();

                arquanterior = arqucontr.Substring(0, 25) + seqant + arqucontr.Substring(28);
                toarqu = lstarqus.Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").Equals(arquanterior)).FirstOrDefault();
                if (toarqu == null || toarqu.CondicaoProcessamento.Equals("R") || toarqu.CondicaoProcessamento.Equals("C"))
                {
                    msgerro = "Não há arquivo SUBSTITUTO anterior ao movimento de controle " + arqucontr + ".";
                    return false;
                }

                return true;
            }

            // Any version other than 100000 and 200000 is refused.
            msgerro = "O movimento possui uma versão desconhecida e não passou na validação.";
            return false;
        }

        /// <summary>
        /// Cotepe09 counterpart for 26-character names ending in .TXT, with the situation letter at
        /// index 21. Unlike the Convenio115 check, a null list or any other length fails, with
        /// msgerro left empty.
        /// </summary>
        public bool ValidaSequenciaMovimentoC09(string arqucontr, int versao, List<TOArquivoTransferido> lstarqus, ref string msgerro)
        {
            msgerro = "";

            if (lstarqus == null || arqucontr.Length != 26)
                return false;

            TOArquivoTransferido toarqu = null;

            // Se o tipo de arquivo for normal
            if (RetornaSituacaoArquivo(arqucontr, versao).Equals("N"))
            {
                // Verifica se já foi processado
                toarqu = lstarqus.Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").Equals(arqucontr)).FirstOrDefault();
                // NORMAL branch: refused when the same name is "I" or "P".
                if (toarqu != null && toarqu.CondicaoProcessamento.Equals("I"))
                {
                    var dtproc = toarqu.DataProcessamento;
                    var procced = dtproc.CompareTo(DateTime.MinValue) > 0;
                    msgerro = "O movimento NORMAL " + arqucontr + " já foi processado" + (procced ? " em " + dtproc.ToString("dd/MM/yyyy") + " às " + dtproc.ToString("HH:mm") + "h." : "");

                    return false;
                }

                // Verifica se já foi processado
                if (toarqu != null && toarqu.CondicaoProcessamento.Equals("P"))
                {
                    msgerro = "O movimento NORMAL " + arqucontr + " já foi enviado e aguarda processamento.";

                    return false;
                }

                // Verifica se existe arquivo NORMAL anterior
                var temsubstituto = (toarqu == null || (toarqu.CondicaoProcessamento.Equals("R") || toarqu.CondicaoProcessamento.Equals("C")));

                // Se é Normal, verifica se não existe arquivo SUBSTITUTO anterior
                var arqusubstit = arqucontr.Substring(0, 21) + "S" + arqucontr.Substring(22);
                toarqu = lstarqus.Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").Equals(arqusubstit)).FirstOrDefault();
                if (toarqu != null && !toarqu.CondicaoProcessamento.Equals("R") && !toarqu.CondicaoProcessamento.Equals("C"))
                {
                    msgerro = "Já existe arquivo SUBSTITUTO anterior ao NORMAL (" + arqucontr + ").";
                    return false;
                }

                return temsubstituto;
            }

            // Se não é normal e é substituto então verifica se existe arq NORMAL anterior
            toarqu = lstarqus.Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").Equals(arqucontr)).FirstOrDefault();
            // SUBSTITUTO branch: the same name, or else its NORMAL with "N" at index 21, decides
            // if listed and neither "R" nor "C": "P" refuses because it still waits, any other
            // condition passes. Finding neither means no predecessor.
            if (toarqu != null && !toarqu.CondicaoProcessamento.Equals("R") && !toarqu.CondicaoProcessamento.Equals("C"))
            {
                if (toarqu.CondicaoProcessamento.Equals("P"))
                {
                    msgerro = "Existe movimento SUBSTITUTO " + arqucontr + " anterior aguardando processamento.";
                    return false;
                }

                return true;
            }

            var arqunormal = arqucontr.Substring(0, 21) + "N" + arqucontr.Substring(22);
            toarqu = lstarqus.Where(t => t.NomeArquivo.ToUpper().Replace(".ZIP", "").Equals(arqunormal.ToUpper())).FirstOrDefault();
            if (toarqu != null && !toarqu.CondicaoProcessamento.Equals("R") && !toarqu.CondicaoProcessamento.Equals("C"))
            {
                if (toarqu.CondicaoProcessamento.Equals("P"))
                {
                    msgerro = "Existe movimento NORMAL " + arqucontr + " anterior aguardando processamento.";
                    return false;
                }

                return true;
            }

            msgerro = "Não há arquivo NORMAL/SUBSTITUTO anterior ao movimento SUBSTITUTO (" + arqucontr + ").";
            return false;
        }

        /// <summary>
        /// Reads the situation letter from the position each name layout uses. A 26-character name
        /// ending .TXT gives index 21; with version 100000 a 29-character name gives index 23; with
        /// version 200000 a 33-character name gives index 25; any other combination gives "X".
        /// Later rules override earlier ones.
        /// </summary>
        private string RetornaSituacaoArquivo(string arqucontr, int versao)
        {
            string situarq = arqucontr.ToUpper().EndsWith(".TXT") && arqucontr.Length == 26 ? arqucontr.Substring(21, 1) : "X";

            // Se convênio 115 verifica pelo primeiro caractere da terceira posição do arquivo
            situarq = (versao.Equals(100000) && arqucontr.Length == 29) ? arqucontr.Substring(23, 1) : situarq;

            // Verifica se nova configuração de 33 caracteres
            if (!versao.Equals(200000) || arqucontr.Length != 33)
                return situarq;

            // Se arquivo possui 33 posições a sequencia é definida nos ultimos caracteres
            return arqucontr.Substring(25, 1);
        }

        /// <summary>
        /// Retorna a versão do arquivo de convenio115
        /// </summary>
        /// <param name="nomearq">Nome do arquivo a ser analisado</param>
        /// <param name="msgerro">Caso ocorra erro na checagem de versão retorna esta mensagem descrevendo o ocorrido</param>
        /// <returns>Retorna -1 caso a versão não possa ser estabelecida pelo nome do arquivo, caso contrário retorna 200000 para versão 2.0.0 e 100000 para 1.0.0</returns>
        public int RetornaVersaoArquivo(string nomearq, ref string msgerro)
        {
            msgerro = "";

            var versao = -1;

            try
            {
                // Extrai de configuração os dois caracteres do Ano e Mês ------------- YYMM exemplo 1509 => Setembro de 2015
                var aamm = nomearq.Length != 15 ? DateTime.MinValue.ToString("yyMM") : nomearq.Substring(5, 4);
                var aamm1 = nomearq.Length == 33 ? nomearq.Substring(21, 4) : aamm;

                // Movements dated after this fixed cutoff are version 200000, others 100000; the
                // version must then agree with the name length, 15 for 100000 and 33 for 200000,
                // or -1 results.
                var bVersao2APartirDe = DateTime.ParseExact("31/12/2016 00:00:00", "dd/MM/yyyy HH:mm:ss", CultureInfo.CurrentCulture);

                // Parseia o mm/yyyy para uma data
                var partemes = DateTime.MinValue;
                // Built as day "01", then "20" plus the two-digit year, then the month, parsed
                // with ddyyyyMM, so "0120" + YYMM reads as day 01 of month MM in year 20YY. Text
                // that does not parse becomes DateTime.MinValue and hence version 100000.
                partemes = DateTime.TryParseExact("0120" + aamm1 + " 00:00:00", "ddyyyyMM HH:mm:ss", CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal, out partemes) ? partemes : DateTime.MinValue;

                // Determina a versão pela data do movimento
                versao = partemes.CompareTo(bVersao2APartirDe) > 0 ? 200000 : 100000;

                // Garante que versões diferentes não recebam arquivos de outra versão
                versao = (versao == 100000 && nomearq.Length == 15) || (versao == 200000 && nomearq.Length == 33) ? versao : -1;
            }
            catch (Exception)
            {
                versao = -1;
            }

            // Every -1, from a length mismatch or an exception, gets the same layout message.
            if (versao == -1)
                msgerro = "A versão do layout não pôde ser identificada pelo nome do arquivo (V1.00 => 15 / V2.00 => 33).";

            return versao;

        }

        #endregion

        /// <summary>
        /// Verifica se existe uma versão mais atual da aplicação
        /// </summary>
        /// <param name="versao">Versão corrente da aplicação</param>
        /// <param name="msgerro">Caso ocorra erro retorna a mensagem de erro aqui</param>
        /// <param name="versret">Caso encontre uma versão mais recente na SEF ela será informada nesta variável</param>
        /// <returns>True caso exista uma atualização e caso ela tenha sido efetuada corretamente. False caso esteja atualizado, ou ocorra alguma falha na transferência da atualização.</returns>
        public bool VerificaAtualizacao(string versao, ref string msgerro, ref string versret)
        {
            string nomearq = "";
            try
            {
                // Normaliza versão corrente para comparação
                versao = BOUtil.NormalizaVersao(versao);

                //Chama WCF de atualização
                TransferServiceClient client = new TransferServiceClient();
                // Asks the service for the current application package, sending the normalized
                // local version as the argument.
                DownloadRequest request = new DownloadRequest();
                request.Argumento = versao;
                request.Operacao = OP_ATUALIZACAO;
                var retorno = client.DownloadFile(request);
                // No answer means no update.
                if (retorno == null)
                    return false;

                var hash = retorno.HashCode;
                hash = !string.IsNullOrEmpty(hash) ? hash : "";
                // versret receives the service's normalized version even when it matches. Any
                // difference, not only a newer service version, leads to a download.
                versret = BOUtil.NormalizaVersao(retorno.Versao);
                if (versao.Equals(versret))
                    return false;

                //Nome do arquivo a ser transferido
                var nomenovo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(retorno.FileName ?? ""));
                //Define arquivo de transferência
                nomearq = Path.ChangeExtension(nomenovo, "~tm");

                //salva o arquivo
                using (BinaryWriter writer = new BinaryWriter(new FileStream(nomearq, FileMode.Create, FileAccess.Write)))
                {
                    // The download goes to the application base directory under the service's file
                    // name with its extension changed to ~tm, copied in 512-byte blocks. Only
                    // Path.GetFileName of that name is used, so any directory part is dropped.
                    using (Stream input = retorno.FileByteStream)
                    {
                        byte[] buffer = new byte[512];
                        int bytesRead = 0;
                        while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
                            writer.Write(buffer, 0, bytesRead);
                    }
                }

                // Verifica o hash do arquivo transferido
                var hashnovo = BOUtil.GerarHashArquivoReceptor(nomearq);
                // The hash from BOUtil.GerarHashArquivoReceptor must equal the service's HashCode
                // exactly; a missing hash on either side also refuses the update, and the finally
                // block removes the temporary file.
                if (string.IsNullOrEmpty(hashnovo) || string.IsNullOrEmpty(hash) || !hashnovo.Equals(hash))
                    return false;

                // Apaga versão velha e coloca versão nova
                if (File.Exists(nomenovo))
                    File.Delete(nomenovo);

                // The old file is deleted first because File.Move does not overwrite; after the
                // move the temporary name no longer exists, so the finally block finds nothing to
                // delete.
                File.Move(nomearq, nomenovo);

                return true;
            }
            catch (Exception ex)
            {
                msgerro = ex.Message;
                return false;
            }
            finally
            {
                // Apaga arquivo recebido
                if (File.Exists(nomearq))
                    File.Delete(nomearq);
            }
        }

    }
}
