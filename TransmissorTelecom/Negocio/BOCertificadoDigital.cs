using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    /// <summary>
    /// Lists, loads and reads certificates, and gets the CNPJ or CPF from the subject alternative
    /// name. NOME_TEMP carries the extension text from AlternativeName to GetOid, so the instance
    /// holds state between those calls.
    /// </summary>
    public class BOCertificadoDigital
    {
        private string NOME_TEMP;

        #region Metodos de Inteface
        /// <summary>
        ///     Metodo para obter lista de certificados digitais do repositorio de certificados da Máquina
        /// </summary>
        /// <param name="somenteValidos"> </param>
        /// <param name="local"> </param>
        /// <returns></returns>
        public X509Certificate2Collection ListaCertificadosDigitais(StoreLocation local, bool somenteValidos)
        {
            // With somenteValidos, keeps only certificates that have a private key and whose
            // validity window contains the current local time. Otherwise the whole store is
            // returned.
            X509Certificate2Collection listaRetorno = new X509Certificate2Collection();

            X509Store store = new X509Store(local);

            store.Open(OpenFlags.ReadOnly);

            if (somenteValidos)
            {
                foreach (X509Certificate2 certificate in store.Certificates)
                {
                    if (certificate.HasPrivateKey && certificate.NotAfter > DateTime.Now && certificate.NotBefore < DateTime.Now)
                    {
                        listaRetorno.Add(certificate);
                    }
                }
            }
            else
            {
                listaRetorno.AddRange(store.Certificates);
            }

            store.Close();

            return listaRetorno;
        }

        /// <summary>
        ///     Metodo para Buscar o Certificado
        /// </summary>
        /// <param name="local"> </param>
        /// <param name="pesquisa"> </param>
        /// <param name="tipoPesquisa"> </param>
        /// <returns></returns>
        public X509Certificate2 BuscaCertificado(StoreLocation local, object pesquisa, X509FindType tipoPesquisa)
        {
            // Find with validOnly true returns only certificates that pass chain validation. The
            // first match, or null, is returned.
            X509Store store = new X509Store(local);

            store.Open(OpenFlags.ReadOnly);

            //busca certificado pelo criterio informado
            X509Certificate2Collection certificados = store.Certificates.Find(tipoPesquisa, pesquisa, true);

            store.Close();

            if (certificados.Count <= 0) return null;

            return certificados[0];
        }

        /// <summary>
        ///     Metodo para Buscar o Certificado
        /// </summary>
        /// <param name="caminhoCertificado"> </param>
        /// <param name="senha"> </param>
        /// <returns></returns>
        public X509Certificate2 BuscaCertificado(string caminhoCertificado, string senha)
        {
            //Carregar o arquivo PFX
            using (FileStream fs = new FileStream(caminhoCertificado, FileMode.Open, FileAccess.Read))
            {
                // Reads the whole PFX into memory. A null or empty senha uses the constructor
                // without a password. A wrong password still closes the file.
                byte[] cdata = new byte[fs.Length];

                fs.Read(cdata, 0, cdata.Length);

                X509Certificate2 objCertificado = (!string.IsNullOrEmpty(senha))
                        ? new X509Certificate2(cdata, senha)
                        : new X509Certificate2(cdata);

                return objCertificado;
            }
        }

        /// <summary>
        ///     Metodo para verificar se o certificado é valido
        /// </summary>
        /// <param name="certificado"> </param>
        /// <returns></returns>
        public bool ValidarCertificado(X509Certificate2 certificado)
        {
            // Here "valid" means only that a CNPJ or CPF could be read; dates and the private key
            // are not checked.
            return !string.IsNullOrEmpty(this.ObterIdProprietarioCertificado(certificado));
        }

        /// <summary>
        ///     Metodo para extrair o cpf ou cnpj do certificado digital
        /// </summary>
        /// <param name="certificado"> </param>
        /// <returns></returns>
        public string ObterIdProprietarioCertificado(X509Certificate2 certificado)
        {
            // The CNPJ is tried first and the CPF only when no CNPJ is found. The result is empty
            // when neither is present.
            var idProprietarioCertificado = this.GetCNPJCertificado(certificado);

            if (string.IsNullOrEmpty(idProprietarioCertificado))
            {
                idProprietarioCertificado = this.GetCpfCertificado(certificado);
            }

            return idProprietarioCertificado;
        }

        /// <summary>
        ///     Metodo para obter CNPJ do certificado A3
        /// </summary>
        /// <param name="x509Cert"></param>
        /// <returns></returns>
        public string GetCNPJCertificado(X509Certificate2 x509Cert)
        {
            if (this.AlternativeName(x509Cert))
            {
                // Reads the value stored under OID 2.16.76.1.3.3 in the alternative name text; an
                // empty value gives string.Empty.
                if (GetOid("2.16.76.1.3.3").Trim().Length > 0)
                {
                    return GetOid("2.16.76.1.3.3").Trim();
                }
                return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        ///     Metodo para obter CPF do certificado A3
        /// </summary>
        /// <param name="x509Cert"></param>
        /// <returns></returns>
        public string GetCpfCertificado(X509Certificate2 x509Cert)
        {
            if (this.AlternativeName(x509Cert))
            {
                string stringOid = GetOid("2.16.76.1.3.1");

                //verifica se o campo da tag cpf/nome ta preenchido como tbm se a string contem 11 caracteres
                if (stringOid.Length < 19)
                {
                    return string.Empty;
                }
                // The value needs at least 19 characters: the first 8 are skipped and the next 11
                // (indexes 8–18) are returned.
                return stringOid.Substring(8, 11);
            }
            return string.Empty;
        }
        #endregion

        #region métodos privados
        private bool AlternativeName(X509Certificate2 x509Cert)
        {
            //inicializa variavel global que vai receber o valor de cada OID
            NOME_TEMP = "";

            foreach (X509Extension extensao in x509Cert.Extensions)
            {
                //testa qual extension é a de subject
                if (extensao.Oid.Value.Equals("2.5.29.17"))
                {
                    // la vai estar contida as informaçoes do cpf ou cnpj dentro do certificado
                    NOME_TEMP = extensao.Format(true);
                    break;
                }
            }
            // NOME_TEMP is set to "" above rather than null, so this branch is always taken. A
            // missing extension shows up as empty results from GetOid.
            if (NOME_TEMP != null)
            {
                return true;
            }
            return false;
        }

        private string GetOid(string oid)
        {
            // Mono prints each otherName as DER hex without the OID text, e.g.
            // "Unknown (160)=0605604C010303A010040E3132...": it is added in the Windows form read
            // below, "2.16.76.1.3.3=04 0E 31 32 ...".
            string der = "=" + BitConverter.ToString(CryptoConfig.EncodeOID(oid)).Replace("-", "") + "A0";
            int posDer = NOME_TEMP.IndexOf(der, StringComparison.Ordinal);
            if (posDer >= 0 && !NOME_TEMP.Contains(oid))
            {
                string hex = new string(NOME_TEMP.Substring(posDer + der.Length + 2).TakeWhile(Uri.IsHexDigit).ToArray());
                NOME_TEMP += Environment.NewLine + oid + "=" + Regex.Replace(hex, "..", "$0 ");
            }

            if (NOME_TEMP.Contains(oid))
            {
                // Skips the OID text and one separator character. Then it reads hex byte pairs
                // three characters apart until one fails to parse or the text ends.
                int indice = NOME_TEMP.IndexOf(oid, StringComparison.Ordinal) + oid.Length + 1;

                //utiliza-se um acumulador, para cada caracter da string
                string bytesLidos = "";

                //varre-se a string do inicio em busca dos numeros
                for (int i = indice; i < NOME_TEMP.Length; i++)
                {
                    try
                    {
                        bytesLidos += byte.Parse(NOME_TEMP.Substring(indice, 2), NumberStyles.HexNumber).ToString(CultureInfo.InvariantCulture) + " ";
                        indice += 3;
                    }
                    catch (Exception)
                    {
                        // A non-hex pair, or reading past the end of the text, throws and ends the
                        // scan.
                        break;
                    }
                }

                string[] valores = bytesLidos.Trim().Split(' ');
                string valor = "";

                for (int i = 2; i < valores.Length; i++)
                {
                    // The first two bytes read are dropped and the rest become characters. For
                    // example, "0C 03 41 42 43" yields "ABC".
                    valor += ((char)Convert.ToInt32(valores[i])).ToString();
                }

                return valor;
            }
            return "";
        }

        #endregion
    }
}
