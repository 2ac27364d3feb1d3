namespace Atualizador
{
    partial class FRMPrincipal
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

        

        #region Código gerado peloEr­ra­men­ta de Projeto do Win­dows Forms

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRMPrincipal));
            this.progressBarFiles = new System.Windows.Forms.ProgressBar();
            this.TxbLog = new System.Windows.Forms.TextBox();
            this.lblInfoVer = new System.Windows.Forms.Label();
            this.PbImagem = new System.Windows.Forms.PictureBox();
            this.TxVersao = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.PbImagem)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarFiles
            // 
            this.progressBarFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarFiles.Location = new System.Drawing.Point(12, 212);
            this.progressBarFiles.Name = "progressBarFiles";
            this.progressBarFiles.Size = new System.Drawing.Size(411, 23);
            this.progressBarFiles.TabIndex = 7;
            // 
            // TxbLog
            // 
            this.TxbLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxbLog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(170)))), ((int)(((byte)(21)))));
            this.TxbLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxbLog.Enabled = false;
            this.TxbLog.Font = new System.Drawing.Font("Lucida Sans Unicode", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxbLog.ForeColor = System.Drawing.Color.Black;
            this.TxbLog.Location = new System.Drawing.Point(27, 180);
            this.TxbLog.Multiline = true;
            this.TxbLog.Name = "TxbLog";
            this.TxbLog.Size = new System.Drawing.Size(376, 17);
            this.TxbLog.TabIndex = 6;
            this.TxbLog.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblInfoVer
            // 
            this.lblInfoVer.AutoSize = true;
            this.lblInfoVer.Location = new System.Drawing.Point(89, 9);
            this.lblInfoVer.Name = "lblInfoVer";
            this.lblInfoVer.Size = new System.Drawing.Size(0, 13);
            this.lblInfoVer.TabIndex = 9;
            // 
            // PbImagem
            // 
            this.PbImagem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PbImagem.BackgroundImage")));
            this.PbImagem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.PbImagem.Location = new System.Drawing.Point(12, 12);
            this.PbImagem.Name = "PbImagem";
            this.PbImagem.Size = new System.Drawing.Size(411, 196);
            this.PbImagem.TabIndex = 10;
            this.PbImagem.TabStop = false;
            // 
            // TxVersao
            // 
            this.TxVersao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.TxVersao.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(170)))), ((int)(((byte)(21)))));
            this.TxVersao.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxVersao.Enabled = false;
            this.TxVersao.Font = new System.Drawing.Font("Lucida Sans Unicode", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxVersao.ForeColor = System.Drawing.Color.Blue;
            this.TxVersao.Location = new System.Drawing.Point(162, 139);
            this.TxVersao.Multiline = true;
            this.TxVersao.Name = "TxVersao";
            this.TxVersao.Size = new System.Drawing.Size(108, 17);
            this.TxVersao.TabIndex = 11;
            this.TxVersao.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FRMPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(441, 242);
            this.Controls.Add(this.TxVersao);
            this.Controls.Add(this.lblInfoVer);
            this.Controls.Add(this.progressBarFiles);
            this.Controls.Add(this.TxbLog);
            this.Controls.Add(this.PbImagem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FRMPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Atualizador Transmissor Telecom";
            this.Shown += new System.EventHandler(this.FRMPrincipal_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.PbImagem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ProgressBar progressBarFiles;
        private System.Windows.Forms.TextBox TxbLog;
        private System.Windows.Forms.Label lblInfoVer;
        private System.Windows.Forms.PictureBox PbImagem;
        private System.Windows.Forms.TextBox TxVersao;
    }
}
