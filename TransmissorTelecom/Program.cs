using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace SYMELIX.FENVODEX.TransmissorTelecom
{
    [Serializable]
    public class InfoXML_MODEL
    {
        public String versao_homol { get; set; }
        public String versao_prod { get; set; }
        public String infoVersao { get; set; }
        public string infoGeral { get; set; }
        public List<string> CaminhoArquivosUP { get; set; }
    }

    /// <summary>
    /// Classe inicial do aplicativo
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Under Mono, HttpWebRequest resumes its awaits on the current SynchronizationContext; the one that
            // Application.Run installs belongs to the UI thread, blocked in the same WCF call, which then waits
            // until sendTimeout.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // CatchException routes UI-thread exceptions to Application.ThreadException; only
            // exceptions outside the UI thread reach the AppDomain handler below.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += ExcecoesNaoManipuladas;
            Application.Run(new Form.FRMPrincipal());
        }

        /// <summary>
        /// Runs for exceptions that escape every handler; the process still terminates after the
        /// message box closes.
        /// </summary>
        static void ExcecoesNaoManipuladas(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is cast directly, so a non-Exception object thrown from other code
            // would make this cast throw.
            var exc = (Exception)e.ExceptionObject;
            MessageBox.Show(string.Format("Ocorreu um erro inesperado e a aplicação será fechada." + Environment.NewLine
                + "Por favor entre em contato com o suporte técnico com " + Environment.NewLine +
                    "a seguinte informação: {0} Stack Trace: {1}", Environment.NewLine + exc.Message + Environment.NewLine, Environment.NewLine + exc.StackTrace), "Erro Fatal!"
                , MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

    }
}
