/*
 * Main window of the transmitter. The constructor fills the certificate combo in the same order as
 * CERTIFICADOS, lists the two agreements and pre-fills the e-mail. On Transmitir the handler
 * checks the certificate and its owner id, then reads the origin and destination folders from the
 * configuration section of the chosen agreement. It runs that agreement's pipeline: validate each
 * origin file, prepare its packages in the destination folder, send them through Transferencia
 * with a progress form, then delete the zip packages. Every step reports into LbMensagens, and the
 * menus open the other forms or start the updater.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;
using SYMELIX.FENVODEX.TransmissorTelecom.Servico;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Form
{
    /// <summary>
    /// Main window: chooses the certificate and the agreement, validates, signs, packs and sends
    /// the files of the origin folder, and opens the other forms.
    /// </summary>
    public class FRMPrincipal : System.Windows.Forms.Form
    {
        /// <summary>
        /// Last message that RotinasTeste.ValidarArquivoC115 adds when every step passed.
        /// </summary>
        private const String ULTIMA_ETAPA_C115 = "Conferindo a regularidade da condição de sequenciamento do arquivo.";

        /// <summary>
        /// The order of this collection defines the CbCertificado items, so a combo index reads the
        /// certificate straight from here.
        /// </summary>
        private readonly X509Certificate2Collection CERTIFICADOS =
            new BOCertificadoDigital().ListaCertificadosDigitais(StoreLocation.CurrentUser, true);

        /// <summary>
        /// A single instance serves every handler: configuration, e-mail, validation, packing,
        /// queries and transfer.
        /// </summary>
        private readonly BDTransferenciaArquivo Transferencia = new BDTransferenciaArquivo();
        /// <summary>
        /// Created lazily through Diretorios and then reused, so every menu click and every
        /// configuration failure shows the same form instance.
        /// </summary>
        private FRMDiretorios _diretorios;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip MnPrincipal;
        private System.Windows.Forms.ToolStripMenuItem MnDiretorios;
        private System.Windows.Forms.ToolStripMenuItem MnArquivosEnviados;
        private System.Windows.Forms.ToolStripMenuItem MnRecibos;
        private System.Windows.Forms.ToolStripMenuItem MnAtualizacao;
        private System.Windows.Forms.Label LbCertificado;
        private System.Windows.Forms.ComboBox CbCertificado;
        private System.Windows.Forms.Label LbConvenio;
        private System.Windows.Forms.ComboBox CbConvenio;
        private System.Windows.Forms.Label LbEmail;
        private System.Windows.Forms.TextBox TxEmail;
        private System.Windows.Forms.Button BtTransmitir;
        private System.Windows.Forms.ListBox LbMensagens;

        public FRMPrincipal()
        {
            // Must run first: it creates the controls that the following lines fill and wires
            // every click handler.
            InitializeComponent();

            Versao = BOUtil.NormalizaVersao(Application.ProductVersion);
            this.Text = "Transmissor Telecom - " + Versao;

            foreach (X509Certificate2 certificado in CERTIFICADOS)
            {
                // Only the first comma-separated part of the Subject is shown, so "CN=Name,
                // OU=Unit, O=Org" appears as "CN=Name".
                CbCertificado.Items.Add(certificado.Subject.Split(',')[0]);
            }

            CbConvenio.Items.Add("CONVÊNIO 115");
            CbConvenio.Items.Add("COTEPE 09");
            // Starting at index 0 keeps Convenio from being computed from -1, which would give 0
            // and match neither agreement.
            CbConvenio.SelectedIndex = 0;

            // BtTransmitir_Click stores the typed address through SetEmail before each run.
            TxEmail.Text = Transferencia.GetEmail();
        }

        /// <summary>
        /// Normalized from the product version. It appears in the title, is sent with each transfer
        /// and is compared when checking for updates.
        /// </summary>
        public String Versao { get; }

        /// <summary>
        /// The combo index plus one is the TipoConvenio, and TipoExtrator has the same values.
        /// </summary>
        private TipoConvenio Convenio => (TipoConvenio)(CbConvenio.SelectedIndex + 1);

        private FRMDiretorios Diretorios => _diretorios ?? (_diretorios = new FRMDiretorios());

        private void Mensagens(IEnumerable<String> mensagens)
        {
            // A ListBox item shows only its first line, so each line of a message is an item of its own.
            foreach (String mensagem in mensagens)
            {
                // Empty pieces are dropped, so "a\r\n\r\nb" adds the two items "a" and "b", and an
                // empty message adds nothing.
                LbMensagens.Items.AddRange(mensagem.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            }
            // Math.Max keeps the index at 0 when the list is empty, because Count - 1 would then
            // be -1.
            LbMensagens.TopIndex = Math.Max(LbMensagens.Items.Count - 1, 0);
            // The transmission runs on the UI thread, so the list is repainted here instead of
            // only after the handler returns.
            LbMensagens.Refresh();
        }

        private void Mensagem(String mensagem)
        {
            Mensagens(new[] { mensagem });
        }

        private void BtTransmitir_Click(object sender, EventArgs e)
        {
            // Each run starts with an empty message list.
            LbMensagens.Items.Clear();

            if (CbCertificado.SelectedIndex == -1)
            {
                Mensagem("Selecione o Certificado Digital!");
                return;
            }

            X509Certificate2 certificado = CERTIFICADOS[CbCertificado.SelectedIndex];
            // A null or empty owner id stops the run before any configuration or file is touched.
            String cnpj = new BOCertificadoDigital().ObterIdProprietarioCertificado(certificado);
            if (String.IsNullOrEmpty(cnpj))
            {
                Mensagem("Certificado Digital Inválido!");
                return;
            }

            Dictionary<String, String> diretorios;
            String msgErro;
            // Each agreement has its own configuration section. On failure the directories form
            // opens on the tab of the current agreement.
            if (!Transferencia.LerDadosConfigINI(Convenio == TipoConvenio.Convenio115 ? "Convenio115" : "ConvenioCOTEPE_09", out diretorios, out msgErro))
            {
                Mensagem(msgErro);
                Diretorios.ShowForm(CbConvenio.SelectedIndex);
                return;
            }

            // The address is stored before sending, so it is kept even when the transfer fails.
            Transferencia.SetEmail(TxEmail.Text);

            Cursor.Current = Cursors.WaitCursor;
            // The button is disabled so a second click can't start another run. The finally block
            // re-enables it and restores the cursor even after an exception.
            BtTransmitir.Enabled = false;
            try
            {
                if (Convenio == TipoConvenio.Convenio115)
                {
                    TransmitirConvenio115(certificado, diretorios["DIR_ARQUIVOS_ORIGEM"], diretorios["DIR_ARQUIVOS_DESTINO"]);
                }
                else
                {
                    TransmitirCotepe09(certificado, cnpj, diretorios["DIR_ARQUIVOS_ORIGEM"], diretorios["DIR_ARQUIVOS_DESTINO"]);
                }
            }
            catch (Exception ex)
            {
                // Any exception from either pipeline ends the run and shows only its message.
                Mensagem(ex.Message);
            }
            finally
            {
                BtTransmitir.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        private void TransmitirConvenio115(X509Certificate2 certificado, String dirOrigem, String dirDestino)
        {
            RotinasTeste rotinas = new RotinasTeste();
            List<String> pacotes = new List<String>();
            String msgErro;

            foreach (FileInfo controle in new DirectoryInfo(dirOrigem).GetFiles("*C.0*"))
            {
                List<String> mensagens = new List<String>();
                rotinas.ValidarArquivoC115(controle, certificado, dirDestino, ref mensagens);
                Mensagens(mensagens);

                // The signed control file is named <CNPJ of the control file><name>, as RotinasTeste names it.
                String prefixo = Transferencia.ResgataCnpjArquivoControle(controle.FullName, out msgErro);
                // A control file "xC.001" yields the parts "xD.001", "xM.001" and "xI.001".
                String[] partes = { controle.Name, controle.Name.Replace("C.0", "D.0"), controle.Name.Replace("C.0", "M.0"), controle.Name.Replace("C.0", "I.0") };
                // A file is rejected when validation stopped early or added no messages at all,
                // since LastOrDefault then returns null.
                if (mensagens.LastOrDefault() != ULTIMA_ETAPA_C115)
                {
                    // This removes the signed control of a rejected movement, so nothing of it
                    // stays in dirDestino.
                    File.Delete(Path.Combine(dirDestino, prefixo + controle.Name));
                    continue;
                }

                // Skip(1) leaves out the control file, which validation has already written to
                // dirDestino under the prefixed name.
                foreach (String parte in partes.Skip(1))
                {
                    Transferencia.CopiarArquivo(Path.Combine(controle.DirectoryName, parte), prefixo + parte, dirDestino);
                }
                foreach (String parte in partes)
                {
                    // A failed compaction is only reported, and its path is still recorded.
                    // File.Delete does not throw for a missing file, so the later cleanup still
                    // works.
                    if (!Transferencia.CompactarArquivo(prefixo + parte, dirDestino, out msgErro))
                    {
                        Mensagem(msgErro);
                    }
                    pacotes.Add(Path.Combine(dirDestino, prefixo + parte + ".zip"));
                }
            }

            if (pacotes.Count == 0)
            {
                Mensagem("Nenhum movimento foi transmitido.");
                return;
            }

            List<String> lstErros;
            int enviados = 0;
            using (FRMProgresso frmProgresso = new FRMProgresso())
            {
                // The transfer fills lstErros and counts the files that were sent in enviados.
                Transferencia.TransferirArquivoConvenio115(dirDestino, TxEmail.Text, Versao, new ProgressoTarefa(frmProgresso), out lstErros, ref enviados);
                frmProgresso.Close();
            }
            // The zip packages are deleted after every transfer, whatever its outcome.
            pacotes.ForEach(File.Delete);

            Mensagens(lstErros);
            Mensagem(String.Format("{0} movimento(s) transmitido(s) com sucesso.", enviados));
        }

        private void TransmitirCotepe09(X509Certificate2 certificado, String cnpj, String dirOrigem, String dirDestino)
        {
            List<String> pacotes = new List<String>();
            String msgErro = "";

            foreach (FileInfo arquivo in new DirectoryInfo(dirOrigem).GetFiles("*.txt"))
            {
                Mensagem(String.Format("Validando o arquivo {0}.", arquivo.Name));
                TOCotepe09Controle controle;
                // The checks short-circuit, so msgErro holds the first failure: the name, then the
                // control content, then whether the file's CNPJ matches the certificate.
                if (!Transferencia.ValidarNomeArquivoCotepe09(arquivo.Name, out msgErro)
                    || !Transferencia.ValidarArquivoControleCotepe09(arquivo, out controle, out msgErro)
                    || !Transferencia.ValidarCnpjArquivoControleCotepe09(cnpj, arquivo, out msgErro))
                {
                    Mensagem(msgErro);
                    continue;
                }

                // The query takes the name up to the N/S flag, so normal and substitute files both come back.
                String nome = arquivo.Name.ToUpper();
                var resposta = Transferencia.ConsultaCondicaoArquivo(nome.Substring(0, 21), "C", 0, ref msgErro);
                // A non-zero codigo means the query failed. Otherwise the name is checked against
                // the files the service already holds.
                if (resposta.codigo != 0 || !Transferencia.ValidaSequenciaMovimentoC09(nome, 0, resposta.Arquivos.ToList(), ref msgErro))
                {
                    // Messages are chosen in this order: a message from the calls, then the
                    // service's message, then a generic one. With codigo 0, an empty msgErro and a
                    // failed sequence check, the user sees "O movimento está fora de sequência
                    // (NAME)".
                    Mensagem(!String.IsNullOrEmpty(msgErro) ? msgErro : resposta.codigo != 0 ? resposta.mensagem : String.Format("O movimento está fora de sequência ({0}).", nome));
                    continue;
                }

                // The signed file is written to dirDestino under the original name, and it is
                // zipped only when signing succeeded.
                if (!Transferencia.CriarArquivoCertificadoDigital(certificado, arquivo.FullName, arquivo.Name, cnpj, dirDestino, out msgErro)
                    || !Transferencia.CompactarArquivo(arquivo.Name, dirDestino, out msgErro))
                {
                    Mensagem(msgErro);
                    continue;
                }
                pacotes.Add(Path.Combine(dirDestino, arquivo.Name + ".zip"));
            }

            if (pacotes.Count == 0)
            {
                Mensagem("Nenhum arquivo foi transmitido.");
                return;
            }

            int enviados = 0;
            using (FRMProgresso frmProgresso = new FRMProgresso())
            {
                Transferencia.TransferirArquivoCotepe09(dirDestino, TxEmail.Text, Versao, new ProgressoTarefa(frmProgresso), out msgErro, ref enviados);
                frmProgresso.Close();
            }
            pacotes.ForEach(File.Delete);

            // An empty msgErro adds no item, because Mensagens drops empty pieces.
            Mensagem(msgErro);
            Mensagem(String.Format("{0} arquivo(s) transmitido(s) com sucesso.", enviados));
        }

        private void MnDiretorios_Click(object sender, EventArgs e)
        {
            Diretorios.ShowForm(CbConvenio.SelectedIndex);
        }

        private void MnArquivosEnviados_Click(object sender, EventArgs e)
        {
            // This cast relies on TipoExtrator having the same values as TipoConvenio.
            new FRMArquivosEnviados((TipoExtrator)Convenio).Show();
        }

        private void MnRecibos_Click(object sender, EventArgs e)
        {
            if (Convenio == TipoConvenio.Convenio115)
            {
                new FRMImpressaoConvenio115().Show();
            }
            else
            {
                new FRMImpressaoCotepe().Show();
            }
        }

        private void MnAtualizacao_Click(object sender, EventArgs e)
        {
            String msgErro = "", versaoNova = "";
            // False means either a failure, with msgErro set, or no newer version.
            if (!Transferencia.VerificaSeExisteAtualizacao(Versao, ref msgErro, ref versaoNova))
            {
                Mensagem(!String.IsNullOrEmpty(msgErro) ? msgErro : "O Transmissor Telecom está atualizado (" + Versao + ").");
                return;
            }

            // The package is already beside the exe: Atualizador unpacks it once this window closes.
            String pasta = AppDomain.CurrentDomain.BaseDirectory;
            // The new version is the only argument, so Atualizador's Program leaves URL empty.
            Process.Start(new ProcessStartInfo(Path.Combine(pasta, "Atualizador.exe"), versaoNova) { WorkingDirectory = pasta, UseShellExecute = false });
            Close();
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout for the designer. The menu and button click handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.MnPrincipal = new System.Windows.Forms.MenuStrip();
            this.MnDiretorios = new System.Windows.Forms.ToolStripMenuItem();
            this.MnArquivosEnviados = new System.Windows.Forms.ToolStripMenuItem();
            this.MnRecibos = new System.Windows.Forms.ToolStripMenuItem();
            this.MnAtualizacao = new System.Windows.Forms.ToolStripMenuItem();
            this.LbCertificado = new System.Windows.Forms.Label();
            this.CbCertificado = new System.Windows.Forms.ComboBox();
            this.LbConvenio = new System.Windows.Forms.Label();
            this.CbConvenio = new System.Windows.Forms.ComboBox();
            this.LbEmail = new System.Windows.Forms.Label();
            this.TxEmail = new System.Windows.Forms.TextBox();
            this.BtTransmitir = new System.Windows.Forms.Button();
            this.LbMensagens = new System.Windows.Forms.ListBox();
            this.MnPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // MnPrincipal
            // 
            this.MnPrincipal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MnDiretorios,
            this.MnArquivosEnviados,
            this.MnRecibos,
            this.MnAtualizacao});
            this.MnPrincipal.Location = new System.Drawing.Point(0, 0);
            this.MnPrincipal.Name = "MnPrincipal";
            this.MnPrincipal.Size = new System.Drawing.Size(640, 24);
            this.MnPrincipal.TabIndex = 0;
            // 
            // MnDiretorios
            // 
            this.MnDiretorios.Name = "MnDiretorios";
            this.MnDiretorios.Text = "Diretórios";
            this.MnDiretorios.Click += new System.EventHandler(this.MnDiretorios_Click);
            // 
            // MnArquivosEnviados
            // 
            this.MnArquivosEnviados.Name = "MnArquivosEnviados";
            this.MnArquivosEnviados.Text = "Arquivos enviados";
            this.MnArquivosEnviados.Click += new System.EventHandler(this.MnArquivosEnviados_Click);
            // 
            // MnRecibos
            // 
            this.MnRecibos.Name = "MnRecibos";
            this.MnRecibos.Text = "Recibos";
            this.MnRecibos.Click += new System.EventHandler(this.MnRecibos_Click);
            // 
            // MnAtualizacao
            // 
            this.MnAtualizacao.Name = "MnAtualizacao";
            this.MnAtualizacao.Text = "Verificar atualização";
            this.MnAtualizacao.Click += new System.EventHandler(this.MnAtualizacao_Click);
            // 
            // LbCertificado
            // 
            this.LbCertificado.AutoSize = true;
            this.LbCertificado.Location = new System.Drawing.Point(12, 32);
            this.LbCertificado.Name = "LbCertificado";
            this.LbCertificado.Text = "Certificado digital";
            // 
            // CbCertificado
            // 
            this.CbCertificado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbCertificado.Location = new System.Drawing.Point(12, 48);
            this.CbCertificado.Name = "CbCertificado";
            this.CbCertificado.Size = new System.Drawing.Size(250, 21);
            this.CbCertificado.TabIndex = 1;
            // 
            // LbConvenio
            // 
            this.LbConvenio.AutoSize = true;
            this.LbConvenio.Location = new System.Drawing.Point(268, 32);
            this.LbConvenio.Name = "LbConvenio";
            this.LbConvenio.Text = "Tipo convênio";
            // 
            // CbConvenio
            // 
            this.CbConvenio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbConvenio.Location = new System.Drawing.Point(268, 48);
            this.CbConvenio.Name = "CbConvenio";
            this.CbConvenio.Size = new System.Drawing.Size(130, 21);
            this.CbConvenio.TabIndex = 2;
            // 
            // LbEmail
            // 
            this.LbEmail.AutoSize = true;
            this.LbEmail.Location = new System.Drawing.Point(404, 32);
            this.LbEmail.Name = "LbEmail";
            this.LbEmail.Text = "E-mail";
            // 
            // TxEmail
            // 
            this.TxEmail.Location = new System.Drawing.Point(404, 48);
            this.TxEmail.Name = "TxEmail";
            this.TxEmail.Size = new System.Drawing.Size(224, 20);
            this.TxEmail.TabIndex = 3;
            // 
            // BtTransmitir
            // 
            this.BtTransmitir.Location = new System.Drawing.Point(536, 76);
            this.BtTransmitir.Name = "BtTransmitir";
            this.BtTransmitir.Size = new System.Drawing.Size(92, 23);
            this.BtTransmitir.TabIndex = 4;
            this.BtTransmitir.Text = "Transmitir";
            this.BtTransmitir.UseVisualStyleBackColor = true;
            this.BtTransmitir.Click += new System.EventHandler(this.BtTransmitir_Click);
            // 
            // LbMensagens
            // 
            this.LbMensagens.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.LbMensagens.HorizontalScrollbar = true;
            this.LbMensagens.Location = new System.Drawing.Point(12, 105);
            this.LbMensagens.Name = "LbMensagens";
            this.LbMensagens.Size = new System.Drawing.Size(616, 290);
            this.LbMensagens.TabIndex = 5;
            // 
            // FRMPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 407);
            this.Controls.Add(this.LbMensagens);
            this.Controls.Add(this.BtTransmitir);
            this.Controls.Add(this.TxEmail);
            this.Controls.Add(this.LbEmail);
            this.Controls.Add(this.CbConvenio);
            this.Controls.Add(this.LbConvenio);
            this.Controls.Add(this.CbCertificado);
            this.Controls.Add(this.LbCertificado);
            this.Controls.Add(this.MnPrincipal);
            this.MainMenuStrip = this.MnPrincipal;
            this.Name = "FRMPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.MnPrincipal.ResumeLayout(false);
            this.MnPrincipal.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
