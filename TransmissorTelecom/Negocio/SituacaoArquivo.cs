/*
 * Lists file states with explicit values 0 to 6; Descompactado takes 6, after Erro.
 */
namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    public enum SituacaoArquivo
    {
        IniciandoUpload = 0,       
        Recebido = 1,
        AguardandoProcessamento=2,
        EmProcessamento=3,
        Processado=4,
        Erro=5,
        Descompactado=6
    }    
}
