/*
 * Shows a local RDLC report in a maximized window and can email a PDF stream. Callers set Tipo,
 * DataSource and ReportName before the form loads. On Load, the chosen type renames the viewer's
 * single data source, copies the stored data into the binding source the report reads, and sets
 * the report path. Enviar works apart from the viewer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace SYMELIX.FENVODEX.ExtratorTelecom.Relatorio
{
    public class RPTBase : Form
    {
        private readonly BindingSource reportDataSource;
        private string _reportName;
        private IContainer components;
        private ReportViewer rpt;
        private BindingSource RelatorioBindingSource;

        public RPTBase()
        {
            // Sets pt-BR on the whole calling thread, so later formatting on that thread changes
            // too.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("pt-BR");

            Tipo = TipoRelatorio.RECIBO_PROCESSAMENTO;
            InitializeComponent();

            // Holds the caller's data until Load copies it into RelatorioBindingSource, which the
            // report is bound to.
            reportDataSource = new BindingSource();
        }

        public TipoRelatorio Tipo { get; set; }

        public object DataSource
        {
            set
            {
                reportDataSource.DataSource = value;
            }
        }

        public string ReportName
        {
            set
            {
                _reportName = value;
            }
        }
        private ReportDataSource DataSourceReport
        {
            // Index 0 relies on InitializeComponent adding exactly one data source; its Name must
            // match the dataset name in the RDLC.
            get { return rpt.LocalReport.DataSources[0]; }
        }
        private void RPTBase_Load(object sender, EventArgs e)
        {
            // Any Tipo other than RECIBO_PROCESSAMENTO takes the delivery-receipt branch.
            if (Tipo == TipoRelatorio.RECIBO_PROCESSAMENTO)
            {
                DataSourceReport.Name = "appConvenio115_Relatorios_LTOReciboImportacao";
                rpt.LocalReport.DisplayName = "Recibo de Processamento";
                RelatorioBindingSource.DataSource = reportDataSource.DataSource;
            }
            else
            {
                rpt.LocalReport.DisplayName = "Recibo de Entrega";
                DataSourceReport.Name = "appConvenio115_Relatorios_TOReciboEntregaRelatorio";
                RelatorioBindingSource.DataSource = reportDataSource.DataSource;
            }

            // Stays null if ReportName was never set before the form loads.
            rpt.LocalReport.ReportPath = _reportName;
            rpt.RefreshReport();
        }
        public void Enviar(string assunto, string mensagem, Stream stream)
        {
            const string email = "no-reply@mail.example";
            const string emailDestino = "destinatario@mail.example";

            try
            {
                using var mail = new MailMessage
                {
                    IsBodyHtml = false,
                    Body = mensagem,
                    Subject = assunto,
                    From = new MailAddress(email)
                };
                mail.To.Add(emailDestino);
                // Disposing the MailMessage also disposes this attachment and its stream, so the
                // caller's stream is closed afterwards.
                mail.Attachments.Add(new Attachment(stream, "Arquivo.pdf"));
                // O servidor vem de system.net/mailSettings do .config do programa.
                using var smtp = new SmtpClient();
                smtp.Send(mail);
            }
            catch (Exception ex)
            {
                // Keeps the original exception as InnerException.
                throw new Exception("Não foi possível enviar o relatório por e-mail: " + ex.Message, ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns RelatorioBindingSource, so it is disposed here.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var reportDataSource1 = new ReportDataSource();
            var resources = new ComponentResourceManager(typeof(RPTBase));
            rpt = new ReportViewer();
            RelatorioBindingSource = new BindingSource(components);
            ((ISupportInitialize)RelatorioBindingSource).BeginInit();
            SuspendLayout();
            // 
            // rpt
            // 
            rpt.AutoSize = true;
            rpt.Dock = DockStyle.Fill;
            reportDataSource1.Name = "appConvenio115_Relatorios_LTOReciboImportacao";
            reportDataSource1.Value = RelatorioBindingSource;
            rpt.LocalReport.DataSources.Add(reportDataSource1);
            rpt.LocalReport.DisplayName = "Recibo de Importação";
            rpt.LocalReport.ReportEmbeddedResource = "appConvenio115.Relatorios.Report1.rdlc";
            rpt.Location = new Point(0, 0);
            rpt.Name = "rpt";
            rpt.Size = new Size(897, 714);
            rpt.TabIndex = 0;
            // 
            // RPTBase
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(897, 714);
            Controls.Add(rpt);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "RPTBase";
            Text = "RPTReciboImportacao";
            WindowState = FormWindowState.Maximized;
            Load += new EventHandler(RPTBase_Load);
            ((ISupportInitialize)RelatorioBindingSource).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
