using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using SYMELIX.FENVODEX.TransmissorTelecom.Form;
using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;
using SYMELIX.FENVODEX.TransmissorTelecom.Servico;
using Xunit;

namespace Testes
{
    /// <summary>
    /// The SEF stand-in started as a user starts it, on 127.0.0.1:28115 (the port of App.config),
    /// with a wait of one second, and the folders of both agreements registered in Config.ini.
    /// </summary>
    public class ServidorFixture : IDisposable
    {
        public readonly string Pasta = Path.Combine(Path.GetTempPath(), "testes-sef-" + Guid.NewGuid().ToString("N"), "Área de Trabalho");
        private readonly Process servidor;

        public ServidorFixture()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            servidor = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" 28115 \"{1}\" 1 \"{2}\"", typeof(ServidorSEF.Program).Assembly.Location, Recebidos, Atualizacao)) { UseShellExecute = false });
            for (int tentativa = 0; tentativa < 150 && !Escutando(); tentativa++)
                Thread.Sleep(200);
            string msgErro;
            new BDTransferenciaArquivo().GravarDadosConfigINI(Origem(1), Destino(1), 1, out msgErro);
            new BDTransferenciaArquivo().GravarDadosConfigINI(Origem(2), Destino(2), 2, out msgErro);
        }

        private static bool Escutando()
        {
            try
            {
                new TcpClient("127.0.0.1", 28115).Close();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// The WCF client of Mono completes its calls through the current synchronization context,
        /// and a test blocks the thread that owns it: a test class calls this in its constructor.
        /// </summary>
        public ServidorFixture SemContexto()
        {
            SynchronizationContext.SetSynchronizationContext(null);
            return this;
        }

        public string Recebidos => Path.Combine(Pasta, "recebidos");
        public string Atualizacao => Path.Combine(Pasta, "atualizacao");
        public string Origem(int convenio) => Directory.CreateDirectory(Path.Combine(Pasta, "origem" + convenio)).FullName;
        public string Destino(int convenio) => Directory.CreateDirectory(Path.Combine(Pasta, "destino" + convenio)).FullName;

        /// <summary>Transmits the origin folder of an agreement (1, 2) from the main window; returns its messages.</summary>
        public string[] Transmitir(int convenio)
        {
            using (var principal = new FRMPrincipal())
            {
                Arquivos.Campo<ComboBox>(principal, "CbCertificado").SelectedIndex = 0;
                Arquivos.Campo<ComboBox>(principal, "CbConvenio").SelectedIndex = convenio - 1;
                Arquivos.Clicar(principal, "BtTransmitir_Click");
                new DirectoryInfo(Origem(convenio)).GetFiles().ToList().ForEach(f => f.Delete());
                return Arquivos.Campo<ListBox>(principal, "LbMensagens").Items.Cast<string>().ToArray();
            }
        }

        /// <summary>Sends a movement's four files, zipped, through the facade's TransferirArquivo, which does not validate.</summary>
        public void EnviarSemValidar(FileInfo controle)
        {
            var bd = new BDTransferenciaArquivo();
            foreach (var tipo in new[] { "C", "D", "M", "I" })
            {
                string pasta = Directory.CreateDirectory(Path.Combine(Pasta, "envio", tipo)).FullName, msgErro;
                string nome = Arquivos.CNPJ + controle.Name.Replace("C.0", tipo + ".0");
                File.Copy(Path.Combine(controle.DirectoryName, controle.Name.Replace("C.0", tipo + ".0")), Path.Combine(pasta, nome));
                Assert.True(bd.CompactarArquivo(nome, pasta, out msgErro), msgErro);
                string hash = BOUtil.ConverteParaHexa(BOUtil.GerarHashArquivo(Path.Combine(pasta, nome + ".zip")));
                Assert.True(bd.TransferirArquivo(Arquivos.CNPJ, pasta, hash, "", out msgErro), msgErro);
            }
        }

        public void Dispose()
        {
            servidor.Kill();
            Directory.Delete(Path.GetDirectoryName(Pasta), true);
        }
    }

    [CollectionDefinition("SEF")]
    public class ColecaoSEF : ICollectionFixture<ServidorFixture>
    {
    }
}
