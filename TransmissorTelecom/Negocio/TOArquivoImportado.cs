/*
 * Plain data holder with no logic: SEQ_CONTROLE, the reference month, the concessionaire CNPJ, the
 * control file name and its situation code.
 */
using System;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    //Classe Transferência de objeto
    public class TOArquivoImportado
    {
        public Int32 SEQ_CONTROLE { get; set; }
        public String REF_ANO_MES { get; set; }
        public String NUM_CNPJ_CONCESSIONARIA { get; set; }
        public String NOM_ARQ_CONTROLE { get; set; }
        public String COD_SIT_ARQ_CONTROLE { get; set; }
    }
}
