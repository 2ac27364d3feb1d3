/*
 * Summary of one import run: for each of the control, master, item and recipient files it holds
 * the file name and the Int32 load code, plus error text for every file but the recipient one, and
 * the import date. The property names match the corresponding TOControle properties.
 */
using System;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    //Classe Transferência de objeto
    public class TOMonitorImportacao
    {
        public String NOM_ARQ_CONTROLE { get; set; }
        public Int32 COD_CARGA_CONTROLE { get; set; }
        public String DES_ERRO_CONTROLE { get; set; }
        public String NOM_ARQ_MESTRE { get; set; }
        public Int32 COD_CARGA_MESTRE { get; set; }
        public String DES_ERRO_MESTRE { get; set; }
        public String NOM_ARQ_ITEM { get; set; }
        public Int32 COD_CARGA_ITEM { get; set; }
        public String DES_ERRO_ITEM { get; set; }
        public String NOM_ARQ_DESTINATARIO { get; set; }
        public Int32 COD_CARGA_DESTINATARIO { get; set; }
        public DateTime DTA_IMPORTACAO { get; set; }
    }
}
