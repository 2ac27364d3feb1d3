using System.IO;
using System.Linq;
using System.Windows.Forms;
using SYMELIX.FENVODEX.TransmissorTelecom.Form;
using SYMELIX.FENVODEX.TransmissorTelecom.Servico;
using Xunit;

namespace Testes
{
    [Collection("SEF")]
    public class PrincipalTestes
    {
        private readonly ServidorFixture sef;

        public PrincipalTestes(ServidorFixture sef)
        {
            this.sef = sef.SemContexto();
        }

        /// <summary>
        /// Counts the files in the fixture's received folder that match the wildcard.
        /// </summary>
        private int Recebidos(string padrao) => Directory.GetFiles(sef.Recebidos, padrao).Length;

        [Fact]
        public void JanelaPrincipalMostraAVersao()
        {
            using (var principal = new FRMPrincipal())
            {
                Assert.Equal("Transmissor Telecom - 1.0.00.000", principal.Text);
            }
        }

        /// <summary>Shows the dialog as the menu does and runs acao in it once it is open.</summary>
        private static void NoDialogo(FRMDiretorios diretorios, System.Action acao)
        {
            // This WinForms timer ticks only while the dialog's message loop runs, so acao runs
            // once the dialog is open. Stopping the timer first keeps acao from running twice.
            var relogio = new Timer { Interval = 200 };
            relogio.Tick += (s, e) =>
            {
                relogio.Stop();
                acao();
            };
            relogio.Start();
            diretorios.ShowForm(0);
            relogio.Dispose();
        }

        [Fact]
        public void DiretoriosRegistradosVoltamDoConfigIni()
        {
            bool erro = false;
            // A path with an accent and a space has to survive the round trip through config.ini.
            string origem = Path.Combine(sef.Pasta, "Área nova", "origem"), destino = Path.Combine(sef.Pasta, "Área nova", "destino");
            using (var diretorios = new FRMDiretorios())
            {
                NoDialogo(diretorios, () =>
                {
                    Arquivos.Campo<TextBox>(diretorios, "TxOrigem").Text = origem;
                    Arquivos.Campo<TextBox>(diretorios, "TxDestino").Text = destino;
                    Arquivos.Mensagens(() => Arquivos.Clicar(diretorios, "BtRegistrar_Click"));
                });
                string reaberto = null;
                // Opening the dialog a second time reads back the stored origin.
                NoDialogo(diretorios, () =>
                {
                    reaberto = Arquivos.Campo<TextBox>(diretorios, "TxOrigem").Text;
                    diretorios.Close();
                });
                Assert.Equal(origem, reaberto);
                erro = diretorios.EhErro;
            }

            var bd = new BDTransferenciaArquivo();
            Assert.True(bd.LerDadosConfigINI("Convenio115", out var dic, out var msgErro), msgErro);
            Assert.Equal(destino, dic["DIR_ARQUIVOS_DESTINO"]);
            // Puts back slot 1 directories the fixture uses, so later tests transmit from the
            // expected folders.
            bd.GravarDadosConfigINI(sef.Origem(1), sef.Destino(1), 1, out msgErro);
            // Closed without Registrar.
            Assert.True(erro);
        }

        [Fact]
        public void ProgressoSoSeguraOFechamentoDoUsuario()
        {
            using (var progresso = new FRMProgresso())
            {
                // The private handler is invoked once for each close reason. Only a user close may
                // be cancelled, so the application can still exit while progress is shown.
                var fechar = typeof(FRMProgresso).GetMethod("FrmProgresso_FormClosing", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                var usuario = new FormClosingEventArgs(CloseReason.UserClosing, false);
                var saida = new FormClosingEventArgs(CloseReason.ApplicationExitCall, false);
                fechar.Invoke(progresso, new object[] { progresso, usuario });
                fechar.Invoke(progresso, new object[] { progresso, saida });
                Assert.True(usuario.Cancel);
                Assert.False(saida.Cancel);
            }
        }

        [Fact]
        public void TransmitirConvenio115ValidaAssinaEnviaEConfirma()
        {
            // A short layout-100000 name and a long layout-200000 name go in the same run, and
            // both count as sent.
            Arquivos.Movimento(sef.Origem(1), "DF0011612NC.001");
            Arquivos.Movimento(sef.Origem(1), "DF" + Arquivos.CNPJ + "210012403N01C.001");
            var mensagens = sef.Transmitir(1);
            Assert.Contains("2 movimento(s) transmitido(s) com sucesso.", mensagens);
            // Transmitted files must not be left in the destination folder.
            Assert.Empty(Directory.GetFiles(sef.Destino(1)));
            Assert.Equal(4, Recebidos("*210012403N01?.001.zip"));
            // Received short-layout files get the CNPJ in front of the name; "?" covers C, D, M
            // and I, giving four.
            Assert.Equal(4, Recebidos(Arquivos.CNPJ + "DF0011612N?.001.zip"));
        }

        [Fact]
        public void MovimentosRecusadosNaoSaoEnviados()
        {
            var controle = Arquivos.Movimento(sef.Origem(1), "DF" + Arquivos.CNPJ + "210052403N01C.001");
            // Replacing "C.0" with "I.0" names the item file, so this set lacks its item file.
            File.Delete(controle.FullName.Replace("C.0", "I.0"));
            // The extra argument makes the MESTRE sum disagree with the control file, as the
            // message checked below shows.
            Arquivos.Movimento(sef.Origem(1), "DF" + Arquivos.CNPJ + "210052404N01C.001", "11000");
            var mensagens = sef.Transmitir(1);
            Assert.Contains(mensagens, m => m.Contains("não possui arquivo 'Item' correspondente"));
            Assert.Contains(mensagens, m => m.StartsWith("Somatório do Valor Total do arquivo MESTRE"));
            // Both sets fail, so nothing at all is transmitted.
            Assert.Contains("Nenhum movimento foi transmitido.", mensagens);
            Assert.Equal(0, Recebidos("*210052403*"));
            Assert.Empty(Directory.GetFiles(sef.Destino(1)));
        }

        [Fact]
        public void TransmitirCotepe09ValidaAssinaEnviaEConfirma()
        {
            Arquivos.Cotepe09(sef.Origem(2), "202401");
            var mensagens = sef.Transmitir(2);
            Assert.Contains("1 arquivo(s) transmitido(s) com sucesso.", mensagens);
            Assert.Equal(1, Recebidos(Arquivos.CNPJ + "202401CN.txt.zip"));
        }
    }
}
