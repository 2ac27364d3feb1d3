/*
 * A concessionaire's registration and address data, all held as strings; CNPJ, state registration
 * and CEP stay text, so leading zeros survive and they can go straight to BOUtil.ValidarCNPJ or
 * FormatarCNPJ.
 */
using System;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    //Classe Transferência de objeto
    public class TOConcessionaria
    {
        public String NUM_CNPJ_CONCESSIONARIA { get; set; }
        public String NUM_IE { get; set; }
        public String DES_RAZAO_SOCIAL { get; set; }
        public String DES_ENDERECO { get; set; }
        public String NUM_CEP { get; set; }
        public String DES_BAIRRO { get; set; }
        public String DES_MUNICIPIO { get; set; }
        public String DES_UF { get; set; }
    }
}
