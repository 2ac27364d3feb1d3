using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    /// <summary>
    /// Assina arquivos com o certificado digital (CMS com o conteúdo anexado), a contraparte em
    /// arquivo de BOCertificadoEmXML.AssinaXML / RemoveAssinatura.
    /// </summary>
    public class BOCertificadoEmArquivo
    {
        /// <summary>
        ///     Metodo para assinar o arquivo, retornando os bytes do arquivo assinado.
        /// </summary>
        public byte[] SignFile(X509Certificate2 cert, string arquivo)
        {
            SignedCms cms = new SignedCms(new ContentInfo(File.ReadAllBytes(arquivo)), false);

            cms.ComputeSignature(new CmsSigner(cert));

            return cms.Encode();
        }

        /// <summary>
        ///     Metodo para conferir a assinatura do arquivo e gravar no lugar dele o conteúdo sem a assinatura.
        /// </summary>
        public void RemoveAssinatura(string arquivo)
        {
            SignedCms cms = new SignedCms();

            cms.Decode(File.ReadAllBytes(arquivo));
            cms.CheckSignature(true);

            File.WriteAllBytes(arquivo, cms.ContentInfo.Content);
        }
    }
}
