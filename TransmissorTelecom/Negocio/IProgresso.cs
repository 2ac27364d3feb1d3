/*
 * Contract for progress reporting through an exposed Windows Forms ProgressBar, with
 * message-carrying start, step and finish calls.
 */
using System.Windows.Forms;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    public interface IProgresso
    {
        ProgressBar Barra { get; }
        void Inicializa(int maximo,string mensagem);
        void Performa(string mensagem);
        void Finaliza(string mensagem);
        void IniciaEstilo();
        void FinalizaEstilo();
    }
}
