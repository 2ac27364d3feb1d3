/*
 * Collects the settings, name checks and file-handling calls used to validate and send telecom
 * movement files under two conventions: 115, and COTEPE 09. Settings are read from and written to
 * Config.ini in the current working directory, which is opened again on every call. The only state
 * kept between calls is the set of lazily created business objects, and most public methods just
 * forward to them. Control files are the anchor of each movement set. The paths of the
 * Destinatário, Mestre and Item files are all built from the control file's name by replacing
 * "C.0" with "D.0", "M.0" or "I.0".
 */
using System;
using System.Collections.Generic;
using System.IO;
using SYMELIX.FENVODEX.TransmissorTelecom.FileTransfer;
using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;
using System.Security.Cryptography.X509Certificates;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Servico
{
    public class BDTransferenciaArquivo
    {
        #region Atributos

        /// <summary>
        /// Business objects that are created on first use through the properties below. Each one is
        /// then reused for the life of this instance.
        /// </summary>
        private BOTransferenciaArquivo _botransferenciaarquivo;
        private BOCargaControle _bocargacontrole;
        private BOCargaDestinatario _bocargadestinatario;
        private BOCargaMestre _bocargamestre;
        private BOCargaItem _bocargaitem;

        #endregion
        #region Propriedades

        /// <summary>
        /// The ?? check creates the object only when the field is still null, so every later call
        /// returns the same instance.
        /// </summary>
        private BOTransferenciaArquivo BoTransferenciaArquivo =>
            _botransferenciaarquivo ?? (_botransferenciaarquivo = new BOTransferenciaArquivo());

        private BOCargaControle BoCargaControle => _bocargacontrole ?? (_bocargacontrole = new BOCargaControle());

        private BOCargaDestinatario BoCargaDestinatario =>
            _bocargadestinatario ?? (_bocargadestinatario = new BOCargaDestinatario());

        private BOCargaMestre BoCargaMestre => _bocargamestre ?? (_bocargamestre = new BOCargaMestre());

        private BOCargaItem BoCargaItem => _bocargaitem ?? (_bocargaitem = new BOCargaItem());

        #endregion

        /// <summary>
        /// Reads CNPJ and both directories from section "App". The out values are set to "" first,
        /// so on failure the caller gets empty strings. Any exception is turned into msgErro with a
        /// false return.
        /// </summary>
        public bool LerDadosConfigINI(out string cnpj, out string dirArquivosOrigem, out string dirArquivosDestino,
            out string msgErro)
        {
            msgErro = "";
            cnpj = "";
            dirArquivosOrigem = "";
            dirArquivosDestino = "";

            try
            {
                // The path is the working directory joined with a backslash, not the executable's
                // folder. Starting the process from another directory changes which Config.ini is
                // read.
                var boini = new BOIniManager(Directory.GetCurrentDirectory() + "\\Config.ini");
                cnpj = boini.ReadValue("App", "CNPJ");
                dirArquivosOrigem = boini.ReadValue("App", "DIR_ARQUIVOS_ORIGEM");
                dirArquivosDestino = boini.ReadValue("App", "DIR_ARQUIVOS_DESTINO");
            }
            catch (Exception ex)
            {
                msgErro = ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// The section name is appended to "App", so section "Convenio115" reads from
        /// "AppConvenio115". EMAIL is read from AppConvenio115 whatever the section is. Missing
        /// directories are created and written back to the ini.
        /// </summary>
        public bool LerDadosConfigINI_Old(
            string section, out Dictionary<string, string> dic, out string msgErro)
        {
            dic = new Dictionary<string, string>();
            msgErro = "";
            try
            {
                var boini = new BOIniManager(Directory.GetCurrentDirectory() + "\\Config.ini");
                dic.Add("DIR_ARQUIVOS_ORIGEM", boini.ReadValue("App" + section, "DIR_ARQUIVOS_ORIGEM"));
                dic.Add("DIR_ARQUIVOS_DESTINO", boini.ReadValue("App" + section, "DIR_ARQUIVOS_DESTINO"));
                dic.Add("EMAIL", boini.ReadValue("AppConvenio115", "EMAIL"));
                // The destination read from the ini is replaced here by <working
                // directory>\Destino. The check below therefore only makes sure that folder
                // exists.
                dic["DIR_ARQUIVOS_DESTINO"] = Directory.GetCurrentDirectory() + "\\Destino";
                if (string.IsNullOrEmpty(dic["DIR_ARQUIVOS_DESTINO"]) ||
                    new DirectoryInfo(dic["DIR_ARQUIVOS_DESTINO"]).Exists == false)
                {
                    // Creates the folder, stores its path in the ini, then reads it back so the
                    // dictionary holds what the ini now returns.
                    Directory.CreateDirectory(Directory.GetCurrentDirectory() + "\\Destino");
                    boini.WriteValue("App" + section, "DIR_ARQUIVOS_DESTINO",
                        Directory.GetCurrentDirectory() + "\\Destino");
                    dic["DIR_ARQUIVOS_DESTINO"] = boini.ReadValue("App" + section, "DIR_ARQUIVOS_DESTINO");
                }

                // The same repair for the origin directory, using <working directory>\Origem when
                // the configured path is empty or absent.
                if (string.IsNullOrEmpty(dic["DIR_ARQUIVOS_ORIGEM"]) ||
                    new DirectoryInfo(dic["DIR_ARQUIVOS_ORIGEM"]).Exists == false)
                {
                    Directory.CreateDirectory(Directory.GetCurrentDirectory() + "\\Origem");
                    boini.WriteValue("App" + section, "DIR_ARQUIVOS_ORIGEM", Directory.GetCurrentDirectory() + "\\Origem");
                    dic["DIR_ARQUIVOS_ORIGEM"] = boini.ReadValue("App" + section, "DIR_ARQUIVOS_ORIGEM");
                }
            }
            catch (Exception ex)
            {
                msgErro = ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the section name the same way as the variant above but creates nothing. It fails
        /// when either directory is empty or does not exist. The dictionary still holds the values
        /// read, even when false is returned.
        /// </summary>
        public bool LerDadosConfigINI(
            string section, out Dictionary<string, string> dic, out string msgErro)
        {
            dic = new Dictionary<string, string>();
            msgErro = "";
            try
            {
                var boini = new BOIniManager(Directory.GetCurrentDirectory() + "\\Config.ini");
                dic.Add("DIR_ARQUIVOS_ORIGEM", boini.ReadValue("App" + section, "DIR_ARQUIVOS_ORIGEM"));
                dic.Add("DIR_ARQUIVOS_DESTINO", boini.ReadValue("App" + section, "DIR_ARQUIVOS_DESTINO"));
                dic.Add("EMAIL", boini.ReadValue("AppConvenio115", "EMAIL"));

                // Throwing inside the try sends control to the catch below, so the caller sees
                // this message in msgErro and a false result.
                if (string.IsNullOrEmpty(dic["DIR_ARQUIVOS_ORIGEM"]) || Directory.Exists(dic["DIR_ARQUIVOS_ORIGEM"]) == false ||
                    string.IsNullOrEmpty(dic["DIR_ARQUIVOS_DESTINO"]) || Directory.Exists(dic["DIR_ARQUIVOS_DESTINO"]) == false)
                    throw new Exception("Diretórios não são válidos!");                
            }
            catch (Exception ex)
            {
                msgErro = ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes only the origin directory, and only into the plain "App" section that the
        /// three-out overload of LerDadosConfigINI reads. The per-convention sections are not
        /// touched.
        /// </summary>
        public bool GravarDadosConfigINI(string dirArquivosOrigem, out string msgErro)
        {
            msgErro = "";
            try
            {
                new BOIniManager(Directory.GetCurrentDirectory() + "\\Config.ini").WriteValue("App",
                    "DIR_ARQUIVOS_ORIGEM", dirArquivosOrigem);
            }
            catch (Exception ex)
            {
                msgErro = ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// tpConv 1 selects the Convenio 115 section. Any other value, such as 0 or 2, selects
        /// COTEPE 09. There is no try/catch, so ini errors reach the caller.
        /// </summary>
        public string GetDiretorioOrigemArquivos(int tpConv)
        {
            var boini = new BOIniManager(Directory.GetCurrentDirectory() + "\\Config.ini");
            return tpConv == 1 ?
                boini.ReadValue("AppConvenio115", "DIR_ARQUIVOS_ORIGEM") :
                boini.ReadValue("AppConvenioCOTEPE_09", "DIR_ARQUIVOS_ORIGEM");
        }

        /// <summary>
        /// Same section choice as GetDiretorioOrigemArquivos, for the destination key.
        /// </summary>
        public string GetDiretorioDestinoArquivos(int tpConv)
        {
            var boini = new BOIniManager(Directory.GetCurrentDirectory() + "\\Config.ini");
            return tpConv == 1 ?
                boini.ReadValue("AppConvenio115", "DIR_ARQUIVOS_DESTINO") :
                boini.ReadValue("AppConvenioCOTEPE_09", "DIR_ARQUIVOS_DESTINO");

        }

        /// <summary>
        /// Writes the origin path into the section chosen by tpConv: 1 for Convenio 115, anything
        /// else for COTEPE 09.
        /// </summary>
        public void SetDiretorioOrigemArquivos(string path, int tpConv)
        {
            var boini = new BOIniManager(Directory.GetCurrentDirectory() + "\\Config.ini");
            if (tpConv == 1)
                boini.WriteValue("AppConvenio115", "DIR_ARQUIVOS_ORIGEM", path);
            else
                boini.WriteValue("AppConvenioCOTEPE_09", "DIR_ARQUIVOS_ORIGEM", path);
        }

        /// <summary>
        /// Stored under AppConvenio115, the same key that GetEmail and both LerDadosConfigINI
        /// section overloads read.
        /// </summary>
        public void SetEmail(string email)
        {
            var boini = new BOIniManager(Directory.GetCurrentDirectory() + "\\Config.ini");
            boini.WriteValue("AppConvenio115", "EMAIL", email);
        }

        /// <summary>
        /// Writes &lt;working directory&gt;\Destino\&lt;nome&gt;.ini with HASH under AppHash and
        /// EMAIL under AppEmail. For example, nome "ARQ1" gives Destino\ARQ1.ini.
        /// </summary>
        public void SetHash(string hash, string nome, string email)
        {
            string caminhoInt = Path.Combine(Directory.GetCurrentDirectory(), "Destino");
            caminhoInt = Path.Combine(caminhoInt, string.Format("{0}.ini", nome));

            // An existing file is deleted first, so the new ini holds only the two keys written
            // below and no values from an earlier run.
            if (File.Exists(caminhoInt))
            {
                try
                {
                    File.Delete(caminhoInt);
                }
                catch (IOException e)
                {
                    // An IOException from the delete is passed on to the caller, and no ini is
                    // written.
                    throw e;
                }
            }

            var boini = new BOIniManager(caminhoInt);
            boini.WriteValue("AppHash", "HASH", hash);
            boini.WriteValue("AppEmail", "EMAIL", email);
        }

        /// <summary>
        /// Reads the pair written by SetHash and joins them with a comma, e.g. hash "ab12" and
        /// email "x@y" give "ab12,x@y". Missing keys leave their side of the comma with whatever
        /// ReadValue returns.
        /// </summary>
        public string GetHash(string arquivo)
        {
            var boini = new BOIniManager(arquivo);
            return boini.ReadValue("AppHash", "HASH") + "," + boini.ReadValue("AppEmail", "EMAIL");
        }

        public string GetEmail()
        {
            var boini = new BOIniManager(Directory.GetCurrentDirectory() + "\\Config.ini");
            return boini.ReadValue("AppConvenio115", "EMAIL");
        }

        /// <summary>
        /// Computes the two CNPJ check digits with the modulo-11 rule, from a base of up to 12
        /// digits. Worked example: base "112223330001" gives a weighted sum of 102. 102 % 11 = 3,
        /// so the first digit is 11-3 = 8. With that 8 appended, the sum is 120, and 120 % 11 = 10,
        /// so the second digit is 1. The result is "81".
        /// </summary>
        public string CalcularDigitoVerificador(string cnpj)
        {
            string num = "";
            string strDV = "";
            int[] mult1 = {5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2};
            int soma = 0;
            int resto = 0;
            num = cnpj;
            // More than 12 characters returns null. A shorter input is not padded: its digits take
            // the leftmost weights. A non-digit character makes Convert.ToInt32 throw
            // FormatException.
            if (num.Length > 12)
                return null;
            else
            {
                soma = 0;
                for (var i = 0; i < num.Length; i++)
                    soma = soma + (Convert.ToInt32(num.Substring(i, 1)) * mult1[i]);
                // A remainder of 0 or 1 gives digit 0. Remainders 2 to 10 give 11 minus the
                // remainder, so digits 9 down to 1.
                resto = soma % 11;
                if (resto < 2)
                    strDV += "0";
                else
                    strDV += (11 - resto).ToString();
                // prepara o CNPJ + primeiro DV para o cálculo do segundo DV
                num += strDV;
                // The second pass needs 13 weights, because the first check digit has been
                // appended to the 12-digit base.
                mult1 = new int[] {6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2};
                soma = 0;
                for (var i = 0; i < num.Length; i++)
                    soma = soma + (Convert.ToInt32(num.Substring(i, 1)) * mult1[i]);
                resto = soma % 11;
                if (resto < 2)
                    strDV += "0";
                else
                    strDV += (11 - resto).ToString();
                return strDV;
            }
        }

        /// <summary>
        /// Takes the CNPJ from the first 18 characters of the control file's first line, read as
        /// ISO-8859-1. Returns null when that line is missing or empty.
        /// </summary>
        public string ObterCNPJArquivo(FileInfo arquivoControle)
        {
            string linha = string.Empty;

            using (StreamReader arquivoIn =
                new StreamReader(arquivoControle.FullName, BOUtil.EncodingIso88591()))
            {
                // The reader is closed by the using block before parsing, so the file is not held
                // open while the value is converted.
                linha = arquivoIn.ReadLine();
                if (string.IsNullOrEmpty(linha))
                {
                    return null;
                }
            }

            // The first 18 characters are reduced to digits, converted to Int64 and padded to 14
            // digits. For example, "01.222.333/0001-81" becomes 1222333000181 and then
            // "01222333000181" again. A first line shorter than 18 characters makes Substring
            // throw.
            return string.Format("{0:00000000000000}",
                BOUtil.ConverteToInt64(
                    BOUtil.GetSomenteDigitos(linha.Substring(0, 18))));
        }

        /// <summary>
        /// Destination counterpart of SetDiretorioOrigemArquivos, with the same tpConv rule.
        /// </summary>
        public void SetDiretorioDestinoArquivos(string path, int tpConv)
        {
            var boini = new BOIniManager(Directory.GetCurrentDirectory() + "\\Config.ini");
            if (tpConv == 1)
                boini.WriteValue("AppConvenio115", "DIR_ARQUIVOS_DESTINO", path);
            else
                boini.WriteValue("AppConvenioCOTEPE_09", "DIR_ARQUIVOS_DESTINO", path);
        }

        /// <summary>
        /// Writes both directories into one convention section. tpConv 1 means Convenio 115 and
        /// anything else COTEPE 09. Errors come back in msgErro with false.
        /// </summary>
        public bool GravarDadosConfigINI(string dirArquivosOrigem, string dirArquivosDestino, int tpConv, out string msgErro)
        {
            msgErro = "";
            try
            {
                var boini = new BOIniManager(Directory.GetCurrentDirectory() + "\\Config.ini");
                if (tpConv == 1)
                {
                    boini.WriteValue("AppConvenio115", "DIR_ARQUIVOS_ORIGEM", dirArquivosOrigem);
                    boini.WriteValue("AppConvenio115", "DIR_ARQUIVOS_DESTINO", dirArquivosDestino);
                }
                else
                {
                    boini.WriteValue("AppConvenioCOTEPE_09", "DIR_ARQUIVOS_ORIGEM", dirArquivosOrigem);
                    boini.WriteValue("AppConvenioCOTEPE_09", "DIR_ARQUIVOS_DESTINO", dirArquivosDestino);
                }
            }
            catch (Exception ex)
            {
                msgErro = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks that the Destinatário, Mestre and Item siblings of a control file exist in the
        /// same folder. All missing files are reported together, each message ending in a newline.
        /// True means none is missing.
        /// </summary>
        public bool ValidarConjuntoArquivosMovimento(FileInfo arquctrl, out string msgErro)
        {
            msgErro = "";

            // Replace changes every "C.0" in the name, e.g. "DFABC2101NC.001" becomes
            // "DFABC2101ND.001". A name without "C.0" stays unchanged and matches the control file
            // itself, which exists.
            if (!File.Exists(Path.Combine(arquctrl.DirectoryName, (arquctrl.Name.Replace("C.0", "D.0")))))
                msgErro += string.Format("ERRO: Arquivo de Controle [{0}] não possui arquivo 'Destinatário' correspondente.",
                    arquctrl.Name) + Environment.NewLine;

            if (!File.Exists(Path.Combine(arquctrl.DirectoryName, (arquctrl.Name.Replace("C.0", "M.0")))))
                msgErro += string.Format(
                    "ERRO: Arquivo de Controle [{0}] não possui arquivo 'Mestre' correspondente.", arquctrl.Name) +
                           Environment.NewLine;

            if (!File.Exists(Path.Combine(arquctrl.DirectoryName, arquctrl.Name.Replace("C.0", "I.0"))))
                msgErro += string.Format("ERRO: Arquivo de Controle [{0}] não possui arquivo 'Item' correspondente.",
                    arquctrl.Name) + Environment.NewLine;


            return (msgErro.Equals(""));
        }

        /// <summary>
        /// toControle is created here and passed by ref so ProcessarArquivo can fill it.
        /// toConcessionaria and msgErro come straight from the business object.
        /// </summary>
        public bool ValidarArquivoControle(FileInfo arquivoControle, int versao, out TOControle toControle,
            out TOConcessionaria toConcessionaria, out string msgErro)
        {
            toControle = new TOControle();
            return BoCargaControle.ProcessarArquivo(arquivoControle, versao, ref toControle, out toConcessionaria,
                out msgErro);
        }

        /// <summary>
        /// COTEPE 09 version of the control-file check. It takes no layout version and returns its
        /// own control type.
        /// </summary>
        public bool ValidarArquivoControleCotepe09(FileInfo arquivoControle, out TOCotepe09Controle toControle,
            out string msgErro)
        {
            toControle = new TOCotepe09Controle();
            return BoCargaControle.ProcessarArquivoCotepe09(arquivoControle, ref toControle,
                out msgErro);
        }

        /// <summary>
        /// Validates the Destinatário file next to the control file, found with the same "C.0" to
        /// "D.0" rule. Its record count is returned in totalDestinatario.
        /// </summary>
        public bool ValidarArquivoDestinatario(FileInfo arquivoControle, int versao, out int totalDestinatario,
            out string msgErro)
        {
            return BoCargaDestinatario.ValidarArquivoDestinatario(
                arquivoControle.Directory + "\\" + arquivoControle.Name.Replace("C.0", "D.0"), versao,
                out totalDestinatario,
                out msgErro);
        }

        /// <summary>
        /// Validates the Mestre file found with "C.0" to "M.0" and returns its parsed data and
        /// record count.
        /// </summary>
        public bool ValidarArquivoMestre(FileInfo arquivoControle, int versao, out TOMestre toMestre,
            out int totalMestre,
            out string msgErro)
        {
            return BoCargaMestre.ValidarArquivoMestre(arquivoControle.Directory + "\\" + arquivoControle.Name.Replace("C.0", "M.0"), 
                versao, out toMestre, out totalMestre, out msgErro);
        }

        /// <summary>
        /// Validates the Item file found with "C.0" to "I.0" and returns its parsed data and record
        /// count.
        /// </summary>
        public bool ValidarArquivoItem(FileInfo arquivoControle, int versao, out TOItem toItem, out int totalItem,
            out string msgErro)
        {
            return BoCargaItem.ValidarArquivoItem(arquivoControle.Directory + "\\" + arquivoControle.Name.Replace("C.0", "I.0"),
                versao, out toItem, out totalItem, out msgErro);
        }

        /// <summary>
        /// Takes the objects and counts from the control, Destinatário, Mestre and Item checks and
        /// passes them on for cross-file checks. The import receipt is passed by ref so the
        /// business object can fill it.
        /// </summary>
        public bool ValidarConsistenciasArquivos(
            TOControle toControle,
            TOConcessionaria toConcessionaria,
            TOMestre toMestre,
            TOItem toItem,
            int totalDestinatario,
            int totalMestre,
            int totalItem,
            ref TOReciboImportacao toReciboImportacao,
            out string msgErro)
        {
            return BoTransferenciaArquivo.ValidarConsistenciasArquivos(
                toControle,
                toConcessionaria,
                toMestre,
                toItem,
                totalDestinatario,
                totalMestre,
                totalItem,
                ref toReciboImportacao,
                out msgErro);
        }

        /// <summary>
        /// Forwards the state-registration check for the control file's cfdf value.
        /// </summary>
        public bool ValidarInscricaoEstadualArquivoControle(string cfdf, out string msgErro)
        {
            return BoTransferenciaArquivo.ValidarInscricaoEstadualArquivoControle(cfdf, out msgErro);
        }

        /// <summary>
        /// Forwards the comparison of the given CNPJ with the control file, for the given layout
        /// version.
        /// </summary>
        public bool ValidarCnpjArquivoControle(string cnpjInformado, FileInfo arquivoControle, int versao,
            out string msgErro)
        {
            return BoTransferenciaArquivo.ValidarCnpjArquivoControle(cnpjInformado, arquivoControle, versao,
                out msgErro);
        }

        public bool ValidarCnpjArquivoControleCotepe09(string cnpjInformado, FileInfo arquivoControle,
            out string msgErro)
        {
            return BoTransferenciaArquivo.ValidarCnpjArquivoControleCotepe09(cnpjInformado, arquivoControle,
                out msgErro);
        }

        /// <summary>
        /// Returns the control file's CNPJ as read by the business object. Any problem is reported
        /// in msgErro.
        /// </summary>
        public string ResgataCnpjArquivoControle(string arquivoControle, out string msgErro)
        {
            return BoTransferenciaArquivo.GetCnpjArquivoControle(arquivoControle, out msgErro);
        }

        /// <summary>
        /// Forwards to ParticionarArquivoOtimizado. The new name and destination folder are passed
        /// unchanged.
        /// </summary>
        public bool ParticionarArquivo(FileInfo arquivo, string novoNomeArquivo, string dirArquivosDestino,
            out string msgErro)
        {
            return BoTransferenciaArquivo.ParticionarArquivoOtimizado(arquivo, novoNomeArquivo, dirArquivosDestino,
                out msgErro);
        }

        /// <summary>
        /// Compression, encryption and transfer below are plain pass-throughs. Their results and
        /// messages come only from BOTransferenciaArquivo.
        /// </summary>
        public bool CompactarArquivo(string arquivo, string dirArquivosCriptografados, out string msgErro)
        {
            return BoTransferenciaArquivo.CompactarArquivo(arquivo, dirArquivosCriptografados, out msgErro);
        }

        public bool CriptografarArquivo(string arquivo, string cnpj, string dirArquivosCriptografados,
            out string msgErro)
        {
            return BoTransferenciaArquivo.CriptografarArquivo(arquivo, cnpj, dirArquivosCriptografados, out msgErro);
        }

        public bool TransferirArquivo(string cnpj, string dirArquivosCriptografados, string hashArquivo, string email,
            out string msgErro)
        {
            return BoTransferenciaArquivo.TransferirArquivo(cnpj, dirArquivosCriptografados, hashArquivo, email,
                out msgErro);
        }

        /// <summary>
        /// Convention 115 transfer returns a list of errors instead of a single message. movserro
        /// is passed by ref so the business object can update it.
        /// </summary>
        public bool TransferirArquivoConvenio115(string dirArquivosCriptografados, string email, string versapp, IProgresso progresso, out List<string> lstErros, ref int movserro)
        {
            return BoTransferenciaArquivo.TransferirArquivoConvenio115(dirArquivosCriptografados, email, versapp, progresso, out lstErros, ref movserro);
        }

        /// <summary>
        /// COTEPE 09 transfer has the same shape but reports a single message string.
        /// </summary>
        public bool TransferirArquivoCotepe09(string dirArquivosCriptografados, string email, string versapp, IProgresso progresso, out string msgErro, ref int movserro)
        {
            return BoTransferenciaArquivo.TransferirArquivoCotepe09(dirArquivosCriptografados, email, versapp, progresso, out msgErro, ref movserro);
        }

        /// <summary>
        /// Returns a dictionary from the business object, keyed by string with a bool for each
        /// entry, for the given file and file type.
        /// </summary>
        public Dictionary<string, bool> VerificaArquivoJaEnviado(string arquivo, out string msgErro, TipoArquivo tipoArquivo)
        {
            return BoTransferenciaArquivo.VerificaArquivoJaEnviado(arquivo, out msgErro, tipoArquivo);
        }

        /// <summary>
        /// Forwards the certificate, file names, CNPJ and destination to the business object that
        /// builds the certificate file.
        /// </summary>
        public bool CriarArquivoCertificadoDigital(X509Certificate2 cert, string arquivo, string novoNomeArquivo,
            string cnpj,
            string dirArquivosDestino, out string msgErro)
        {
            return BoTransferenciaArquivo.CriarArquivoCertificadoDigital(cert, arquivo, novoNomeArquivo, cnpj,
                dirArquivosDestino, out msgErro);
        }

        public bool RegistrarTransferencia(string arquivo, string cnpj, out string msgErro)
        {
            return BoTransferenciaArquivo.RegistrarTransferencia(arquivo, cnpj, out msgErro);
        }

        /// <summary>
        /// Returns the layout version worked out by the business object from the file name. Errors
        /// are written to msgerro.
        /// </summary>
        public int RetornaVersaoArquivo(string nomearq, ref string msgerro)
        {
            return BoTransferenciaArquivo.RetornaVersaoArquivo(nomearq, ref msgerro);
        }

        public ConsultaCondicaoResponse ConsultaCondicaoArquivo(string nomecontr, string tipo, int versao,
            ref string msgErro)
        {
            return BoTransferenciaArquivo.ConsultaCondicaoArquivo(nomecontr, tipo, versao, ref msgErro);
        }

        /// <summary>
        /// Forwards the movement-sequence check for convention 115, using the list of files already
        /// transferred.
        /// </summary>
        public bool ValidaSequenciaMovimentoC115(string arqucontr, int versao,
            List<TOArquivoTransferido> lstarqus, ref string msgerro)
        {
            return BoTransferenciaArquivo.ValidaSequenciaMovimentoC115(arqucontr, versao, lstarqus, ref msgerro);
        }
        
        public bool ValidaSequenciaMovimentoC09(string arqucontr, int versao,
            List<TOArquivoTransferido> lstarqus, ref string msgerro)
        {
            return BoTransferenciaArquivo.ValidaSequenciaMovimentoC09(arqucontr, versao, lstarqus, ref msgerro);
        }

        /// <summary>
        /// Only versions 100000 and 200000 are known. Any other version fails at once. For a known
        /// version, the checks run in order and only the first failure is reported.
        /// </summary>
        public bool ValidarNomeArquivoConvenio115(string nomeArquivo, int versao, out string msgErro)
        {
            msgErro = "";

            switch (versao)
            {
                case 100000:
                    break;
                case 200000:
                    break;
                default:
                    msgErro = string.Format("ERRO: Arquivo {0} não possui um layout identificável!", nomeArquivo) +
                              Environment.NewLine;
                    break;
            }
            if (string.IsNullOrEmpty(msgErro) && versao == 100000)
            {
                // Version 100000 names have 15 characters. Index 9 is N or S, in either case, and
                // the name starts with an uppercase "DF". Example: "DFABC2101NC.001" passes.
                if (nomeArquivo.Length != 15)
                {
                    msgErro = string.Format("ERRO: Arquivo {0} não segue padrão DF???aamm<N/S><C/M/I/D>.999", nomeArquivo) +
                             Environment.NewLine;
                }
                else if (nomeArquivo.Substring(9, 1).ToUpper().Equals("N") == false &&
                    nomeArquivo.Substring(9, 1).ToUpper().Equals("S") == false)
                {
                    msgErro = string.Format("ERRO: Arquivo {0} não é do tipo 'N' ou 'S'!", nomeArquivo) + Environment.NewLine;
                }
                else if (!nomeArquivo.Substring(0, 2).Equals("DF"))
                {
                    msgErro = string.Format("ERRO: Arquivo {0} não possui sigla DF no nome!", nomeArquivo) + Environment.NewLine;
                }
            }
            if (string.IsNullOrEmpty(msgErro) && versao == 200000)
            {
                // Version 200000 names have 33 characters, and index 25 must be N or S. In
                // "DF99999999999999MMSSSAAMMSNNT.000" that is the S right after AAMM.
                if (nomeArquivo.Length != 33)
                {
                    msgErro = string.Format("ERRO: Arquivo {0} não segue o padrão: UF|CNPJ|Modelo|Série|Ano|Mês|Status|Tipo|Volume (Ex: DF99999999999999MMSSSAAMMSNNT.000)", nomeArquivo) +
                              Environment.NewLine;
                }
                else if (nomeArquivo.Substring(25, 1).ToUpper().Equals("N") == false 
                    && nomeArquivo.Substring(25, 1).ToUpper().Equals("S") == false)
                {
                    msgErro = string.Format("ERRO: Arquivo {0} não é do tipo 'N' ou 'S'!", nomeArquivo) +
                              Environment.NewLine;
                }
                else if (!nomeArquivo.Substring(0, 2).Equals("DF"))
                {
                    msgErro = string.Format("ERRO: Arquivo {0} não possui sigla DF no nome!", nomeArquivo) +
                              Environment.NewLine;
                }
            }

            return string.IsNullOrEmpty(msgErro);
        }

        /// <summary>
        /// Checks only that the name has 26 characters and ends in ".txt" in any case. Its content
        /// is not examined. msgErro is set on every path, including success.
        /// </summary>
        public bool ValidarNomeArquivoCotepe09(string nomeArquivo, out string msgErro)
        {
            if (nomeArquivo.Length != 26)
            {
                msgErro = string.Format("Arquivo {0} não segue padrão CNPJ + aamm<C><N/S>.txt", nomeArquivo);
                return false;
            }

            if (!nomeArquivo.ToUpper().EndsWith(".TXT"))
            {
                msgErro = string.Format("Arquivo {0} não extensão .txt!", nomeArquivo);
                return false;
            }

            msgErro = "";
            return true;
        }

        /// <summary>
        /// Copies the file through the business object, which receives the full path, the name and
        /// the destination folder.
        /// </summary>
        public void CopiarArquivo(string arquivoFullName, string arquivoName, string dirArquivosDestino)
        {
            BoTransferenciaArquivo.CopiarArquivo(arquivoFullName, arquivoName, dirArquivosDestino);
        }

        /// <summary>
        /// Forwards the current version. The business object can set msgerro and the returned
        /// version through ref.
        /// </summary>
        public bool VerificaSeExisteAtualizacao(string versao, ref string msgerro, ref string versret)
        {
            return BoTransferenciaArquivo.VerificaAtualizacao(versao, ref msgerro, ref versret);
        }
    }
}
