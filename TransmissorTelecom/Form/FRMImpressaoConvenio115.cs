/*
 * Lets the user pick a digital certificate from the current user's store, list imported files for
 * a month/year range, CNPJ and file name, check some of them, and open a report of their
 * processing receipts. The certificate combo box is filled in the same order as CERTIFICADOS, so
 * its selected index also indexes that collection, and picking one fills the read-only CNPJ box
 * used by the search. Listing turns each file record into a fixed text line in the checked list
 * box. Printing parses those checked lines back into records through GetDadosArquivo before asking
 * the service for receipts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SYMELIX.FENVODEX.ExtratorTelecom.Relatorio;
using SYMELIX.FENVODEX.TransmissorTelecom.Convenio115Service;
using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;
using SYMELIX.FENVODEX.TransmissorTelecom.Servico;
using TOArquivoImportado = SYMELIX.FENVODEX.TransmissorTelecom.Convenio115Service.TOArquivoImportado;
using TOReciboImportacao = SYMELIX.FENVODEX.TransmissorTelecom.Convenio115Service.TOReciboImportacao;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Form
{
    public partial class FRMImpressaoConvenio115 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read once when the form is created; combo items are added in this collection's order, so
        /// SelectedIndex stays a valid index into it.
        /// </summary>
        readonly X509Certificate2Collection CERTIFICADOS = new BOCertificadoDigital().ListaCertificadosDigitais(StoreLocation.CurrentUser, true);
        #region [ Construção ]
        public FRMImpressaoConvenio115()
        {
            try
            {
                this.InitializeComponent();
                // Subscribed in code after InitializeComponent, so the control already exists when
                // the handler is attached.
                cklRecibos.SelectedIndexChanged += CklRecibos_SelectedIndexChanged;

                ddlCertificados.Items.Clear();
                foreach (X509Certificate2 cert in this.CERTIFICADOS)
                {
                    // Only the text before the first comma of the subject is shown, so "CN=X, O=Y"
                    // appears as "CN=X".
                    ddlCertificados.Items.Add(cert.Subject.Split(new char[] { ',' })[0]);
                }
                // Attached after the list is filled; with DropDownList style nothing is selected
                // yet, so txtCNPJ stays empty until the user picks a certificate.
                ddlCertificados.SelectedIndexChanged += this.DdlCertificados_SelectedIndexChanged;
            }
            catch (Exception ex)
            {
                // Failures in InitializeComponent or while filling the list are shown, but
                // construction goes on. The CERTIFICADOS initializer runs before this try, so its
                // failures are not caught here.
                MessageBox.Show(ex.ToString());
            }

            // Set outside the try so the count starts at "0" even when setup failed.
            txtTotalRecibosListados.Text = "0";
        }        
        #endregion

        #region [ Eventos ]
        private void CklRecibos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When called from another thread, the count update is marshalled to the UI thread
            // instead of touching controls directly.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler((s, a) =>
                {
                    this.txtTotalRecibosSelecionados.Text = this.cklRecibos.CheckedItems.Count.ToString();
                }));
                return;
            }

            this.txtTotalRecibosSelecionados.Text = this.cklRecibos.CheckedItems.Count.ToString();
        }

        /// <summary>
        /// Calls to this method are compiled away unless DEBUG is defined, so only debug builds can
        /// let the CNPJ be typed by hand.
        /// </summary>
        [Conditional("DEBUG")]
        private void UnlockCNPJTextBox()
        {
            this.txtCNPJ.ReadOnly = false;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Throws instead of returning a flag, so the caller's catch block shows the message and
        /// stops the search.
        /// </summary>
        private void VerificarCertificadoDigital()
        {
            if (this.ddlCertificados.SelectedIndex == -1)
            {
                throw new Exception("Selecione o Certificado Digital para realizar a consulta.");
            }
            // The selected index maps straight into CERTIFICADOS because both lists share one
            // order.
            if (!new BOCertificadoDigital().ValidarCertificado(this.CERTIFICADOS[this.ddlCertificados.SelectedIndex]))
            {
                throw new Exception("Certificado Digital Inválido!");
            }
        }

        private void btnListar_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                this.VerificarCertificadoDigital();
                
                // A placeholder line is shown and the UI is repainted and pumped before the
                // blocking service call, so the wait message is visible.
                this.cklRecibos.Items.Clear();
                this.cklRecibos.Items.Add("Aguarde: buscando arquivos!");
                this.Refresh();
                Application.DoEvents();

                // Nothing in this method assigns msgErro, so the default "no file found" text
                // below is the one shown.
                string msgErro = "";

                BDConvenio115 servico = new BDConvenio115();
                // The CNPJ comes from the read-only box that the certificate selection fills, not
                // from free user input.
                List<TOArquivoImportado> arquivos = servico.ListarArquivos(
                    /*ano_mes_inicial =*/ this.txtAnoMesInicial.Text,
                    /*ano_mes_final   =*/ this.txtAnoMesFinal.Text,
                    /*cnpj =*/ txtCNPJ.Text,
                    /*nomeArq =*/ this.txbNomeArq.Text.Trim());

                if ((arquivos != null) && (arquivos.Count > 0))
                {
                    this.cklRecibos.Items.Clear();
                    // Builds the line that GetDadosArquivo later splits on '|'. REF_ANO_MES holds
                    // year then month, so "2403" shows as "03/2024"; padding keeps the columns
                    // aligned in the Courier New list.
                    this.cklRecibos.Items.AddRange(arquivos.Select(a =>
                            a.SEQ_CONTROLE.ToString().PadRight(8) + " | "
                            + a.REF_ANO_MES.Substring(2, 2) + "/20" + a.REF_ANO_MES.Substring(0, 2) + " | "
                            + a.NOM_ARQ_CONTROLE.PadRight(33) + " | "
                            + BOUtil.FormatarCNPJ(a.NUM_CNPJ_CONCESSIONARIA) + " | Status = " + a.COD_SIT_ARQ_CONTROLE
                        ).ToArray());
                }
                else
                {
                    if (msgErro == "")
                    {
                        msgErro = "Nenhum arquivo encontrado para os critérios de pesquisa informados!";
                    }
                    this.cklRecibos.Items.Clear();
                    this.cklRecibos.Items.Add(msgErro);
                    MessageBox.Show(msgErro);
                }

                // Left null when the service returns null, which clears the listed-total box.
                this.txtTotalRecibosListados.Text = (arquivos != null ? arquivos.Count.ToString() : null);

                
            }
            catch (Exception ex)
            {
                // Also reports the certificate validation messages thrown by
                // VerificarCertificadoDigital.
                MessageBox.Show(string.Format("Erro ao executar a pesquisa.{0}{1}", Environment.NewLine, ex.Message), "Erro!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (cklRecibos.CheckedItems.Count == 0)
            {
                MessageBox.Show("Selecione um ou mais arquivos para imprimir!");
                return;
            }
            // The button stays disabled while receipts are fetched. A failure, such as a checked
            // placeholder line, is shown, and the finally block re-enables the button.
            this.HabilitaImpressao(false);
            try
            {
                var arquivos = new List<TOArquivoImportado>();
                // Each checked line is parsed back into a record, so only lines in the listing
                // format can be printed.
                foreach (object registro in cklRecibos.CheckedItems)
                {
                    TOArquivoImportado to;

                    this.GetDadosArquivo(registro.ToString(), out to);
                    arquivos.Add(to);
                }

                string msgErro = "Nenhum recibo encontrado para os arquivos selecionados!";
                // A single call fetches the receipts for every selected file.
                TOReciboImportacao[] recibos = new Convenio115Client().ListarRecibos(arquivos.ToArray());

                if (recibos == null)
                {
                    MessageBox.Show(msgErro);
                    return;
                }

                // The list is built here, since Mono's BindingSource resets the enumerator, which a
                // Select cannot do. A null error field throws at that point.
                var dsRecibos = recibos.Select(
                    x =>
                    {
                        // Rewrites the wording in all three error fields on the objects returned
                        // by the service, changing them in place.
                        x.ArqDest_ErroImportacao = x.ArqDest_ErroImportacao.Replace("importado", "processado");
                        x.ArqItem_ErroImportacao = x.ArqItem_ErroImportacao.Replace("importado", "processado");
                        x.ArqMestre_ErroImportacao = x.ArqMestre_ErroImportacao.Replace("importado", "processado");

                        return x;
                    }).ToList();

                // The report is shown with the list as its data source and the named report
                // definition.
                var report = new RPTBase();
                report.DataSource = dsRecibos;
                report.ReportName = "RPTReciboImportacao.rdlc";
                report.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Erro ao imprimir os recibos.{0}{1}", Environment.NewLine, ex.Message), "Erro!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.HabilitaImpressao(true);
            }
        }

        private void HabilitaImpressao(bool habilita)
        {
            // While disabled the button reads "Aguarde!" on a tomato background, and it returns to
            // "Imprimir" on light gray.
            btnImprimir.Text = habilita ? "Imprimir" : "Aguarde!";
            btnImprimir.BackColor = habilita ? Color.LightGray : Color.Tomato;
            btnImprimir.Enabled = habilita;
            // Repaint and pump messages so the changed button is drawn before the blocking work
            // that follows.
            this.Refresh();
            Application.DoEvents();
        }

        private void chkSelecionaTudo_CheckedChanged(object sender, EventArgs e)
        {
            // Every item is set to the check box state, placeholder lines included; unchecking the
            // box clears all checks.
            for (int i = 0; i < this.cklRecibos.Items.Count; i++)
            {
                this.cklRecibos.SetItemChecked(i, this.chkSelecionaTudo.Checked);
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler((s, a) =>
                {
                    this.txtTotalRecibosSelecionados.Text = this.cklRecibos.CheckedItems.Count.ToString();
                }));
                return;
            }

            this.txtTotalRecibosSelecionados.Text = this.cklRecibos.CheckedItems.Count.ToString();
        }
        #endregion

        #region [ Métodos ]
        /// <summary>
        /// Rebuilds a record from a line built in btnListar_Click by splitting on '|'. The file
        /// name must not contain '|', and the status must be a single trailing character. For
        /// example, "12       | 03/2024 | … | Status = A" gives SEQ_CONTROLE 12, REF_ANO_MES "2403"
        /// and status "A". A checked placeholder line has no numeric first field.
        /// </summary>
        private void GetDadosArquivo(string registro, out TOArquivoImportado to)
        {
            // A listed line splits into five fields: sequence, month/year, name, formatted CNPJ
            // and status.
            var dados = registro.Split(new char[] { '|' });
            to = new TOArquivoImportado
            {
                SEQ_CONTROLE = Convert.ToInt32(dados[0]),
                REF_ANO_MES = dados[1].Trim().Substring(5, 2) + dados[1].Trim().Substring(0, 2),
                NOM_ARQ_CONTROLE = dados[2].Trim(),
                NUM_CNPJ_CONCESSIONARIA = Regex.Replace(dados[3], "[^\\d]", ""),
                COD_SIT_ARQ_CONTROLE = dados[4].Substring(dados[4].Length - 1, 1).Trim()
            };
        }

        private void OnEnter(object sender, EventArgs e)
        {
            var maskedTextBox = (MaskedTextBox)sender;

            // BeginInvoke defers SelectAll until focus handling has finished, since handling it at
            // once would let that handling reset the selection. The cast throws for any sender
            // that is not a MaskedTextBox.
            BeginInvoke((MethodInvoker)maskedTextBox.SelectAll);
        }
        
        private void DdlCertificados_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the selected index to reach the matching certificate and shows its owner id as
            // the CNPJ used by the search.
            this.txtCNPJ.Text = new BOCertificadoDigital().ObterIdProprietarioCertificado(this.CERTIFICADOS[this.ddlCertificados.SelectedIndex]);
        }
        #endregion
    }
}
