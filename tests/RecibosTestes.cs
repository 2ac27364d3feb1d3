using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SYMELIX.FENVODEX.ExtratorTelecom.Relatorio;
using SYMELIX.FENVODEX.TransmissorTelecom.Form;
using SYMELIX.FENVODEX.TransmissorTelecom.MonitorArquivoTelecomService;
using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;
using Xunit;

namespace Testes
{
    [Collection("SEF")]
    public class RecibosTestes
    {
        private readonly ServidorFixture sef;

        public RecibosTestes(ServidorFixture sef)
        {
            this.sef = sef.SemContexto();
        }

        /// <summary>Closes the report the action opened and returns its rows.</summary>
        private static string[] Relatorio()
        {
            // Takes the most recently opened RPTBase. Closing it here keeps the next call from
            // finding a stale report.
            var relatorio = Application.OpenForms.OfType<RPTBase>().Last();
            var linhas = Arquivos.Relatorio(relatorio).ToArray();
            relatorio.Close();
            return linhas;
        }

        [Fact]
        public void ArquivosEnviadosSeparaProcessadosEErrosEImprimeReciboDeEntrega()
        {
            Arquivos.Movimento(sef.Origem(1), "DF" + Arquivos.CNPJ + "210022403N01C.001");
            Assert.Contains("1 movimento(s) transmitido(s) com sucesso.", sef.Transmitir(1));
            // This file bypasses local validation, so the server records it as an error. The pause
            // gives the server time to process it before the search.
            sef.EnviarSemValidar(Arquivos.Movimento(Path.Combine(sef.Pasta, "errado"), "DF" + Arquivos.CNPJ + "210032403N01C.001", "50000"));
            Thread.Sleep(1500);

            using (var form = new FRMArquivosEnviados(TipoExtrator.Convenio115))
            {
                form.Show();
                // Index 0 selects the first certificate in the list.
                Arquivos.Campo<ComboBox>(form, "ddlCertificados").SelectedIndex = 0;
                Arquivos.Campo<MaskedTextBox>(form, "txtRefInicial").Text = "032024";
                Arquivos.Campo<MaskedTextBox>(form, "txtRefFinal").Text = "032024";
                Arquivos.Clicar(form, "btnPesquisar_Click");

                var processados = Arquivos.Campo<DataGridView>(form, "gridProcessados");
                var arquivos = ((BindingSource)processados.DataSource).List.Cast<TOArquivoTelecomInfo>().ToList();
                // The row index is taken from the order of the bound list.
                int linha = arquivos.FindIndex(a => a.NomeArquivo == "DF" + Arquivos.CNPJ + "210022403N01C.001");
                Assert.True(linha >= 0);
                var erro = ((BindingSource)Arquivos.Campo<DataGridView>(form, "gridErro").DataSource).List.Cast<TOArquivoTelecomInfo>()
                    .Single(a => a.NomeArquivo.Contains("210032403N01C"));
                // MESTRE sums to 100,00 while the control file states 500,00. The detail must show
                // both values.
                Assert.Contains("Somatório do Valor Total do arquivo MESTRE (100,00) não confere com CONTROLE (500,00)", erro.DetalheErro);

                processados.ClearSelection();
                processados.Rows[linha].Selected = true;
                // The private method prints the receipt for the selected rows of the grid it
                // receives.
                form.GetType().GetMethod("ImprimeReciboEntrega", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { processados });
                // The receipt lists the master file (N01M) of the set whose control file was
                // selected.
                Assert.Contains(Relatorio(), r => r.Contains("DF" + Arquivos.CNPJ + "210022403N01M.001") && r.Contains("Convênio 115"));
            }
        }

        [Fact]
        public void ReciboDeProcessamentoConvenio115ListaEImprime()
        {
            Arquivos.Movimento(sef.Origem(1), "DF" + Arquivos.CNPJ + "210042403N01C.001");
            Assert.Contains("1 movimento(s) transmitido(s) com sucesso.", sef.Transmitir(1));

            using (var form = new FRMImpressaoConvenio115())
            {
                form.Show();
                Arquivos.Campo<ComboBox>(form, "ddlCertificados").SelectedIndex = 0;
                // With no reference filled in, Listar shows a single message. Its line break
                // follows Environment.NewLine.
                Assert.Equal(new[] { "Erro ao executar a pesquisa.\nReferência inválida!".Replace("\n", System.Environment.NewLine) },
                             Arquivos.Mensagens(() => Arquivos.Clicar(form, "btnListar_Click")));
                // The waiting line that the failed search left, checked and printed.
                Arquivos.Campo<CheckedListBox>(form, "cklRecibos").SetItemChecked(0, true);
                // Printing that message line fails with a message rather than an exception.
                Assert.StartsWith("Erro ao imprimir os recibos.", Assert.Single(Arquivos.Mensagens(() => Arquivos.Clicar(form, "btnImprimir_Click"))));

                Arquivos.Campo<MaskedTextBox>(form, "txtAnoMesInicial").Text = "032024";
                Arquivos.Campo<MaskedTextBox>(form, "txtAnoMesFinal").Text = "032024";
                Arquivos.Clicar(form, "btnListar_Click");
                var recibos = Arquivos.Campo<CheckedListBox>(form, "cklRecibos");
                // The item is found by name because files from other tests may also be listed.
                int item = recibos.Items.Cast<string>().ToList().FindIndex(i => i.Contains("210042403N01C"));
                recibos.SetItemChecked(item, true);
                Arquivos.Clicar(form, "btnImprimir_Click");
                // Amounts are printed with a comma as the decimal separator.
                Assert.Contains(Relatorio(), r => r.Contains("EMPRESA TESTE") && r.Contains("DF" + Arquivos.CNPJ + "210042403N01M.001") && r.Contains("100,00"));
            }
        }

        [Fact]
        public void ReciboCotepe09ListaEImprime()
        {
            Arquivos.Cotepe09(sef.Origem(2), "202402");
            Assert.Contains("1 arquivo(s) transmitido(s) com sucesso.", sef.Transmitir(2));

            using (var form = new FRMImpressaoCotepe())
            {
                form.Show();
                Arquivos.Campo<ComboBox>(form, "ddlCertificados").SelectedIndex = 0;
                var recibos = Arquivos.Campo<CheckedListBox>(form, "cklRecibos");
                // A search that finds nothing, its message line checked and printed.
                Arquivos.Campo<MaskedTextBox>(form, "txtAnoMesInicial").Text = "012020";
                // 012020 is a month in which nothing was transmitted.
                Arquivos.Campo<MaskedTextBox>(form, "txtAnoMesFinal").Text = "012020";
                Arquivos.Mensagens(() => Arquivos.Clicar(form, "btnListar_Click"));
                recibos.SetItemChecked(0, true);
                Assert.StartsWith("Erro ao imprimir os recibos.", Assert.Single(Arquivos.Mensagens(() => Arquivos.Clicar(form, "btnImprimir_Click"))));

                Arquivos.Campo<MaskedTextBox>(form, "txtAnoMesInicial").Text = "022024";
                Arquivos.Campo<MaskedTextBox>(form, "txtAnoMesFinal").Text = "022024";
                Arquivos.Clicar(form, "btnListar_Click");
                // Only the file sent above exists for 022024.
                Assert.Single(recibos.Items);
                recibos.SetItemChecked(0, true);
                Arquivos.Clicar(form, "btnImprimir_Click");
                Assert.Contains(Relatorio(), r => r.Contains(Arquivos.CNPJ + "202402CN.txt") && r.Contains("EMITENTE TESTE") && r.Contains("100,00"));
            }
        }
    }
}
