namespace SYMELIX.FENVODEX.TransmissorTelecom.Form
{
    partial class FRMImpressaoConvenio115
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtTotalRecibosSelecionados = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtTotalRecibosListados = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAnoMesFinal = new System.Windows.Forms.MaskedTextBox();
            this.txtAnoMesInicial = new System.Windows.Forms.MaskedTextBox();
            this.btnListar = new System.Windows.Forms.Button();
            this.chkSelecionaTudo = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSair = new System.Windows.Forms.Button();
            this.ddlCertificados = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCNPJ = new System.Windows.Forms.TextBox();
            this.CNPJ = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txbNomeArq = new System.Windows.Forms.TextBox();
            this.cklRecibos = new System.Windows.Forms.CheckedListBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // txtTotalRecibosSelecionados
            // 
            this.txtTotalRecibosSelecionados.BackColor = System.Drawing.Color.White;
            this.txtTotalRecibosSelecionados.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTotalRecibosSelecionados.Location = new System.Drawing.Point(384, 368);
            this.txtTotalRecibosSelecionados.Name = "txtTotalRecibosSelecionados";
            this.txtTotalRecibosSelecionados.ReadOnly = true;
            this.txtTotalRecibosSelecionados.Size = new System.Drawing.Size(61, 20);
            this.txtTotalRecibosSelecionados.TabIndex = 11;
            this.txtTotalRecibosSelecionados.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(227, 373);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(158, 13);
            this.label7.TabIndex = 51;
            this.label7.Text = "Total de Recibos Selecionados:";
            // 
            // txtTotalRecibosListados
            // 
            this.txtTotalRecibosListados.BackColor = System.Drawing.Color.White;
            this.txtTotalRecibosListados.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTotalRecibosListados.Location = new System.Drawing.Point(144, 368);
            this.txtTotalRecibosListados.Name = "txtTotalRecibosListados";
            this.txtTotalRecibosListados.ReadOnly = true;
            this.txtTotalRecibosListados.Size = new System.Drawing.Size(61, 20);
            this.txtTotalRecibosListados.TabIndex = 10;
            this.txtTotalRecibosListados.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 373);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(133, 13);
            this.label6.TabIndex = 49;
            this.label6.Text = "Total de Recibos Listados:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(282, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 13);
            this.label5.TabIndex = 48;
            this.label5.Text = "Mês/Ano Final:";
            // 
            // txtAnoMesFinal
            // 
            this.txtAnoMesFinal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAnoMesFinal.Location = new System.Drawing.Point(282, 21);
            this.txtAnoMesFinal.Mask = "00/0000";
            this.txtAnoMesFinal.Name = "txtAnoMesFinal";
            this.txtAnoMesFinal.Size = new System.Drawing.Size(96, 20);
            this.txtAnoMesFinal.TabIndex = 2;
            this.txtAnoMesFinal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAnoMesFinal.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.toolTip1.SetToolTip(this.txtAnoMesFinal, "Mês/Ano de Referência do Arquivo");
            this.txtAnoMesFinal.ValidatingType = typeof(System.DateTime);
            // 
            // txtAnoMesInicial
            // 
            this.txtAnoMesInicial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAnoMesInicial.Location = new System.Drawing.Point(180, 21);
            this.txtAnoMesInicial.Mask = "00/0000";
            this.txtAnoMesInicial.Name = "txtAnoMesInicial";
            this.txtAnoMesInicial.Size = new System.Drawing.Size(96, 20);
            this.txtAnoMesInicial.TabIndex = 1;
            this.txtAnoMesInicial.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAnoMesInicial.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.toolTip1.SetToolTip(this.txtAnoMesInicial, "Mês/Ano de Referência do Arquivo");
            this.txtAnoMesInicial.ValidatingType = typeof(System.DateTime);
            // 
            // btnListar
            // 
            this.btnListar.BackColor = System.Drawing.Color.LightGray;
            this.btnListar.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnListar.Location = new System.Drawing.Point(648, 19);
            this.btnListar.Name = "btnListar";
            this.btnListar.Size = new System.Drawing.Size(93, 21);
            this.btnListar.TabIndex = 5;
            this.btnListar.Tag = "btnPathSelect";
            this.btnListar.Text = "Listar";
            this.btnListar.UseVisualStyleBackColor = false;
            this.btnListar.Click += new System.EventHandler(this.btnListar_Click);
            // 
            // chkSelecionaTudo
            // 
            this.chkSelecionaTudo.AutoSize = true;
            this.chkSelecionaTudo.BackColor = System.Drawing.Color.Transparent;
            this.chkSelecionaTudo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkSelecionaTudo.Location = new System.Drawing.Point(634, 48);
            this.chkSelecionaTudo.Name = "chkSelecionaTudo";
            this.chkSelecionaTudo.Size = new System.Drawing.Size(107, 17);
            this.chkSelecionaTudo.TabIndex = 7;
            this.chkSelecionaTudo.Text = "Selecionar Todos";
            this.chkSelecionaTudo.UseVisualStyleBackColor = false;
            this.chkSelecionaTudo.CheckedChanged += new System.EventHandler(this.chkSelecionaTudo_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 13);
            this.label2.TabIndex = 45;
            this.label2.Text = "Selecione os Recibos a Imprimir:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(179, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 44;
            this.label1.Text = "Mês/Ano Inicial:";
            // 
            // btnImprimir
            // 
            this.btnImprimir.BackColor = System.Drawing.Color.LightGray;
            this.btnImprimir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnImprimir.Location = new System.Drawing.Point(567, 365);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(84, 23);
            this.btnImprimir.TabIndex = 8;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = false;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(14, 347);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(729, 8);
            this.groupBox1.TabIndex = 43;
            this.groupBox1.TabStop = false;
            // 
            // btnSair
            // 
            this.btnSair.BackColor = System.Drawing.Color.LightGray;
            this.btnSair.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSair.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSair.Location = new System.Drawing.Point(657, 365);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(84, 23);
            this.btnSair.TabIndex = 9;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // ddlCertificados
            // 
            this.ddlCertificados.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlCertificados.FormattingEnabled = true;
            this.ddlCertificados.Location = new System.Drawing.Point(14, 20);
            this.ddlCertificados.Name = "ddlCertificados";
            this.ddlCertificados.Size = new System.Drawing.Size(164, 21);
            this.ddlCertificados.TabIndex = 0;
            this.ddlCertificados.Tag = "";
            this.toolTip1.SetToolTip(this.ddlCertificados, "Certificado Digital com CNPJ ou CPF");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 13);
            this.label3.TabIndex = 78;
            this.label3.Text = "Selecione o certificado";
            // 
            // txtCNPJ
            // 
            this.txtCNPJ.Location = new System.Drawing.Point(384, 21);
            this.txtCNPJ.Name = "txtCNPJ";
            this.txtCNPJ.ReadOnly = true;
            this.txtCNPJ.Size = new System.Drawing.Size(113, 20);
            this.txtCNPJ.TabIndex = 3;
            // 
            // CNPJ
            // 
            this.CNPJ.AutoSize = true;
            this.CNPJ.Location = new System.Drawing.Point(381, 6);
            this.CNPJ.Name = "CNPJ";
            this.CNPJ.Size = new System.Drawing.Size(37, 13);
            this.CNPJ.TabIndex = 48;
            this.CNPJ.Text = "CNPJ:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(500, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 48;
            this.label4.Text = "Nome Arquivo:";
            // 
            // txbNomeArq
            // 
            this.txbNomeArq.Location = new System.Drawing.Point(503, 20);
            this.txbNomeArq.Name = "txbNomeArq";
            this.txbNomeArq.Size = new System.Drawing.Size(139, 20);
            this.txbNomeArq.TabIndex = 4;
            this.toolTip1.SetToolTip(this.txbNomeArq, "Nome do Arquivo");
            // 
            // cklRecibos
            // 
            this.cklRecibos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cklRecibos.CheckOnClick = true;
            this.cklRecibos.ColumnWidth = 400;
            this.cklRecibos.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cklRecibos.FormattingEnabled = true;
            this.cklRecibos.Location = new System.Drawing.Point(13, 68);
            this.cklRecibos.Name = "cklRecibos";
            this.cklRecibos.Size = new System.Drawing.Size(728, 272);
            this.cklRecibos.TabIndex = 6;
            // 
            // FRMImpressaoConvenio115
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(755, 394);
            this.Controls.Add(this.cklRecibos);
            this.Controls.Add(this.txbNomeArq);
            this.Controls.Add(this.txtCNPJ);
            this.Controls.Add(this.ddlCertificados);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtTotalRecibosSelecionados);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtTotalRecibosListados);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.CNPJ);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtAnoMesFinal);
            this.Controls.Add(this.txtAnoMesInicial);
            this.Controls.Add(this.btnListar);
            this.Controls.Add(this.chkSelecionaTudo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSair);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FRMImpressaoConvenio115";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Impressao Recibo Processamento Convenio115";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtTotalRecibosSelecionados;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtTotalRecibosListados;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.MaskedTextBox txtAnoMesFinal;
        private System.Windows.Forms.MaskedTextBox txtAnoMesInicial;
        private System.Windows.Forms.Button btnListar;
        private System.Windows.Forms.CheckBox chkSelecionaTudo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.ComboBox ddlCertificados;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCNPJ;
        private System.Windows.Forms.Label CNPJ;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txbNomeArq;
        private System.Windows.Forms.CheckedListBox cklRecibos;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
