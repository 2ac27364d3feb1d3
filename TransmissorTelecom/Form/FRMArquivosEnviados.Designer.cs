namespace SYMELIX.FENVODEX.TransmissorTelecom.Form
{
    partial class FRMArquivosEnviados
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ddlCertificados = new System.Windows.Forms.ComboBox();
            this.btnPesquisar = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCNPJ = new System.Windows.Forms.TextBox();
            this.txtRefFinal = new System.Windows.Forms.MaskedTextBox();
            this.txtRefInicial = new System.Windows.Forms.MaskedTextBox();
            this.gridProcessamento = new System.Windows.Forms.DataGridView();
            this.CtxImpressao = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.emitirReciboToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlProcessando = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.cboFiltroStatus = new System.Windows.Forms.ComboBox();
            this.lblTotalArqEmProc = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlProcessados = new System.Windows.Forms.Panel();
            this.lblTotalArqProc = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.gridProcessados = new System.Windows.Forms.DataGridView();
            this.pnlErro = new System.Windows.Forms.Panel();
            this.lblTotalArqErro = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.gridErro = new System.Windows.Forms.DataGridView();
            this.txtNomeArquivo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridProcessamento)).BeginInit();
            this.CtxImpressao.SuspendLayout();
            this.pnlProcessando.SuspendLayout();
            this.pnlProcessados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProcessados)).BeginInit();
            this.pnlErro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridErro)).BeginInit();
            this.SuspendLayout();
            // 
            // ddlCertificados
            // 
            this.ddlCertificados.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlCertificados.FormattingEnabled = true;
            this.ddlCertificados.Location = new System.Drawing.Point(15, 26);
            this.ddlCertificados.Name = "ddlCertificados";
            this.ddlCertificados.Size = new System.Drawing.Size(250, 21);
            this.ddlCertificados.TabIndex = 0;
            this.ddlCertificados.SelectedIndexChanged += new System.EventHandler(this.ddlCertificados_SelectedIndexChanged);
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.BackColor = System.Drawing.Color.LightGray;
            this.btnPesquisar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesquisar.Location = new System.Drawing.Point(847, 21);
            this.btnPesquisar.Name = "btnPesquisar";
            this.btnPesquisar.Size = new System.Drawing.Size(84, 25);
            this.btnPesquisar.TabIndex = 5;
            this.btnPesquisar.Text = "Pesquisar";
            this.btnPesquisar.UseVisualStyleBackColor = false;
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Selecione o certificado:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(268, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Mês/Ano Inicial:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(440, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "CNPJ:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(355, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "Mês/Ano Final:";
            // 
            // txtCNPJ
            // 
            this.txtCNPJ.Location = new System.Drawing.Point(443, 26);
            this.txtCNPJ.Name = "txtCNPJ";
            this.txtCNPJ.ReadOnly = true;
            this.txtCNPJ.Size = new System.Drawing.Size(169, 20);
            this.txtCNPJ.TabIndex = 3;
            // 
            // txtRefFinal
            // 
            this.txtRefFinal.Location = new System.Drawing.Point(358, 26);
            this.txtRefFinal.Mask = "00/0000";
            this.txtRefFinal.Name = "txtRefFinal";
            this.txtRefFinal.Size = new System.Drawing.Size(76, 20);
            this.txtRefFinal.TabIndex = 2;
            // 
            // txtRefInicial
            // 
            this.txtRefInicial.Location = new System.Drawing.Point(271, 26);
            this.txtRefInicial.Mask = "00/0000";
            this.txtRefInicial.Name = "txtRefInicial";
            this.txtRefInicial.Size = new System.Drawing.Size(81, 20);
            this.txtRefInicial.TabIndex = 1;
            // 
            // gridProcessamento
            // 
            this.gridProcessamento.AllowUserToAddRows = false;
            this.gridProcessamento.AllowUserToDeleteRows = false;
            this.gridProcessamento.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridProcessamento.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.gridProcessamento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridProcessamento.ContextMenuStrip = this.CtxImpressao;
            this.gridProcessamento.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridProcessamento.Location = new System.Drawing.Point(0, 32);
            this.gridProcessamento.Name = "gridProcessamento";
            this.gridProcessamento.ReadOnly = true;
            this.gridProcessamento.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.gridProcessamento.RowHeadersVisible = false;
            this.gridProcessamento.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridProcessamento.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridProcessamento.Size = new System.Drawing.Size(916, 111);
            this.gridProcessamento.TabIndex = 0;
            this.gridProcessamento.TabStop = false;
            // 
            // CtxImpressao
            // 
            this.CtxImpressao.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.emitirReciboToolStripMenuItem});
            this.CtxImpressao.Name = "CtxImpressao";
            this.CtxImpressao.Size = new System.Drawing.Size(142, 26);
            // 
            // emitirReciboToolStripMenuItem
            // 
            this.emitirReciboToolStripMenuItem.Name = "emitirReciboToolStripMenuItem";
            this.emitirReciboToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.emitirReciboToolStripMenuItem.Text = "Emitir recibo";
            // 
            // pnlProcessando
            // 
            this.pnlProcessando.BackColor = System.Drawing.Color.LightBlue;
            this.pnlProcessando.Controls.Add(this.label9);
            this.pnlProcessando.Controls.Add(this.cboFiltroStatus);
            this.pnlProcessando.Controls.Add(this.lblTotalArqEmProc);
            this.pnlProcessando.Controls.Add(this.label5);
            this.pnlProcessando.Controls.Add(this.gridProcessamento);
            this.pnlProcessando.Location = new System.Drawing.Point(15, 52);
            this.pnlProcessando.Name = "pnlProcessando";
            this.pnlProcessando.Size = new System.Drawing.Size(916, 164);
            this.pnlProcessando.TabIndex = 26;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(705, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(37, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "Status";
            // 
            // cboFiltroStatus
            // 
            this.cboFiltroStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFiltroStatus.FormattingEnabled = true;
            this.cboFiltroStatus.Location = new System.Drawing.Point(748, 8);
            this.cboFiltroStatus.Name = "cboFiltroStatus";
            this.cboFiltroStatus.Size = new System.Drawing.Size(165, 21);
            this.cboFiltroStatus.TabIndex = 1;
            this.cboFiltroStatus.Tag = "Filtrar Arquivos por Status";
            this.cboFiltroStatus.SelectedIndexChanged += new System.EventHandler(this.cboFiltroStatus_SelectedIndexChanged);
            // 
            // lblTotalArqEmProc
            // 
            this.lblTotalArqEmProc.AutoSize = true;
            this.lblTotalArqEmProc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalArqEmProc.Location = new System.Drawing.Point(769, 146);
            this.lblTotalArqEmProc.Name = "lblTotalArqEmProc";
            this.lblTotalArqEmProc.Size = new System.Drawing.Size(112, 13);
            this.lblTotalArqEmProc.TabIndex = 19;
            this.lblTotalArqEmProc.Text = "Total: ## arquivos";
            this.lblTotalArqEmProc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(24, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(305, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "Arquivos Processando / Aguardando Processamento";
            // 
            // pnlProcessados
            // 
            this.pnlProcessados.BackColor = System.Drawing.Color.PaleGreen;
            this.pnlProcessados.Controls.Add(this.lblTotalArqProc);
            this.pnlProcessados.Controls.Add(this.label6);
            this.pnlProcessados.Controls.Add(this.gridProcessados);
            this.pnlProcessados.Location = new System.Drawing.Point(14, 220);
            this.pnlProcessados.Name = "pnlProcessados";
            this.pnlProcessados.Size = new System.Drawing.Size(917, 164);
            this.pnlProcessados.TabIndex = 27;
            // 
            // lblTotalArqProc
            // 
            this.lblTotalArqProc.AutoSize = true;
            this.lblTotalArqProc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalArqProc.Location = new System.Drawing.Point(770, 141);
            this.lblTotalArqProc.Name = "lblTotalArqProc";
            this.lblTotalArqProc.Size = new System.Drawing.Size(112, 13);
            this.lblTotalArqProc.TabIndex = 20;
            this.lblTotalArqProc.Text = "Total: ## arquivos";
            this.lblTotalArqProc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(24, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(132, 13);
            this.label6.TabIndex = 18;
            this.label6.Text = "Arquivos Processados";
            // 
            // gridProcessados
            // 
            this.gridProcessados.AllowUserToAddRows = false;
            this.gridProcessados.AllowUserToDeleteRows = false;
            this.gridProcessados.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridProcessados.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.gridProcessados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridProcessados.ContextMenuStrip = this.CtxImpressao;
            this.gridProcessados.Location = new System.Drawing.Point(0, 27);
            this.gridProcessados.Name = "gridProcessados";
            this.gridProcessados.ReadOnly = true;
            this.gridProcessados.RowHeadersVisible = false;
            this.gridProcessados.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridProcessados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridProcessados.Size = new System.Drawing.Size(917, 111);
            this.gridProcessados.TabIndex = 0;
            this.gridProcessados.TabStop = false;
            // 
            // pnlErro
            // 
            this.pnlErro.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.pnlErro.Controls.Add(this.lblTotalArqErro);
            this.pnlErro.Controls.Add(this.label7);
            this.pnlErro.Controls.Add(this.gridErro);
            this.pnlErro.Location = new System.Drawing.Point(15, 387);
            this.pnlErro.Name = "pnlErro";
            this.pnlErro.Size = new System.Drawing.Size(918, 159);
            this.pnlErro.TabIndex = 28;
            // 
            // lblTotalArqErro
            // 
            this.lblTotalArqErro.AutoSize = true;
            this.lblTotalArqErro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalArqErro.Location = new System.Drawing.Point(769, 141);
            this.lblTotalArqErro.Name = "lblTotalArqErro";
            this.lblTotalArqErro.Size = new System.Drawing.Size(112, 13);
            this.lblTotalArqErro.TabIndex = 20;
            this.lblTotalArqErro.Text = "Total: ## arquivos";
            this.lblTotalArqErro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(24, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(110, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "Arquivos com Erro";
            // 
            // gridErro
            // 
            this.gridErro.AllowUserToAddRows = false;
            this.gridErro.AllowUserToDeleteRows = false;
            this.gridErro.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridErro.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.gridErro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridErro.Location = new System.Drawing.Point(0, 27);
            this.gridErro.MultiSelect = false;
            this.gridErro.Name = "gridErro";
            this.gridErro.ReadOnly = true;
            this.gridErro.RowHeadersVisible = false;
            this.gridErro.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridErro.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridErro.Size = new System.Drawing.Size(918, 111);
            this.gridErro.TabIndex = 0;
            this.gridErro.TabStop = false;
            // 
            // txtNomeArquivo
            // 
            this.txtNomeArquivo.Location = new System.Drawing.Point(618, 26);
            this.txtNomeArquivo.Name = "txtNomeArquivo";
            this.txtNomeArquivo.Size = new System.Drawing.Size(223, 20);
            this.txtNomeArquivo.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(615, 9);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(92, 13);
            this.label8.TabIndex = 30;
            this.label8.Text = "Nome do Arquivo:";
            // 
            // FRMArquivosEnviados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(945, 553);
            this.Controls.Add(this.txtNomeArquivo);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.pnlErro);
            this.Controls.Add(this.pnlProcessados);
            this.Controls.Add(this.pnlProcessando);
            this.Controls.Add(this.txtRefInicial);
            this.Controls.Add(this.txtRefFinal);
            this.Controls.Add(this.txtCNPJ);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnPesquisar);
            this.Controls.Add(this.ddlCertificados);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FRMArquivosEnviados";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "'";
            this.Load += new System.EventHandler(this.FRMArquivosEnviados_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridProcessamento)).EndInit();
            this.CtxImpressao.ResumeLayout(false);
            this.pnlProcessando.ResumeLayout(false);
            this.pnlProcessando.PerformLayout();
            this.pnlProcessados.ResumeLayout(false);
            this.pnlProcessados.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProcessados)).EndInit();
            this.pnlErro.ResumeLayout(false);
            this.pnlErro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridErro)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox ddlCertificados;
        private System.Windows.Forms.Button btnPesquisar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtCNPJ;
        private System.Windows.Forms.MaskedTextBox txtRefFinal;
        private System.Windows.Forms.MaskedTextBox txtRefInicial;
        private System.Windows.Forms.DataGridView gridProcessamento;
        private System.Windows.Forms.Panel pnlProcessando;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel pnlProcessados;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DataGridView gridProcessados;
        private System.Windows.Forms.Panel pnlErro;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridView gridErro;
        private System.Windows.Forms.TextBox txtNomeArquivo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblTotalArqEmProc;
        private System.Windows.Forms.Label lblTotalArqProc;
        private System.Windows.Forms.Label lblTotalArqErro;
        private System.Windows.Forms.ComboBox cboFiltroStatus;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ContextMenuStrip CtxImpressao;
        private System.Windows.Forms.ToolStripMenuItem emitirReciboToolStripMenuItem;
    }
}
