/*
 * Recipient registration and address data, all held as strings so that leading zeros are kept.
 * NUM_CPF_CNPJ_DESTINATARIO has the same name as the property on TOMestre, which lets a note be
 * matched to its recipient.
 */
using System;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    //Classe Transferência de objeto
    public class TODestinatario
    {
        public String NUM_CPF_CNPJ_DESTINATARIO { get; set; }
        public String NUM_IE { get; set; }
        public String DES_RAZAO_SOCIAL { get; set; }
        public String DES_LOGRADOURO { get; set; }
        public String NUM_ENDERECO { get; set; }
        public String DES_COMPLEMENTO { get; set; }
        public String NUM_CEP { get; set; }
        public String DES_BAIRRO { get; set; }
        public String DES_MUNICIPIO { get; set; }
        public String DES_UF { get; set; }
        public String NUM_TELEFONE { get; set; }
    }
}
