using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    /// <summary>
    /// Signs XML with enveloped XML-DSig signatures that carry the X.509 certificate. Also extracts
    /// certificates from a signature and removes signatures.
    /// </summary>
    public class BOCertificadoEmXML
    {
        #region  METODOS DE INTERFACE (PÚBLICOS)
        /// <summary>
        ///     Metodo para Assinar o arquivo xml passado, retornando o XmlDocument passado como parametro assinado.
        /// </summary>
        /// <param name="cert"> </param>
        /// <param name="arquivo"> </param>
        /// <param name="salvar"> </param>
        /// <param name="nomeTag"> </param>
        /// <param name="infoTag"> </param>
        /// <returns></returns>
        public XmlDocument AssinaXML(X509Certificate2 cert, string arquivo, bool salvar, string nomeTag, string infoTag)
        {
            // Whitespace is kept because the digest covers it; reformatting the document after
            // signing breaks the signature. A null XmlResolver means external DTDs and entities
            // are not fetched.
            XmlDocument doc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };

            bool caminho = File.Exists(arquivo);

            // arquivo is either a file path or the XML text itself. Only a path can be saved back.
            if (caminho)
            {
                doc.Load(arquivo);
            }
            else
            {
                doc.LoadXml(arquivo);
            }

            XmlNodeList nodes = doc.GetElementsByTagName(nomeTag ?? string.Empty);

            // With a matching nomeTag, each such element gets its own signature appended as its
            // last child. Otherwise one signature is appended to the root element.
            if (!string.IsNullOrEmpty(nomeTag) && nodes.Count > 0)
            {
                foreach (XmlNode node in nodes)
                {
                    SignedXml signedXml = new SignedXml(doc) { SigningKey = cert.PrivateKey };

                    // An empty Uri signs the whole document. It becomes "#Id" when a direct child
                    // named infoTag has an Id, and the last such child wins.
                    Reference reference = new Reference { Uri = string.Empty };

                    XmlDsigEnvelopedSignatureTransform xmlDsigEnvelopedSignatureTransform = new XmlDsigEnvelopedSignatureTransform();

                    // The enveloped transform leaves the Signature element out of the digest. This
                    // is needed because the signature is placed inside the signed content.
                    reference.AddTransform(xmlDsigEnvelopedSignatureTransform);

                    XmlDsigC14NTransform xmlDsigC14NTransform = new XmlDsigC14NTransform();

                    // The document is canonicalized before hashing. A verifier must apply the same
                    // transforms in the same order.
                    reference.AddTransform(xmlDsigC14NTransform);


                    foreach (XmlNode filho in node.ChildNodes)
                    {
                        if (filho.Attributes != null && (filho.Name.Equals(infoTag) && filho.Attributes["Id"] != null))
                        {
                            reference.Uri = "#" + filho.Attributes["Id"].Value;
                        }
                    }

                    signedXml.AddReference(reference);

                    KeyInfo keyInfo = new KeyInfo();

                    keyInfo.AddClause(new KeyInfoX509Data(cert));

                    signedXml.KeyInfo = keyInfo;
                    signedXml.ComputeSignature();

                    XmlElement xmlDigitalSignature = signedXml.GetXml();
                    node.AppendChild(doc.ImportNode(xmlDigitalSignature, true));
                }
            }
            else
            {
                SignedXml signedXml = new SignedXml(doc) { SigningKey = cert.PrivateKey };

                Reference reference = new Reference { Uri = string.Empty };

                XmlDsigEnvelopedSignatureTransform xmlDsigEnvelopedSignatureTransform = new XmlDsigEnvelopedSignatureTransform();

                reference.AddTransform(xmlDsigEnvelopedSignatureTransform);

                XmlDsigC14NTransform xmlDsigC14NTransform = new XmlDsigC14NTransform();

                reference.AddTransform(xmlDsigC14NTransform);

                // Same reference rule as above, but only the first nomeTag element is searched for
                // an infoTag child with an Id.
                if (nomeTag != null)
                {
                    //pega no xml onde começa tag que representa o contribuinte para colocar sua assinatura comparar seu nome nos atributos da tag infoTag (ex = infProc)
                    XmlNode xdepara = doc.GetElementsByTagName(nomeTag).Item(0);

                    if (xdepara != null)
                        foreach (XmlNode filho in xdepara.ChildNodes)
                        {
                            if (filho.Attributes != null && (filho.Name.Equals(infoTag) && filho.Attributes["Id"] != null))
                            {
                                reference.Uri = "#" + filho.Attributes["Id"].Value;
                            }
                        }
                }

                signedXml.AddReference(reference);

                KeyInfo keyInfo = new KeyInfo();

                keyInfo.AddClause(new KeyInfoX509Data(cert));
                signedXml.KeyInfo = keyInfo;
                signedXml.ComputeSignature();
                XmlElement xmlDigitalSignature = signedXml.GetXml();

                if (doc.DocumentElement != null)
                    doc.DocumentElement.AppendChild(doc.ImportNode(xmlDigitalSignature, true));
            }

            if ((caminho & salvar))
            {
                doc.Save(arquivo);
            }
            return doc;
        }

        /// <summary>
        ///     Metodo especifico para Assinar NFe
        ///     Metodo para Assinar o arquivo xml passado, retornando o XmlDocument passado como parametro assinado.
        /// </summary>
        /// <param name="cert"> </param>
        /// <param name="arquivo"> </param>
        /// <param name="salvar"> </param>
        /// <returns></returns>
        public XmlDocument AssinaXMLNFE(X509Certificate2 cert, string arquivo, bool salvar)
        {
            XmlDocument doc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };

            // arquivo must be a file path here, unlike in AssinaXML.
            doc.Load(arquivo);
            SignedXml signedXml = new SignedXml(doc) { SigningKey = cert.PrivateKey };

            Reference reference = new Reference { Uri = string.Empty };

            XmlDsigEnvelopedSignatureTransform xmlDsigEnvelopedSignatureTransform = new XmlDsigEnvelopedSignatureTransform();

            reference.AddTransform(xmlDsigEnvelopedSignatureTransform);

            XmlDsigC14NTransform xmlDsigC14NTransform = new XmlDsigC14NTransform();

            reference.AddTransform(xmlDsigC14NTransform);

            XmlNodeList nodeList = doc.GetElementsByTagName("NFe");

            // Several NFe elements each get their own signature, referencing their own infNFe.
            if (nodeList.Count > 1)
                return AssinaXML(cert, arquivo, salvar, "NFe", "infNFe");

            // The reference points to the infNFe of the single NFe element. It covers the whole
            // document when that child has no Id.
            XmlNode nNode = nodeList.Item(0);

            //pega no xml onde começa tag que representa o contribuinte para colocar sua assinatura comparar seu nome nos atributos da tag infNFe
            if (nNode != null)
            {
                foreach (XmlNode filho in nNode.ChildNodes)
                {
                    if (filho.Attributes != null && (filho.Name.Equals("infNFe") && filho.Attributes["Id"] != null))
                    {
                        reference.Uri = "#" + filho.Attributes["Id"].Value;
                    }
                }
            }

            signedXml.AddReference(reference);

            KeyInfo keyInfo = new KeyInfo();

            keyInfo.AddClause(new KeyInfoX509Data(cert));
            signedXml.KeyInfo = keyInfo;
            signedXml.ComputeSignature();

            XmlElement xmlDigitalSignature = signedXml.GetXml();

            foreach (XmlNode node in nodeList)
            {
                // Reached with at most one NFe element, which receives the signature.
                node.AppendChild(doc.ImportNode(xmlDigitalSignature, true));
            }

            if (salvar)
            {
                doc.Save(arquivo);
            }
            return doc;
        }

        /// <summary>
        ///     Metodo para extrair todos os certificados de um xml assinado
        /// </summary>
        /// <param name="arquivo"> </param>
        /// <returns></returns>
        public ArrayList ExtrairCertificados(string arquivo)
        {
            try
            {
                ArrayList cer = new ArrayList();

                XmlDocument doc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };

                doc.Load(arquivo);
                SignedXml signedXml = new SignedXml(doc);
                XmlNodeList nodeList = doc.GetElementsByTagName("Signature");

                // Only the first Signature element is read. A document without one fails here, and
                // the error is rethrown as a plain Exception with only the original message.
                signedXml.LoadXml((XmlElement)nodeList[0]);

                // Each KeyInfo clause is cast to KeyInfoX509Data, so any other clause type throws.
                foreach (KeyInfoX509Data item in signedXml.KeyInfo)
                {
                    cer.AddRange(item.Certificates);
                }
                return cer;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        ///     Metodo para remover a assinatura do XML, retornando uma string contento o xml sem os elementos relacionados a Assinatura.
        /// </summary>
        /// <param name="arquivo"> </param>
        /// <param name="salvar"> </param>
        /// <returns></returns>
        public XmlDocument RemoveAssinatura(string arquivo, bool salvar)
        {
            // PreserveWhitespace is not set, so whitespace-only nodes are dropped on load and a
            // saved file changes layout.
            XmlDocument doc = new XmlDocument { XmlResolver = null };

            bool caminho = File.Exists(arquivo);
            if (caminho)
            {
                doc.Load(arquivo);
            }
            else
            {
                doc.LoadXml(arquivo);
            }

            // ToList copies the live node list first; removing nodes while iterating the live list
            // would skip elements.
            foreach (XmlElement xAssinatura in doc.GetElementsByTagName("Signature").Cast<XmlElement>().ToList())
            {
                xAssinatura.ParentNode.RemoveChild(xAssinatura);
            }

            // Saves only when arquivo was a path.
            if ((caminho & salvar))
            {
                doc.Save(arquivo);
            }

            return doc;
        }
        #endregion
    }
}
