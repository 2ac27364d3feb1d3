/*
 * Lists previously sent files for the chosen certificate's CNPJ, reference period, extractor type
 * and file name, and splits the result into three grids by file situation. The certificate combo
 * and CERTIFICADOS share one index, so selecting an item fills the CNPJ box and later drives
 * validation before each search. The last search's in-process list is cached so the status combo
 * can re-filter that grid without querying again. Grid columns are built once on Load, and a
 * context menu shared by the in-process and processed grids prints delivery receipts for the
 * selected rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using SYMELIX.FENVODEX.ExtratorTelecom.Relatorio;
using SYMELIX.FENVODEX.TransmissorTelecom.Convenio115Service;
using SYMELIX.FENVODEX.TransmissorTelecom.MonitorArquivoTelecomService;
using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;
using SYMELIX.FENVODEX.TransmissorTelecom.Servico;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Form
{
    public partial class FRMArquivosEnviados : System.Windows.Forms.Form
    {
        #region variaveis

        /// <summary>
        /// Loaded once per form instance; the constructor adds combo items in this collection's
        /// enumeration order, which is what lets ddlCertificados.SelectedIndex be used directly as
        /// an index here.
        /// </summary>
        private readonly X509Certificate2Collection CERTIFICADOS =
            new BOCertificadoDigital().ListaCertificadosDigitais(StoreLocation.CurrentUser, true);

        /// <summary>
        /// Sentinel entry added to the status combo; choosing it restores the unfiltered in-process
        /// list.
        /// </summary>
        private const string STATUS_SEM_FILTRO = "<Todos>";

        /// <summary>
        /// Null until the first successful search, which is why the status filter handler returns
        /// early before then.
        /// </summary>
        private List<TOArquivoTelecomInfo> _arqsEmProcessamento;

        private TipoExtrator _tipoExtrator;

        public TipoExtrator TipoExtrator
        {
            get { return _tipoExtrator; }
            set { _tipoExtrator = value; }
        }

        #endregion

        #region construtor

        /// <summary>
        /// Any failure while filling the combo or labels is shown in full (ex.ToString()) and the
        /// form is still built, possibly with an empty certificate list.
        /// </summary>
        public FRMArquivosEnviados(TipoExtrator tipoExtrator)
        {
            InitializeComponent();

            CtxImpressao.MouseClick += CtxImpressao_MouseClick;

            CtxImpressao.Opening += CtxImpressao_Opening;
            try
            {
                ddlCertificados.Items.Clear();
                foreach (X509Certificate2 certificate in CERTIFICADOS)
                {
                    // Only the text before the first comma of Subject is shown, e.g. "CN=ABC,
                    // OU=X" becomes "CN=ABC".
                    ddlCertificados.Items.Add(
                        certificate.Subject.Split(',')[0]);
                }
                ShowTotalArquivos(0, lblTotalArqEmProc);
                ShowTotalArquivos(0, lblTotalArqProc);
                ShowTotalArquivos(0, lblTotalArqErro);

                TipoExtrator = tipoExtrator;

                // Only Convenio115 gets "Convênio 115"; every other extractor value is titled
                // "Cotepe 09".
                this.Text = string.Format("Arquivos Enviados - {0}",
                                          TipoExtrator == TipoExtrator.Convenio115? "Convênio 115" : "Cotepe 09");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        #endregion

        #region Imprimir recibo

        private void CtxImpressao_MouseClick(object sender, MouseEventArgs e)
        {
            // SourceControl is the grid the menu was opened on, so the same handler serves both
            // grids that use CtxImpressao; gridErro has no context menu.
            var sourceControl = (sender as ContextMenuStrip).SourceControl as DataGridView;
            ImprimeReciboEntrega(sourceControl);
        }

        private void CtxImpressao_Opening(object sender, CancelEventArgs e)
        {
            // Opening is cancelled when the grid has no selected row, so the print handler only
            // runs with at least one selection.
            if (((sender as ContextMenuStrip).SourceControl as DataGridView).SelectedRows.Count > 0)
            {
                return;
            }
            e.Cancel = true;
        }

        #endregion

        #region métodos auxiliares

        private void ShowTotalArquivos(int total, Label lblTotal)
        {
            // Plural "s" only above one: 0 gives "Total: 0 arquivo", 1 gives "Total: 1 arquivo", 3
            // gives "Total: 3 arquivos".
            lblTotal.Text = string.Format("Total: {0} arquivo{1}", total, (total > 1) ? "s" : "");
        }

        /// <summary>
        /// Calls to this method are removed by the compiler unless DEBUG is defined, so the CNPJ
        /// box stays read-only in other builds.
        /// </summary>
        [Conditional("DEBUG")]
        private void UnlockCNPJField()
        {
            txtCNPJ.ReadOnly = false;
        }

        private void DefinirCertificadoDigital()
        {
            // Both checks throw, which stops btnPesquisar_Click before any query; its catch shows
            // the message.
            if (ddlCertificados.SelectedIndex == -1) throw new Exception("Selecione o Certificado Digital!");
            if (!new BOCertificadoDigital().ValidarCertificado(CERTIFICADOS[ddlCertificados.SelectedIndex]))
                throw new Exception("Certificado Digital Inválido!");
        }

        private BDMonitorArquivoTelecom _bdmonitorarquivotelecom = null;
        private BDMonitorArquivoTelecom BdMonitorArquivo
        {
            // Created on first use and reused for every later search.
            get { return _bdmonitorarquivotelecom ?? (_bdmonitorarquivotelecom = new BDMonitorArquivoTelecom()); }
        }

        #endregion
        
        #region eventos formulario

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            try
            {
                // The finally block restores the cursor even when validation or the query throws.
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                DefinirCertificadoDigital();

                // Masked period texts and the CNPJ filled from the certificate are passed as
                // typed; an empty name box is passed as an empty string.
                var listaArquivos = BdMonitorArquivo.ListarArquivosPorReferencia(txtRefInicial.Text,
                    txtRefFinal.Text, txtCNPJ.Text, TipoExtrator, txtNomeArquivo.Text);

                // In-process files are ordered by reception time and cached for
                // cboFiltroStatus_SelectedIndexChanged.
                _arqsEmProcessamento =
                    listaArquivos.Where(x => x.SituacaoArquivo == (int)SituacaoArquivo.EmProcessamento).OrderBy(x => x.DataHoraRecebimento).ToList();
                FillGrid(gridProcessamento, lblTotalArqEmProc, _arqsEmProcessamento);
                // Rebinding the status combo can raise its SelectedIndexChanged, which rebinds
                // gridProcessamento from the cache just filled.
                FillStatusFiltro(_arqsEmProcessamento);

                // Processed files are ordered by processing time, files with errors by the time
                // their situation was set.
                FillGrid(gridProcessados, lblTotalArqProc,
                         listaArquivos.Where(x => x.SituacaoArquivo == (int)SituacaoArquivo.Processado).OrderBy(x => x.DataHoraProcessamento).
                             ToList());

                FillGrid(gridErro, lblTotalArqErro,
                         listaArquivos.Where(x => x.SituacaoArquivo == (int)SituacaoArquivo.Erro).OrderBy(x => x.DataHoraSituacaoArquivo).ToList
                             ());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void FillStatusFiltro(List<TOArquivoTelecomInfo> arqsEmProcessamento)
        {
            // Grouping and taking each group's first item yields one entry per distinct status,
            // e.g. [A, B, A] becomes [A, B] before the sentinel is added and the list sorted.
            var list =
                (from x in arqsEmProcessamento.GroupBy(x => x.DetalheSituacaoArquivo)
                 select x.First()).ToList().Select(x => x.DetalheSituacaoArquivo).ToList();
            list.Add(STATUS_SEM_FILTRO);
            list.Sort();
            var source = new BindingSource();
            source.DataSource = list;
            cboFiltroStatus.DataSource = source;
        }

        private void FillGrid(DataGridView grid, Label lblTotal, List<TOArquivoTelecomInfo> arquivos)
        {
            var source = new BindingSource();
            source.DataSource = arquivos;
            // A new BindingSource per call replaces the previous binding, so the grid shows only
            // this list.
            grid.DataSource = source;

            // The label counts the list just bound, so a filtered grid shows the filtered count.
            ShowTotalArquivos(arquivos.Count, lblTotal);
        }

        private void FRMArquivosEnviados_Load(object sender, EventArgs e)
        {
            ConfigurarGrids();
        }

        /// <summary>
        /// Runs once from Load; calling it again would add duplicate columns. AutoGenerateColumns
        /// is off so only the columns added here appear, with Id, name and status first from
        /// DefinirGridDefaults.
        /// </summary>
        private void ConfigurarGrids()
        {
            //processamento
            gridProcessamento.AutoGenerateColumns = false;
            DefinirGridDefaults(gridProcessamento);
            gridProcessamento.RowHeadersWidth = 41;
            gridProcessamento.Columns.Add(
                new DataGridViewTextBoxColumn
                {
                    DataPropertyName = "DataHoraRecebimento",
                    HeaderText = "Data/Hora Recebimento",
                    Name = "colDataHoraRecebimento",
                    Width = 139
                });

            gridProcessamento.Columns.Add(
                new DataGridViewTextBoxColumn
                {
                    HeaderText = "Tamanho do Arquivo (KB)",
                    Name = "colTamanhoArquivo",
                    DataPropertyName = "TamanhoArquivoMB",
                    Width = 139
                });
            // The format groups thousands with the current culture's separator and appends " KB",
            // e.g. 1234 displays as "1,234 KB" or "1.234 KB".
            gridProcessamento.Columns["colTamanhoArquivo"].DefaultCellStyle.Format = "#,## KB";

            //processados
            gridProcessados.AutoGenerateColumns = false;
            DefinirGridDefaults(gridProcessados);
            gridProcessados.RowHeadersWidth = 41;
            gridProcessados.Columns.Add(
                new DataGridViewTextBoxColumn
                {
                    DataPropertyName = "DataHoraProcessamento",
                    HeaderText = "Data/Hora Processamento",
                    Name = "colDataHoraProcessamento",
                    Width = 170
                });

            //erro
            gridErro.AutoGenerateColumns = false;
            DefinirGridDefaults(gridErro);
            gridErro.RowHeadersWidth = 41;
            gridErro.Columns.Add(
                new DataGridViewTextBoxColumn
                {
                    DataPropertyName = "DataHoraRecebimento",
                    HeaderText = "Data/Hora Recebimento",
                    Name = "colDataHoraRecebimento",
                    Width = 139
                });
            gridErro.Columns.Add(
                new DataGridViewTextBoxColumn
                {
                    DataPropertyName = "DetalheErro",
                    HeaderText = "Descrição Erro",
                    Name = "colDetalheErro",
                    Width = 253
                });
        }

        /// <summary>
        /// The column named colNomeArquivo is read by ImprimeReciboEntrega, so renaming it breaks
        /// receipt printing.
        /// </summary>
        private void DefinirGridDefaults(DataGridView grid)
        {
            grid.Columns.Add(
                new DataGridViewTextBoxColumn
                {
                    DataPropertyName = "Id",
                    Name = "colId",
                    HeaderText = "Id",
                    Width = 62
                });

            grid.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "NomeArquivo",
                HeaderText = "Nome do Arquivo",
                Name = "colNomeArquivo",
                Width = 318
            });

            grid.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = "DetalheSituacaoArquivo",
                Name = "colSituacaoArquivo",
                HeaderText = "Status do Arquivo",
                Width = 246
            });
        }

        /// <summary>
        /// Fills the read-only CNPJ box with the selected certificate's owner id, looked up by the
        /// shared index.
        /// </summary>
        private void ddlCertificados_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtCNPJ.Text =
                new BOCertificadoDigital().ObterIdProprietarioCertificado(CERTIFICADOS[ddlCertificados.SelectedIndex]);
        }

        private void cboFiltroStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_arqsEmProcessamento == null) return;
            // The selected item's text is compared exactly with each file's status; the sentinel
            // restores the full cached list.
            var filtro = cboFiltroStatus.Items[cboFiltroStatus.SelectedIndex].ToString();
            if (filtro == STATUS_SEM_FILTRO)
            {
                FillGrid(gridProcessamento, lblTotalArqEmProc, _arqsEmProcessamento);
                return;
            }
            var arquivosFiltrados = _arqsEmProcessamento.Where(x => x.DetalheSituacaoArquivo == filtro).ToList();
            FillGrid(gridProcessamento, lblTotalArqEmProc, arquivosFiltrados);
        }

        #endregion
        

        /// <summary>
        /// Collects the file name of every selected row, asks the service for their receipts and
        /// shows them in the receipt report.
        /// </summary>
        private void ImprimeReciboEntrega(DataGridView grade)
        {
            List<string> nomeArquivos = new List<string>();
            var totalRows = grade.SelectedRows.Count;
            for (int i = 0; i < totalRows; i++)
            {
                nomeArquivos.Add(grade.SelectedRows[i].Cells["colNomeArquivo"].Value.ToString());
            }

            TOReciboEntregaRelatorio[] listaRecibos =
                new Convenio115Client().ListarRecibosEntrega(nomeArquivos.ToArray()).Select(
                    x => new TOReciboEntregaRelatorio
                    {
                        NomeControle = x.NomeArquivo,
                        NomeDestinatario = x.NomeArquivo.ToUpper().EndsWith(".TXT") ? "" : x.NomeArquivo.ToUpper().Replace("C.0", "D.0"),
                        NomeMestre = x.NomeArquivo.ToUpper().EndsWith(".TXT") ? "" : x.NomeArquivo.ToUpper().Replace("C.0", "M.0"),
                        NomeItem = x.NomeArquivo.ToUpper().EndsWith(".TXT") ? "" : x.NomeArquivo.ToUpper().Replace("C.0", "I.0"),
                        TipoArquivo = x.TipoArquivo,
                        Transmissao = x.DataTransmissao.ToString("dd/MM/yyyy")
                    }).ToArray();

            // The report reads listaRecibos through the RPTReciboEntrega.rdlc layout and is shown
            // immediately.
            var relatorio = new RPTBase()
            {
                Tipo = TipoRelatorio.RECIBO_ENTREGA,
                DataSource = listaRecibos,
                ReportName = "RPTReciboEntrega.rdlc",
            };
            relatorio.Show();
        }
    }
}
