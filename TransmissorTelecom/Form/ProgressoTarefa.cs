using System.Windows.Forms;
using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Form
{
	/// <summary>
	/// Adapts a FRMProgresso window to IProgresso, so task code reports progress without touching
	/// the form directly.
	/// </summary>
	internal class ProgressoTarefa : IProgresso
    {
        
        public ProgressoTarefa(FRMProgresso frmprogresso)
        {
            this.FProgresso = frmprogresso;
        }
        

        private FRMProgresso FProgresso { get; set; }
        public ProgressBar Barra 
        { 
			get
            {
                // Returns null when no form was given, so Inicializa then throws on setting
                // Maximum.
                return this.FProgresso?.Barra;
            }
        }

        /// <summary>
        /// Inicializa a execução da tarefa.
        /// </summary>
        public void Inicializa(
			int maximo, 
			string mensagem)
        {
            // Maximum is set before the message so the bar's range is ready before any step is
            // shown.
            this.Barra.Maximum = maximo;
            this.FProgresso.ExibeMensagem(mensagem);
        }

        /// <summary>
        /// Exibe o progresso da tarefa.
        /// </summary>
        public void Performa(string mensagem)
        {
			// Only the message changes here; the bar value is never advanced by this class.
			this.FProgresso.ExibeMensagem(mensagem);             
        }

        /// <summary>
        /// Finaliza a tarefa.
        /// </summary>
        public void Finaliza(string mensagem)
        {
			this.FProgresso.ExibeMensagem(mensagem);
        }

		/// <summary>
		/// Inicia estilo diferenciado do progresso da tarefa, desta forma a ações
		/// serão exibidas com um "efeito".
		/// </summary>
		public void IniciaEstilo()
        {
			// The effect styling is left entirely to the form; FinalizaEstilo should follow to
			// restore normal display.
			this.FProgresso.IniciaEstilo();
        }

		/// <summary>
		/// Finaliza estilo  diferenciado do progresso da tarefa, desta forma 
		/// volta-se a exibição do progresso da tarefa no modo "normal".
		/// </summary>
		public void FinalizaEstilo()
        {
			this.FProgresso.FinalizaEstilo();
        }
	}
}
