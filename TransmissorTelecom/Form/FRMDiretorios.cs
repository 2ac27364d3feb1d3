/*
 * Lets the user pick a source and a destination directory for one of two agreement types and save
 * them to Config.ini next to the executable, under a section chosen by the combo box index.
 * Changing the type, or reopening the form with the same type, fills both boxes from the ini file
 * or from Desktop defaults and creates any missing folder. Registrar validates and saves both
 * paths, marks the selection as done and closes. Closing any other way flags an error and seeds
 * the ini with the current boxes only when a key is empty. Callers use ShowForm and then read
 * EhErro.
 */
using System;
using System.Windows.Forms;

using System.IO;

using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Form
{
    public class FRMDiretorios : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set to true only by Registrar and cleared by each ShowForm, so FormClosing can tell a
        /// confirmed close from any other.
        /// </summary>
        private Boolean _selecao;
        /// <summary>
        /// Set when the user leaves without registering or a directory cannot be created; Registrar
        /// clears it.
        /// </summary>
        private Boolean _erro;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button BtSelOrigem;
        private System.Windows.Forms.Label LbOrigem;
        private System.Windows.Forms.TextBox TxOrigem;
        private System.Windows.Forms.TextBox TxDestino;
        private System.Windows.Forms.Label LbDestino;
        private System.Windows.Forms.Button BtSelDestino;
        private System.Windows.Forms.FolderBrowserDialog BDirOrigem;
        private System.Windows.Forms.FolderBrowserDialog BDirDestino;
        private System.Windows.Forms.Label LbTipo;
        private System.Windows.Forms.ComboBox CbTipo;
        private System.Windows.Forms.Button BtRegistrar;

        public FRMDiretorios()
        {
            InitializeComponent();

            this.FormClosing += new FormClosingEventHandler(FRMDiretorios_FormClosing);

            CbTipo.Items.Add("CONVÊNIO 115");
            CbTipo.Items.Add("COTEPE 09");
            CbTipo.SelectedIndexChanged += new EventHandler(CbTipo_SelectedIndexChanged);
            // Subscribing before setting the index makes this assignment raise
            // SelectedIndexChanged, so the paths are resolved and created during construction.
            CbTipo.SelectedIndex = 0;
        }

        public Boolean EhErro
        {
            // True after a close without Registrar or after a failed directory creation during the
            // last showing.
            get { return _erro; }
        }

        public void ShowForm()
        {
            ShowForm(0);
        }

        public void ShowForm(int tipo)
        {
            _selecao = false;
            _erro = false;
            // Assigning an unchanged SelectedIndex raises no SelectedIndexChanged, so reloading
            // must then be called directly. For example, with index 0 showing, ShowForm(0) calls
            // DefineDiretorios here, while ShowForm(1) reloads through the event.
            Boolean mesmoTipo = (CbTipo.SelectedIndex == tipo);
            CbTipo.SelectedIndex = tipo;
            if (mesmoTipo)
            {
                DefineDiretorios();
            }
            ShowDialog();
        }

        private void FRMDiretorios_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled and the form only hidden, so the same instance can be shown
            // again through ShowForm. A dialog (ShowDialog) is only hidden by Close anyway, and
            // under Mono a cancelled close keeps its modal loop running.
            e.Cancel = !Modal;
            this.Hide();

            // Without a confirmed selection, the boxes are written to the ini only when either key
            // is empty, so paths saved earlier are never overwritten by this path.
            if (!_selecao)
            {
                _erro = true;
                BOIniManager ini = new BOIniManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.ini"));

                String convenio = (CbTipo.SelectedIndex == 0 ? "AppConvenio115" : "AppConvenioCOTEPE_09");
                String dirOrigem = ini.ReadValue(convenio, "DIR_ARQUIVOS_ORIGEM");
                String dirDestino = ini.ReadValue(convenio, "DIR_ARQUIVOS_DESTINO");

                if (String.IsNullOrEmpty(dirOrigem) || String.IsNullOrEmpty(dirDestino))
                {
                    ini.WriteValue(convenio, "DIR_ARQUIVOS_ORIGEM", TxOrigem.Text);
                    ini.WriteValue(convenio, "DIR_ARQUIVOS_DESTINO", TxDestino.Text);
                }
            }
        }

        private void CbTipo_SelectedIndexChanged(Object sender, EventArgs e)
        {
            DefineDiretorios();
        }

        private void DefineDiretorios()
        {
            // Start empty so the catch below still leaves defined locals if the ini read throws.
            String diretOrigem = "",
                   diretDestino = "";

            try
            {
                BOIniManager ini = new BOIniManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.ini"));

                String convenio = (CbTipo.SelectedIndex == 0 ? "AppConvenio115" : "AppConvenioCOTEPE_09");
                diretOrigem = ini.ReadValue(convenio, "DIR_ARQUIVOS_ORIGEM");
                diretDestino = ini.ReadValue(convenio, "DIR_ARQUIVOS_DESTINO");

                String convDiretorio = (CbTipo.SelectedIndex == 0 ? "conv115" : "cotepe");
                // An ini path is used only when it is non-empty and already exists; otherwise the
                // Desktop default applies. For example, with index 1 and no ini value, this gives
                // Desktop\telecom\cotepe\origem.
                TxOrigem.Text = (!String.IsNullOrEmpty(diretOrigem) && Directory.Exists(diretOrigem) ? diretOrigem : GetDiretOrigem(convDiretorio));
                TxDestino.Text = (!String.IsNullOrEmpty(diretDestino) && Directory.Exists(diretDestino) ? diretDestino : GetDiretDestino(convDiretorio));

                // The inner try separates a failed creation, shown with its own message, from a
                // failure reading the ini, which the outer catch shows with the exception text.
                try
                {
                    if (!String.IsNullOrEmpty(TxOrigem.Text) && !Directory.Exists(TxOrigem.Text))
                    {
                        Directory.CreateDirectory(TxOrigem.Text);
                    }

                    if (!String.IsNullOrEmpty(TxDestino.Text) && !Directory.Exists(TxDestino.Text))
                    {
                        Directory.CreateDirectory(TxDestino.Text);
                    }
                }
                catch (Exception)
                {
                    _erro = true;
                    MessageBox.Show("Não foi possível criar os diretórios padrão! Execute com privilégios de Administrador.");
                }
            }
            catch (Exception exc)
            {
                _erro = true;
                MessageBox.Show(exc.Message);
            }
        }

        private String GetDiretOrigem(String convenio)
        {
            // Builds Desktop\telecom\<convenio>\origem; convenio is the folder name chosen by the
            // caller, not the ini section name.
            return Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "telecom"), convenio), "origem");
        }

        private String GetDiretDestino(String convenio)
        {
            return Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "telecom"), convenio), "destino");
        }

        private void BtSelOrigem_Click(object sender, EventArgs e)
        {
            String convDiretorio = (CbTipo.SelectedIndex == 0 ? "conv115" : "cotepe");
            // The dialog opens on the current path, or on the default when the box is empty.
            BDirOrigem.SelectedPath = (!String.IsNullOrEmpty(TxOrigem.Text) ? TxOrigem.Text : GetDiretOrigem(convDiretorio));
            BDirOrigem.ShowDialog();
            // SelectedPath is copied whatever the dialog returns, so a cancelled dialog leaves the
            // preset path in the box.
            TxOrigem.Text = BDirOrigem.SelectedPath;

            try
            {
                if (!String.IsNullOrEmpty(TxOrigem.Text) && !Directory.Exists(TxOrigem.Text))
                {
                    Directory.CreateDirectory(TxOrigem.Text);
                }
            }
            catch (Exception)
            {
                _erro = true;
                MessageBox.Show("Não foi possível criar o diretório de origem padrão! Execute com privilégios de Administrador.");
            }
        }

        private void BtSelDestino_Click(object sender, EventArgs e)
        {
            String convDiretorio = (CbTipo.SelectedIndex == 0 ? "conv115" : "cotepe");
            // Same steps as the source button, for the destination box and dialog.
            BDirDestino.SelectedPath = (!String.IsNullOrEmpty(TxDestino.Text) ? TxDestino.Text : GetDiretDestino(convDiretorio));
            BDirDestino.ShowDialog();
            TxDestino.Text = BDirDestino.SelectedPath;

            try
            {
                if (!String.IsNullOrEmpty(TxDestino.Text) && !Directory.Exists(TxDestino.Text))
                {
                    Directory.CreateDirectory(TxDestino.Text);
                }
            }
            catch (Exception)
            {
                _erro = true;
                MessageBox.Show("Não foi possível criar o diretório de destino padrão! Execute com privilégios de Administrador.");
            }
        }

        private void BtRegistrar_Click(object sender, EventArgs e)
        {
            // A plain MessageBox returns OK, so this aborts registration and leaves the form open.
            if (String.IsNullOrEmpty(TxOrigem.Text))
            {
                if (MessageBox.Show("O diretório de origem não foi informado!") == DialogResult.OK) return;
            }

            // The source is fully checked, and possibly created, before the destination is looked
            // at; a refusal or a failure stops here without saving anything.
            if (!Directory.Exists(TxOrigem.Text))
            {
                if (MessageBox.Show("O diretório de origem não existe! Deseja criá-lo?", "Atenção", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                try
                {
                    Directory.CreateDirectory(TxOrigem.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show(String.Format("Não foi possível criar o diretório de origem: {0}", TxOrigem.Text));
                    return;
                }
            }

            if (String.IsNullOrEmpty(TxDestino.Text))
            {
                if (MessageBox.Show("O diretório de destino não foi informado!") == DialogResult.OK) return;
            }

            if (!Directory.Exists(TxDestino.Text))
            {
                if (MessageBox.Show("O diretório de destino não existe! Deseja criá-lo?", "Atenção", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                try
                {
                    Directory.CreateDirectory(TxDestino.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show(String.Format("Não foi possível criar o diretório de destino: {0}", TxDestino.Text));
                    return;
                }
            }

            // Both paths are written only after both directories exist.
            BOIniManager ini = new BOIniManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.ini"));

            String convenio = (CbTipo.SelectedIndex == 0 ? "AppConvenio115" : "AppConvenioCOTEPE_09");

            ini.WriteValue(convenio, "DIR_ARQUIVOS_ORIGEM", TxOrigem.Text);
            ini.WriteValue(convenio, "DIR_ARQUIVOS_DESTINO", TxDestino.Text);

            // The assignment sets _selecao to true and then _erro to its negation, false, before
            // Close runs FormClosing, which therefore skips the fallback write.
            _erro = !(_selecao = true);

            Close();
        }

        protected override void Dispose(Boolean disposing)
        {
            // components is never assigned in this class, so normally only the base dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the controls, places them and attaches the three button Click
        /// handlers; the combo box handler and items are added in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BtSelOrigem = new System.Windows.Forms.Button();
            this.LbOrigem = new System.Windows.Forms.Label();
            this.TxOrigem = new System.Windows.Forms.TextBox();
            this.TxDestino = new System.Windows.Forms.TextBox();
            this.LbDestino = new System.Windows.Forms.Label();
            this.BtSelDestino = new System.Windows.Forms.Button();
            this.BDirOrigem = new System.Windows.Forms.FolderBrowserDialog();
            this.BDirDestino = new System.Windows.Forms.FolderBrowserDialog();
            this.LbTipo = new System.Windows.Forms.Label();
            this.CbTipo = new System.Windows.Forms.ComboBox();
            this.BtRegistrar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // BtSelOrigem
            // 
            this.BtSelOrigem.Location = new System.Drawing.Point(539, 64);
            this.BtSelOrigem.Name = "BtSelOrigem";
            this.BtSelOrigem.Size = new System.Drawing.Size(22, 31);
            this.BtSelOrigem.TabIndex = 1;
            this.BtSelOrigem.Text = "...";
            this.BtSelOrigem.UseVisualStyleBackColor = true;
            this.BtSelOrigem.Click += new System.EventHandler(this.BtSelOrigem_Click);
            // 
            // LbOrigem
            // 
            this.LbOrigem.AutoSize = true;
            this.LbOrigem.Location = new System.Drawing.Point(12, 48);
            this.LbOrigem.Name = "LbOrigem";
            this.LbOrigem.Size = new System.Drawing.Size(40, 13);
            this.LbOrigem.TabIndex = 1;
            this.LbOrigem.Text = "Origem";
            // 
            // TxOrigem
            // 
            this.TxOrigem.Location = new System.Drawing.Point(12, 64);
            this.TxOrigem.Multiline = true;
            this.TxOrigem.Name = "TxOrigem";
            this.TxOrigem.Size = new System.Drawing.Size(521, 31);
            this.TxOrigem.TabIndex = 4;
            // 
            // TxDestino
            // 
            this.TxDestino.Location = new System.Drawing.Point(12, 114);
            this.TxDestino.Multiline = true;
            this.TxDestino.Name = "TxDestino";
            this.TxDestino.Size = new System.Drawing.Size(518, 31);
            this.TxDestino.TabIndex = 5;
            // 
            // LbDestino
            // 
            this.LbDestino.AutoSize = true;
            this.LbDestino.Location = new System.Drawing.Point(12, 98);
            this.LbDestino.Name = "LbDestino";
            this.LbDestino.Size = new System.Drawing.Size(43, 13);
            this.LbDestino.TabIndex = 4;
            this.LbDestino.Text = "Destino";
            // 
            // BtSelDestino
            // 
            this.BtSelDestino.Location = new System.Drawing.Point(536, 114);
            this.BtSelDestino.Name = "BtSelDestino";
            this.BtSelDestino.Size = new System.Drawing.Size(22, 31);
            this.BtSelDestino.TabIndex = 2;
            this.BtSelDestino.Text = "...";
            this.BtSelDestino.UseVisualStyleBackColor = true;
            this.BtSelDestino.Click += new System.EventHandler(this.BtSelDestino_Click);
            // 
            // LbTipo
            // 
            this.LbTipo.AutoSize = true;
            this.LbTipo.Location = new System.Drawing.Point(12, 6);
            this.LbTipo.Name = "LbTipo";
            this.LbTipo.Size = new System.Drawing.Size(75, 13);
            this.LbTipo.TabIndex = 5;
            this.LbTipo.Text = "Tipo convênio";
            // 
            // CbTipo
            // 
            this.CbTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbTipo.FormattingEnabled = true;
            this.CbTipo.Location = new System.Drawing.Point(12, 22);
            this.CbTipo.Name = "CbTipo";
            this.CbTipo.Size = new System.Drawing.Size(194, 21);
            this.CbTipo.TabIndex = 0;
            // 
            // BtRegistrar
            // 
            this.BtRegistrar.Location = new System.Drawing.Point(438, 151);
            this.BtRegistrar.Name = "BtRegistrar";
            this.BtRegistrar.Size = new System.Drawing.Size(92, 23);
            this.BtRegistrar.TabIndex = 3;
            this.BtRegistrar.Text = "Registrar";
            this.BtRegistrar.UseVisualStyleBackColor = true;
            this.BtRegistrar.Click += new System.EventHandler(this.BtRegistrar_Click);
            // 
            // FRMDiretorios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 181);
            this.Controls.Add(this.BtRegistrar);
            this.Controls.Add(this.CbTipo);
            this.Controls.Add(this.LbTipo);
            this.Controls.Add(this.TxDestino);
            this.Controls.Add(this.LbDestino);
            this.Controls.Add(this.BtSelDestino);
            this.Controls.Add(this.TxOrigem);
            this.Controls.Add(this.LbOrigem);
            this.Controls.Add(this.BtSelOrigem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FRMDiretorios";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Seleção dos diretórios";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
