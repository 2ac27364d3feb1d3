using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using SYMELIX.FENVODEX.TransmissorTelecom.Form;
using SYMELIX.FENVODEX.TransmissorTelecom.Servico;
using Xunit;

namespace Testes
{
    /// <summary>
    /// The shared "SEF" collection keeps these tests from running in parallel against the same
    /// server fixture and folders.
    /// </summary>
    [Collection("SEF")]
    public class AtualizacaoTestes
    {
        private readonly ServidorFixture sef;

        public AtualizacaoTestes(ServidorFixture sef)
        {
            this.sef = sef.SemContexto();
        }

        /// <summary>
        /// Builds a one-entry zip at caminho after creating its folder. The updater test later
        /// expects the entry text "versão nova" to appear unpacked.
        /// </summary>
        private static string Pacote(string caminho)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(caminho));
            using (var zip = new ZipFile())
            {
                zip.AddEntry("leiame.txt", "versão nova");
                zip.Save(caminho);
            }
            return caminho;
        }

        /// <summary>A copy of the installed programs, for a program that changes its own folder.</summary>
        private string Instalacao()
        {
            // A new GUID folder per call keeps runs from sharing files. The .ini files are left
            // out, so the copy starts without this run's settings.
            string pasta = Directory.CreateDirectory(Path.Combine(sef.Pasta, "instalacao-" + Guid.NewGuid().ToString("N"))).FullName;
            foreach (var arquivo in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory).Where(a => !a.EndsWith(".ini")))
                File.Copy(arquivo, Path.Combine(pasta, Path.GetFileName(arquivo)));
            return pasta;
        }

        /// <summary>
        /// All output is read before WaitForExit; waiting first could block once the child fills
        /// the pipe.
        /// </summary>
        private static string Executar(string programa, string argumentos)
        {
            var processo = Process.Start(new ProcessStartInfo(programa, argumentos) { UseShellExecute = false, RedirectStandardOutput = true });
            string saida = processo.StandardOutput.ReadToEnd();
            processo.WaitForExit();
            return saida;
        }

        [Fact]
        public void VerificarAtualizacaoBaixaOPacoteMaisNovo()
        {
            using (var principal = new FRMPrincipal())
            {
                Arquivos.Clicar(principal, "MnAtualizacao_Click");
                Assert.Contains("O Transmissor Telecom está atualizado (1.0.00.000).", Arquivos.Campo<ListBox>(principal, "LbMensagens").Items.Cast<string>());
            }

            string pacote = Pacote(Path.Combine(sef.Atualizacao, "Telecom_1_0_01_000.zip"));
            string msgErro = "", versao = "";
            Assert.True(new BDTransferenciaArquivo().VerificaSeExisteAtualizacao("1.0.00.000", ref msgErro, ref versao), msgErro);
            Assert.Equal("1.0.01.000", versao);
            // The download is saved under the version that was asked about (1_0_00_000), not the
            // one found (1_0_01_000).
            string baixado = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Telecom_1_0_00_000.zip");
            Assert.Equal(File.ReadAllBytes(pacote), File.ReadAllBytes(baixado));
            // Both files are deleted so later tests see no pending update.
            File.Delete(baixado);
            File.Delete(pacote);
        }

        [Fact]
        public void AtualizadorDescompactaOPacoteEReiniciaOTransmissor()
        {
            string pasta = Instalacao();
            // The package carries the installed version in its name, matching the download step.
            string pacote = Pacote(Path.Combine(pasta, "Telecom_1_0_00_000.zip"));
            var atualizador = Process.Start(new ProcessStartInfo("mono", "Atualizador.exe 1.0.01.000") { WorkingDirectory = pasta, UseShellExecute = false });
            // A false result after 60 s means the updater did not finish.
            Assert.True(atualizador.WaitForExit(60000));

            Assert.False(File.Exists(pacote));
            Assert.Equal("versão nova", File.ReadAllText(Path.Combine(pasta, "leiame.txt")));
            // The transmitter started again gets the install folder as its argument.
            Thread.Sleep(1000);
            // pgrep prints nothing when no process matches. The folder name in the pattern matches
            // only the instance started for this copy, and pkill stops it so it does not outlive
            // the test.
            Assert.NotEmpty(Executar("pgrep", "-f appTransmissorTelecom.exe.*" + Path.GetFileName(pasta)).Trim());
            Executar("pkill", "-f appTransmissorTelecom.exe.*" + Path.GetFileName(pasta));
        }

        [Fact]
        public void RecicladorTrocaOAtualizador()
        {
            string pasta = Instalacao();
            File.WriteAllText(Path.Combine(pasta, "Atualizador_1_0_00_000.exe"), "atualizador novo");
            var reciclador = Process.Start(new ProcessStartInfo("mono", "Reciclador.exe") { WorkingDirectory = pasta, UseShellExecute = false });
            Assert.True(reciclador.WaitForExit(30000));
            // Reciclador must move the versioned updater's content over Atualizador.exe and remove
            // the versioned file.
            Assert.Equal("atualizador novo", File.ReadAllText(Path.Combine(pasta, "Atualizador.exe")));
            Assert.False(File.Exists(Path.Combine(pasta, "Atualizador_1_0_00_000.exe")));
        }
    }
}
