/*
 * Static helpers, most of them string extension methods, that parse fixed-width text fields into
 * numbers and dates, check CNPJ and DF state registration check digits, format document numbers,
 * hash and zip files, and read version strings. The numeric and date parsers never throw: failed
 * input becomes 0 or DateTime.MinValue, so callers must read those values as "no value".
 * ConverteVersaoNumero and NormalizaVersao share the seven-digit version layout fixed by
 * VERSAO_BASE and VERSAO_BASE_T. ArquivoDisponivel polls AbreArquivo until a file can be opened
 * exclusively. The only shared state is the public versaoTeste flag, which any caller can change
 * for the whole process.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Ionic.Zip;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    public static class BOUtil
    {
        public static bool versaoTeste = false;
        /// <summary>
        /// Text form of VERSAO_BASE; NormalizaVersao returns it for empty input or when a packed
        /// version does not have seven digits.
        /// </summary>
        public const string VERSAO_BASE_T = "1.0.00.000";
        public const Int64 VERSAO_BASE = 1000000;
        
        
        /// <summary>
        /// Builds a new XmlSerializer for objType on every call and reads the whole string; the
        /// caller must cast the result, and malformed XML or a type mismatch comes back as the
        /// serializer's exception.
        /// </summary>
        public static object Deserialize(this string xmlString, Type objType)
        {
            var xmlSerializer = new System.Xml.Serialization.XmlSerializer(objType);
            object res;

            using (var reader = new StringReader(xmlString))
            {
                res = xmlSerializer.Deserialize(reader);
            }
            return res;
        }

        // SUBSTRING - Aplica uma Substring(), porém verifica primeiro se o tamanho da string informada não irá excede-la no tamanho
        public static string SUBSTRING(this string s, int posInicial, int tamanhoMaximo)
        {
            // Clamps only the length: "ABCDE".SUBSTRING(2, 10) gives "CDE", but a posInicial past
            // the end of the string still makes Substring throw; null gives an empty string.
            if (s == null)
            {
                return "";

            }
            else if (s.Length < (posInicial + tamanhoMaximo))
            {
                return s.Substring(posInicial, s.Length - posInicial);
            }
            else
            {
                return s.Substring(posInicial, tamanhoMaximo);
            }
        }

        /// <summary>
        /// Retries AbreArquivo once a second and checks the counter after each sleep, so it gives
        /// up after 601 failed attempts, about ten minutes, blocking the calling thread the whole
        /// time.
        /// </summary>
        public static bool ArquivoDisponivel(FileInfo arquivo)
        {
            int i = 0;

            while (!AbreArquivo(arquivo))
            {
                System.Threading.Thread.Sleep(1000);
                if (++i > 600) return false; //10 min de espera
            }
            return true;
        }

        /// <summary>
        /// Tests availability by opening the file read-write with FileShare.None, which fails while
        /// any other handle is open. Only IOException counts as busy: a missing file raises
        /// FileNotFoundException, an IOException, so ArquivoDisponivel waits out the full timeout
        /// for it, while access-denied errors propagate.
        /// </summary>
        private static bool AbreArquivo(FileInfo arquivo)
        {
            FileStream stream = null;

            try
            {
                stream = arquivo.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                return false;
            }
            finally
            {
                // The probe stream is closed at once so that the check itself does not leave the
                // file locked.
                if (stream != null)
                    stream.Close();
            }

            //Quando o arquivo esta em processamento ocorre excecao. Fluxo continua daqui apenas se o arquivo nao esta sendo processado no momento

            return true;
        }

        public static string GetSomenteDigitos(this string numero)
        {
            // Keeps only characters that match \d, e.g. "12.345-6" becomes "123456"; null input
            // makes Regex.Replace throw.
            return Regex.Replace(numero, @"[^\d]", "");
        }

        /// <summary>
        /// Returns 0 for unparsable or out-of-range text, so a result of 0 cannot be told apart
        /// from a real zero; Convert.ToInt32 also turns null into 0.
        /// </summary>
        public static Int32 ConverteToInt32(this string numero)
        {
            try
            {
                return Convert.ToInt32(numero);
            }
            catch (System.Exception)
            {
                return 0;
            }
        }

        public static Int64 ConverteToInt64(this string numero)
        {
            try
            {
                return Convert.ToInt64(numero);
            }
            catch (System.Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the text as an integer with implied decimals: "12345" with decimais 2 gives 12345
        /// / 100 = 123.45. Bad input already becomes 0 in ConverteToInt64.
        /// </summary>
        public static double ConverteToDouble(this string numero, byte decimais)
        {
            try
            {
                return (ConverteToInt64(numero)/Math.Pow(10, decimais));
            }
            catch (System.Exception)
            {

                return 0;
            }
        }

        /// <summary>
        /// Reorders the compact masks into day/month/year and parses the result with pt-BR rules.
        /// The mask is case-insensitive, and any other mask passes data to DateTime.Parse
        /// unchanged. For "aaaammdd", characters 6-7 become the day, 4-5 the month and 0-3 the
        /// year. Short strings, a null argument or an invalid date all return DateTime.MinValue.
        /// </summary>
        public static DateTime ConverteToDateTime(string data, string mascara)
        // converte 'AAAAMMDD' ou 'AAAA-MM-DD' ou 'DDMMAAAA' em data
        {
            try
            {
                IFormatProvider cultura = new CultureInfo("pt-BR", true);

                string dataAjustada;

                switch (mascara.ToLower())
                {
                    case "ddmmaaaa":
                    case "ddmmyyyy":
                        dataAjustada = data.Substring(0, 2) + "/" + data.Substring(2, 2) + "/" + data.Substring(4, 4);
                        break;
                    case "aaaammdd":
                    case "yyyymmdd":
                        dataAjustada = data.Substring(6, 2) + "/" + data.Substring(4, 2) + "/" + data.Substring(0, 4);
                        break;
                    default:
                        dataAjustada = data;
                        break;
                }

                return DateTime.Parse(dataAjustada, cultura);
            }
            catch (System.Exception)
            {
                return System.DateTime.MinValue;
            }
        }

        /// <summary>
        /// Writes nomeArquivo + ".zip" holding the one file at the archive root, since the
        /// directory path is empty. The original is deleted only after Save returns and only when
        /// apagaOriginal is true, so an exception in AddFile or Save leaves it in place.
        /// </summary>
        public static void CompactarArquivo(string nomeArquivo, bool apagaOriginal)
        {
            using (var zip = new ZipFile())
            {
                zip.AddFile(nomeArquivo, "");
                zip.Save(nomeArquivo + ".zip");
            }

            if (apagaOriginal)
            {
                File.Delete(nomeArquivo);
            }
        }

        /// <summary>
        /// Mod-11 check, traced for 11.222.333/0001-81: the first 12 digits weighted 5..2, 9..2 sum
        /// to 102, 102 % 11 = 3, so the first digit is 11 - 3 = 8; the 13 digits weighted 6..2,
        /// 9..2 sum to 120, 120 % 11 = 10, so the second digit is 1. "81" matches, so the result is
        /// true. Punctuation is removed first, so formatted and bare input give the same result.
        /// </summary>
        public static Boolean ValidarCNPJ(this string cnpj)
        // verifica se o CNPJ informado é válido
        {
            if (String.IsNullOrEmpty(cnpj)) return false;
            
            // Elimina o caracteres "ponto", "barra", "hífen" e outros que não sejam numéricos
            cnpj = Regex.Replace(cnpj, @"[^\d]", "");

            // verifica se o tamanho do CNPJ é difernete de 14 caracteres
            if (cnpj.Length != 14) {
                return false;
            }

            // multiplicadores usados para validar o prieiro digito verificador
            int[] mtp1 = new int[] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

            // multiplicadores usados para validar o segundo digito verificador
            int[] mtp2 = new int[] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

            // pega as primeiras 12 posições do cnpj
            string radical = cnpj.Substring(0, 12);
            
            // Cria uma variável para realizar os cálculos
            int soma = 0;

            // Processa o calculo de acordo com o multiplicador 1
            for (int i = 0; i < 12; i++) {
                soma += int.Parse(radical[i].ToString()) * mtp1[i];
            }

            // verifica o primeiro digito verificador
            radical += ((soma % 11) < 2) ? 0 : 11 - (soma % 11);

            // Cria uma variável para realizar os cálculos
            soma = 0;

            // processa o calculo de acordo com o multiplicador 2
            for (int i = 0; i < 13; i++) {
                soma += int.Parse(radical[i].ToString()) * mtp2[i];
            }

            // recalcula o primeiro digito verificador e o segundo digito verificador
            radical += ((soma % 11) < 2) ? 0 : 11 - (soma % 11);

            // retorna o resultado dizendo se ele é valido ou não
            return cnpj.Substring(12, 2) == radical.Substring(12, 2);
        }


        public static string MesExtenso(int mes) {
            
            // Months 1 to 12 map to Portuguese names written without accents, e.g. 3 gives
            // "Marco"; any other value returns the text "Mes Invalido" and does not throw.
            var meses = "Janeiro|Fevereiro|Marco|Abril|Maio|Junho|Julho|Agosto|Setembro|Outubro|Novembro|Dezembro";
            
            if (mes >= 1 && mes <= 12) 
                return meses.Split('|')[mes-1];
            else
                return "Mes Invalido";
            
        }

        public static string FormatarCNPJ(string cnpj)
        {
            // Convert.ToInt64 drops leading zeros and the zero placeholders in the format put them
            // back, so "01234567000189" prints as "01.234.567/0001-89"; text with punctuation or
            // other non-digits throws.
            return String.Format(@"{0:00\.000\.000\/0000\-00}", Convert.ToInt64(cnpj));
        }

        public static string FormatarCFDF(string cfdf)
        {
            // Same pattern with a three-digit block before the hyphen. It goes through
            // ConverteToInt64, so invalid text becomes 0 and prints as "00.000.000/000-00" without
            // throwing.
            return String.Format(@"{0:00\.000\.000\/000\-00}", BOUtil.ConverteToInt64(cfdf));
        }

        public static string GetLoginRede()
        {
            try
            {
                // Returns the current user name, "ERRO!" when that is empty, or the exception
                // message when reading it fails, so the result is never null.
                return String.IsNullOrEmpty(System.Environment.UserName) ? "ERRO!" : System.Environment.UserName;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Needs at least 13 characters, all digits where the check reads them, or Substring and
        /// int.Parse throw. The value must start with "07"; then two mod-11 digits are computed
        /// with weights 2 to 9 cycling from the right. Example 0730000100109: the first 11 digits
        /// weigh to 34, and 34 % 11 = 1 &lt; 2 gives digit 0; the first 12 weigh to 46, and 46 % 11
        /// = 2 gives 9. "09" matches characters 12-13, so the result is true.
        /// </summary>
        public static bool ValidarInscricaoEstadualDF(string ie)
        {
            if (ie.Substring(0, 2) != "07")
            {
                return false;
            }
            
            var ieSomenteDigitos = ie.Substring(0,13);
            var acum = 0;
            var peso = 2;
            var tam = 11;
            var result = 0;

            // Walks positions 11 down to 1; the weight starts at 2 on the rightmost digit and
            // wraps from 9 back to 2.
            for (var i = tam; i >= 1; i += -1)
            {
                result = int.Parse(ieSomenteDigitos.Substring(i - 1, 1));
                result *= peso;
                acum += result;
                peso++;

                if (peso > 9)
                {
                    peso = 2;
                }
            }

            var resto = acum % 11;

            // When resto >= 2, 11 - resto lies between 2 and 9, so the digit text is always one
            // character and the trailing Substring keeps that character.
            var dig = (resto < 2 ? "0" : Convert.ToString(11 - resto)).Substring((resto < 2 ? "0" : Convert.ToString(11 - resto)).Length - 1);
            
            acum = 0;
            peso = 2;
            tam = 12;

            // The second digit is computed over the first 12 input characters, so it uses the
            // first check digit as the caller wrote it, not dig.
            for (var i = tam; i >= 1; i += -1)
            {
                result = int.Parse(ieSomenteDigitos.Substring(i - 1, 1));
                result *= peso;
                acum += result;
                peso++;

                if (peso > 9)
                {
                    peso = 2;
                }
            }

            resto = (acum % 11);
            var dig2 = (resto < 2 ? "0" : Convert.ToString(11 - resto)).Substring((resto < 2 ? "0" : Convert.ToString(11 - resto)).Length - 1);

            // True only when both computed digits equal the 12th and 13th input characters.
            return ie.Substring(0, 11) + dig + dig2 == ie.Substring(0, 13);
        }

        public static string Substring2(this string s, int posInicial, int tamanhoMaximo)
        {
            // Same clamping as SUBSTRING: null gives "", a length past the end is cut to the
            // remainder, and a start past the end throws.
            if (s == null)
            {
                return "";

            }
            else if (s.Length < (posInicial + tamanhoMaximo))
            {
                return s.Substring(posInicial, s.Length - posInicial);
            }
            else
            {
                return s.Substring(posInicial, tamanhoMaximo);
            }
        }
        public static void EnviarEmail(string To, string assunto, string mensagemHTML)
        {
            // Sends mensagemHTML as an HTML body, since the later IsBodyHtml = true overrides the
            // first assignment, from a fixed sender through a fixed SMTP host. Every exception,
            // including an invalid To address, is caught and dropped, so the caller gets no sign
            // of failure.
            try
            {
                using var email = new MailMessage();
                email.IsBodyHtml = false;
                email.Body = mensagemHTML;
                email.Subject = assunto;
                email.From = new MailAddress("nao-responda@transmissor.example");

                email.IsBodyHtml = true;

                email.To.Add(To);

                using var client = new SmtpClient("smtp.transmissor.example");
                client.Send(email);
            }
            catch (Exception)
            {
            }
           
        }
        public static string ConverteParaHexa(string input)
        {
            // Appends each UTF-16 code unit as uppercase hex without padding, so "A" adds "41" and
            // a tab adds only "9"; the number of output characters per input character varies.
            // Null input throws.
            char[] charValues = input.ToCharArray();                                            
            string hexOutput = String.Empty;
            foreach (char caractere in charValues)
            {
                hexOutput += String.Format("{0:X}", Convert.ToInt32(caractere));
            }
            return hexOutput;
        }

        #region Validar NUMEROS INTEIRO E DECIMAL
        public static bool EhInteiroValido(this string num)
        {
            int result = 0;
            // Wraps int.TryParse with current-culture rules; null, empty or out-of-range text
            // returns false.
            if (int.TryParse(num, out result))
                return true;
            else
                return false;
        }

        public static bool EhInteiroLongoValido(this string num)
        {
            long result = 0;
            if (long.TryParse(num, out result))
                return true;
            else
                return false;
        }

        public static bool EhDecimalValido(this string num)
        {
            // Uses the same 64-bit integer test as EhInteiroLongoValido, which is how ParaDecimal
            // and ParaDecimalDuplo read their text before scaling it.
            long result = 0;
            if (long.TryParse(num, out result))
                return true;
            else
                return false;
        }

        public static bool EhDataHoraValida(this string sequenc, string mascara)
        {
            DateTime result = new DateTime();
            // mascara is an exact .NET format string such as "yyyyMMdd", read with the current
            // culture; null or text that does not match returns false.
            if (DateTime.TryParseExact(sequenc, mascara, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal, out result))
                return true;
            else
                return false;
        }
        #endregion

        #region Obter valor destas variáveis já validado

        public static string RecortaTexto(this string sequ, int pos, int tam)
        {
            // Like SUBSTRING, but a start past the end returns the whole input and does not throw:
            // "ABC".RecortaTexto(5, 2) gives "ABC", while "ABCDE".RecortaTexto(3, 5) gives "DE".
            // Null gives "", and empty stays empty.
            if (!string.IsNullOrEmpty(sequ) && sequ.Length >= pos)
            {
                if (sequ.Length < (pos + tam))
                    return sequ.Substring(pos, sequ.Length - pos);
                else
                    return sequ.Substring(pos, tam);
            }
            else if (sequ == null)
                return "";
            else
                return sequ;
        }


        public static int ParaInteiro(this string num)
        {
            int result = 0;
            // Returns the parsed value, or 0 when TryParse fails.
            if (int.TryParse(num, out result))
                return result;
            else
                return 0;
        }

        public static long ParaInteiroLongo(this string num)
        {
            long result = 0;
            if (long.TryParse(num, out result))
                return result;
            else
                return 0;
        }

        public static double ParaDecimalDuplo(this string num, int dec)
        {
            long result = 0;
            // Parses as long and then divides by 10^dec: "12345" with dec 2 gives 123.45;
            // unparsable text gives 0.
            bool ok = long.TryParse(num, out result);
            return Convert.ToDouble((ok ? result : 0) / Math.Pow(10, dec));
        }

        public static decimal ParaDecimal(this string num, int dec)
        {
            long result = 0;
            // Same scaling, but the division is done in double and the result is then converted to
            // decimal: "12345" with 2 gives 123.45m.
            bool ok = long.TryParse(num, out result);
            return Convert.ToDecimal((ok ? result : 0) / Math.Pow(10, dec));
        }

        public static DateTime ParaDataHora(this string sequenc, string mascara)
        {
            DateTime result = new DateTime();
            // Returns DateTime.MinValue when the text does not match mascara exactly.
            if (DateTime.TryParseExact(sequenc, mascara, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal, out result))
                return result;
            else
                return DateTime.MinValue;
        }

        public static string SomenteNumero(this string numero)
        {
            // Removes each character that Char.IsNumber rejects. The index moves on only when a
            // character is kept, so the character that slides into place after a removal is still
            // tested. Null throws. Char.IsNumber also accepts numeric characters that are not
            // decimal digits, which the \d test in GetSomenteDigitos removes.
            int i = 0;
            while (i < numero.Length)
            {
                if (!(Char.IsNumber(numero[i])))
                {
                    numero = numero.Remove(i, 1);
                }
                else
                {
                    i += 1;
                }
            }
            return numero;
        }

        public static String GerarHashArquivo(string nomearq)
        {
            // Reads the whole file into memory and returns its MD5 as 32 hex characters.
            return GerarHashMD5(File.ReadAllBytes(nomearq));
        }

        public static String GerarHashMD5(string texto)
        {
            // Hashes the ISO-8859-1 bytes of texto, so the result equals GerarHashArquivo for a
            // file that holds the same text saved in that encoding.
            return GerarHashMD5(EncodingIso88591().GetBytes(texto));
        }

        private static String GerarHashMD5(byte[] buffer)
        {
            byte[] messageDigest = MD5.Create().ComputeHash(buffer);
            StringBuilder sb = new StringBuilder();

            // Each of the 16 digest bytes becomes two hex digits, giving 32 characters.
            for (int i = 0; i < messageDigest.Length; i++)
                sb.Append(messageDigest[i].ToString("x2"));

            return sb.ToString().ToLower();
        }

        public static Encoding EncodingIso88591()
        {
            return Encoding.GetEncoding("iso-8859-1");
        }

        /// <summary>
        /// Calcula o hash total do arquivo
        /// </summary>
        /// <param name="caminhoArquivo">caminho do arquivo textoa a ser processado</param>
        /// <returns></returns>
        public static string GerarHashArquivoReceptor(string caminhoArquivo)
        {
            StringBuilder sb = new StringBuilder();
            // Streams the file through SHA-512 without loading it whole and returns 128 lowercase
            // hex characters; a missing file throws from the FileStream constructor.
            using (FileStream fs = new FileStream(caminhoArquivo, FileMode.Open, FileAccess.Read))
            {
                HashAlgorithm sha512 = new SHA512CryptoServiceProvider();
                if (sha512 != null)
                {
                    byte[] data = sha512.ComputeHash(fs);
                    for (int i = 0; i < data.Length; i++)
                        sb.Append(data[i].ToString("x2"));                    
                }                
                sha512.Clear();
            }
            return sb.ToString();
        }

        public static long ConverteVersaoNumero(string versao)
        {
            string[] partesVersao = versao.Split('.');
           

            string strVersao = partesVersao.Length>0 ? partesVersao[0] : "1";
            strVersao += partesVersao.Length > 1 ? partesVersao[1] : "0";
            strVersao += partesVersao.Length > 2 ? partesVersao[2].PadLeft(2, '0') : "00";
            strVersao += partesVersao.Length > 3 ? partesVersao[3].PadLeft(3, '0') : "000";
            
            if (strVersao.Length != 7) return VERSAO_BASE;

            Int64 iVersao = VERSAO_BASE;

            if (!Int64.TryParse(strVersao, out iVersao)) return VERSAO_BASE;

            return iVersao;
        }

        public static string CriaPastaSeNaoExistir(string diret)
        {
            // Returns diret unchanged after making sure the directory exists, so the call can be
            // used inline in a path expression.
            if (!Directory.Exists(diret)) Directory.CreateDirectory(diret);

            return diret;
        }

        public static string RetornaPastaPadrao(string diret)
        {
            // Resolves diret against the application base directory and creates the folder if it
            // is missing.
            string diretorio = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, diret);
            BOUtil.CriaPastaSeNaoExistir(diretorio);
            return diretorio;
        }

        public static string NormalizaVersao(string versao)
        {
            versao = !string.IsNullOrEmpty(versao) ? versao : BOUtil.VERSAO_BASE_T;

            versao = BOUtil.ConverteVersaoNumero(versao).ToString();

            if (versao.Length != 7)
            {
                return VERSAO_BASE_T;
            }

            return versao.Substring(0, 1) + "." + versao.Substring(1, 1) + "." + versao.Substring(2, 2) + "." + versao.Substring(4, 3);
        }

        public static bool IsAvailableNetworkActive()
        {
            // True only if some interface is up, is neither tunnel nor loopback, has no "virtual"
            // in its name or description, and has both received and sent IPv4 bytes.
            // GetIsNetworkAvailable is checked first and ends the test early.
            if (!NetworkInterface.GetIsNetworkAvailable())
                return false;

            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(face => face.OperationalStatus == OperationalStatus.Up)
                .Where(face => face.NetworkInterfaceType != NetworkInterfaceType.Tunnel &&
                               face.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Where(face => !face.Name.ToLower().Contains("virtual") && !face.Description.ToLower().Contains("virtual"))
                .Select(face => face.GetIPv4Statistics())
                .Any(statistics => statistics.BytesReceived > 0 && statistics.BytesSent > 0);

            
        }
      



       
        public static string DataVersao(this string arquivo)
        {
            // Returns the file's creation date as day/month/year, using the current culture's date
            // separator, or a fixed default string when the path is empty or the file does not
            // exist.
            if (string.IsNullOrEmpty(arquivo) || !File.Exists(arquivo)) return "01/01/2018";
            
            var file = new FileInfo(arquivo);
            
            return file.CreationTime.ToString("dd/MM/yyyy");
            
        }
        #endregion
    }
}
