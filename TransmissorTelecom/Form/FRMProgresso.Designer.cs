namespace SYMELIX.FENVODEX.TransmissorTelecom.Form
{
    partial class FRMProgresso
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LbMensagem = new System.Windows.Forms.Label();
            this.PgBarra = new System.Windows.Forms.ProgressBar();
            this.BtAcao = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LbMensagem
            // 
            this.LbMensagem.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.LbMensagem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LbMensagem.Location = new System.Drawing.Point(12, 9);
            this.LbMensagem.Name = "LbMensagem";
            this.LbMensagem.Size = new System.Drawing.Size(455, 35);
            this.LbMensagem.TabIndex = 0;
            this.LbMensagem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PgBarra
            // 
            this.PgBarra.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.PgBarra.Location = new System.Drawing.Point(12, 48);
            this.PgBarra.Name = "PgBarra";
            this.PgBarra.Size = new System.Drawing.Size(455, 23);
            this.PgBarra.TabIndex = 1;
            // 
            // BtAcao
            // 
            this.BtAcao.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BtAcao.Location = new System.Drawing.Point(381, 82);
            this.BtAcao.Name = "BtAcao";
            this.BtAcao.Size = new System.Drawing.Size(86, 23);
            this.BtAcao.TabIndex = 2;
            this.BtAcao.Text = "Continuar";
            this.BtAcao.UseVisualStyleBackColor = true;
            this.BtAcao.Click += new System.EventHandler(this.BtAcao_Click);
            // 
            // FRMProgresso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(479, 79);
            this.ControlBox = false;
            this.Controls.Add(this.BtAcao);
            this.Controls.Add(this.PgBarra);
            this.Controls.Add(this.LbMensagem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FRMProgresso";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Andamento das atividades";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LbMensagem;
        private System.Windows.Forms.ProgressBar PgBarra;
        private System.Windows.Forms.Button BtAcao;
    }
}
