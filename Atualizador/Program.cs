using System;
using System.Windows.Forms;

namespace Atualizador
{
    /// <summary>
    /// Classe inicial do atualizador: recebe a nova versão e, se houver, o endereço da atualização.
    /// </summary>
    static class Program
    {
        /// <summary>Endereço da atualização (segundo argumento), vazio quando não informado.</summary>
        public static string URL = "";

        /// <summary>Pasta do atualizador, onde o transmissor está instalado.</summary>
        public static string LocalFolder = AppDomain.CurrentDomain.BaseDirectory;

        [STAThread]
        static void Main(string[] args)
        {
            URL = args.Length > 1 ? args[1] : "";
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(args.Length > 0 ? new FRMPrincipal(args[0]) : new FRMPrincipal());
        }
    }
}
