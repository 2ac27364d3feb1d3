/*
 * Encrypts and decrypts strings with DES, using the first eight characters of a given key in code
 * page 1252 and a fixed static IV, and applies this line by line to text files. EncryptFile writes
 * a version header line and then one Base64 cipher line per input line into fileName + ".rsa".
 * DecryptFile checks that header against GetVersion and writes the plain lines to the name with
 * its last four characters removed. A round trip works only when both sides use the same key, the
 * same GetVersion text and the same ISO-8859-1 file encoding.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    public class BORsa
    {
        /// <summary>
        /// Code page 1252 converts both the key and the plaintext between strings and bytes, so
        /// characters outside that code page do not survive a round trip.
        /// </summary>
        private readonly Encoding encoding;

        //chave no formato DES
        private readonly byte[] key;

        //parametros de inicialização
        private static readonly byte[] iv = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

        public BORsa(string encryptionKey)
        {
            // Only the first eight characters are used, so keys sharing that prefix encrypt
            // identically. Shorter keys are rejected because DES needs exactly 8 key bytes, and
            // 1252 gives one byte per character.
            if (encryptionKey.Length < 8)
                throw new InvalidOperationException("Tamanho da chave deve ser igual ou superior a '8'!");

            encoding = Encoding.GetEncoding(1252);
            key = encoding.GetBytes(encryptionKey.Substring(0, 8));
        }

        /// <summary>
        /// Criptografa uma string
        /// </summary>
        public String Encrypt(String stringToEncrypt)
        {
            try
            {
                using (var des = new DESCryptoServiceProvider())
                {
                    var inputByteArray = encoding.GetBytes(stringToEncrypt);

                    using (var mStream = new MemoryStream())
                    {
                        using (var cStream = new CryptoStream(mStream, des.CreateEncryptor(key, iv), CryptoStreamMode.Write))
                        {
                            cStream.Write(inputByteArray, 0, inputByteArray.Length);
                            // FlushFinalBlock writes the padded last block before the memory
                            // stream is read; without it the final block would be missing from the
                            // output.
                            cStream.FlushFinalBlock();
                            return Convert.ToBase64String(mStream.ToArray());
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, such as a null input, returns an empty string instead of throwing.
                // Real output is never empty, because padding always produces at least one 8-byte
                // block.
                return "";
            }
        }

        /// <summary>
        /// Decriptografa uma string
        /// </summary>
        public String Decrypt(String stringToDecrypt)
        {
            try
            {
                using (var des = new DESCryptoServiceProvider())
                {
                    var inputByteArray = Convert.FromBase64String(stringToDecrypt);

                    using (var mStream = new MemoryStream())
                    {
                        using (var cStream = new CryptoStream(mStream, des.CreateDecryptor(key, iv), CryptoStreamMode.Write))
                        {
                            cStream.Write(inputByteArray, 0, inputByteArray.Length);
                            cStream.FlushFinalBlock();
                            return encoding.GetString(mStream.ToArray());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike Encrypt, failures here, such as bad Base64, a different key or bad
                // padding, are rethrown with the original message and inner exception.
                throw new InvalidOperationException("Não foi possível decriptografar a linha: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Criptografra linha a linha o arquivo com a extensao ".rsa"
        /// </summary>
        public void EncryptFile(String fileName)
        {
            if (!File.Exists(fileName))
                throw new InvalidOperationException("Arquivo a criptografar nao encontrado!" + fileName);

            using (TextReader tr = new StreamReader(fileName, BOUtil.EncodingIso88591()))
            {
                // For example, data.txt becomes data.txt.rsa, which is overwritten if it already
                // exists.
                fileName += ".rsa";
                using (TextWriter tw = new StreamWriter(fileName, false, BOUtil.EncodingIso88591()))
                {
                    // The version header is written first; DecryptFile rejects any file whose
                    // first line differs from it.
                    tw.WriteLine(GetVersion());
                    while (true)
                    {
                        var line = tr.ReadLine();
                        if (line == null)
                            break;

                        tw.WriteLine(Encrypt(line));
                    }
                    tr.Close();
                    tw.Close();
                }
            }
        }

        /// <summary>
        /// Decriptografra linha a linha o arquivo com a extensao ".rsa"
        /// </summary>
        public void DecryptFile(String fileName)
        {
            if (!File.Exists(fileName))
                throw new InvalidOperationException(String.Format("Arquivo '{0}' a decriptografar nao encontrado!", fileName));

            using (TextReader tr = new StreamReader(fileName, BOUtil.EncodingIso88591()))
            {
                var line = tr.ReadLine();
                // An empty file skips this check and produces an empty output file.
                if (line != null && !line.Equals(GetVersion()))
                    throw new InvalidOperationException(String.Format("Arquivo criptografado com versao {0}. RSA-SYMELIX espera a versão {1}", line, GetVersion()));

                // Dropping four characters undoes the ".rsa" suffix added by EncryptFile, e.g.
                // data.txt.rsa becomes data.txt. The suffix itself is not checked.
                using (TextWriter tw = new StreamWriter(fileName.Remove(fileName.Length - 4), false, BOUtil.EncodingIso88591()))
                {
                    while (true)
                    {
                        line = tr.ReadLine();
                        if (line == null)
                            break;

                        tw.WriteLine(Decrypt(line));
                    }

                    tr.Close();
                    tw.Close();
                }
            }
        }

        /// <summary>
        /// Shared header text: changing it makes files written with the old text fail the version
        /// check in DecryptFile.
        /// </summary>
        public static String GetVersion()
        {
            return "RSA-SYMELIX 1.20";
        }
    }
}
