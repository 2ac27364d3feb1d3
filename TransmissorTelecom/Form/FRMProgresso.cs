/*
 * Shows a reusable, always-on-top progress window with a message label, a progress bar and an
 * action button. Callers show it through ShowForm or ExibeMensagem, switch the bar between marquee
 * and block style with IniciaEstilo and FinalizaEstilo, and can expand it to reveal the button.
 * Clicking the button shrinks the window, runs the QuandoTerminar callback and closes it. The
 * closing handler only hides the window, so the same instance keeps its state and can be shown
 * again.
 */
using System;
using System.Windows.Forms;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Form
{
    /// -----------------------------------------------------------------------------
    /// <summary>Formulário que controla a barra de progresso de atualizações do aplicativo</summary>
    /// -----------------------------------------------------------------------------
    public partial class FRMProgresso : System.Windows.Forms.Form
    {
        /// -----------------------------------------------------------------------------
        /// <summary>Construtor padrão da classe </summary>
        /// -----------------------------------------------------------------------------
        public FRMProgresso()
        {
            InitializeComponent();
            // Without this handler, closing would dispose the form and later calls on this
            // instance would fail on IsDisposed or Invoke.
            this.FormClosing += FrmProgresso_FormClosing;
        }

        /// <summary>public do controle barra progresso para poder setar valores no backgroundworker</summary>
        public System.Windows.Forms.ProgressBar Barra
        {
            get
            {
                // Returns the live control rather than a copy, so code outside the form can set
                // Value, Minimum or Maximum directly.
                return this.PgBarra;
            }
        }

        //previne que o form seja fechado
        private void FrmProgresso_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling a user's or the program's close keeps the form alive so the same instance
            // can be shown again; Close() from the button also ends here, hiding it and restoring
            // the default caption. An application exit or shutdown is not held back.
            e.Cancel = e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None;
            this.Hide();
            this.Text = "Andamento das atividades";
        }

        /// <summary>action a ser feita qd passar do processamento qd expandido</summary>
        public Action<FRMProgresso> QuandoTerminar { get; set; }

        /// <summary>
        /// Starts false, but the window size only changes once Expandir is assigned, which
        /// ShowForm(bool, Action) and the button click both do.
        /// </summary>
        private bool _expandir = default;
        /// <summary>controla se controle fica expandido com botão continuar</summary>
        public bool Expandir
        {
            get
            {
                return _expandir;
            }
            set
            {
                _expandir = value;
                if (_expandir == true)
                {
                    // The exact height is compared so the size is only reassigned when it differs.
                    // The expanded height makes room for the action button, which sits below the
                    // bar.
                    if (!(this.Size.Height == 141))
                    {
                        //expandir
                        this.Size = new System.Drawing.Size(495, 141);
                    }
                }
                else if (!(this.Size.Height == 118))
                {
                    //normal
                    this.Size = new System.Drawing.Size(495, 118);
                }
                // Show is skipped when called from a non-UI thread, since InvokeRequired is then
                // true.
                if (this.Visible == false && this.InvokeRequired == false && (this.IsDisposed == false))
                {
                    this.Show();
                }
                this.Refresh();
                // DoEvents lets the resize and repaint take effect at once, even while the caller
                // keeps the UI thread busy.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        public void ShowForm(bool expandir, Action<FRMProgresso> quando)
        {
            // Expandir is set first, so the resize and any Show happen before the callback is
            // stored; a later button click then uses this callback.
            this.Expandir = expandir;
            this.QuandoTerminar = quando;
            if (this.Visible == false && this.InvokeRequired == false && (this.IsDisposed == false))
            {
                this.Show();
            }
        }

        public void ShowForm()
        {
            // Does nothing when the window is already visible, when called off the UI thread, or
            // after disposal.
            if (this.Visible == false && this.InvokeRequired == false && (this.IsDisposed == false))
            {
                this.Show();
            }
        }

        /// <summary>exibe uma mensagem no formulário</summary>
        /// <param name="msg">mensagem a exibir</param>
        public void ExibeMensagem(string msg)
        {
            this.ShowForm();
            // && binds tighter than ||, so this block runs whenever the form is not disposed,
            // whatever its visibility or handle state.
            if ((this.Visible == true) && (this.IsHandleCreated) || (this.IsDisposed == false))
            {
                try
                {
                    // Invoke runs the update on the UI thread, so a background worker can call
                    // this method. Any exception it throws is caught and dropped, so the caller
                    // never sees a failure.
                    this.Invoke(new EventHandler((sender, e) =>
                    {
                        this.LbMensagem.Text = msg;
                        this.Barra.Update();
                        System.Windows.Forms.Application.DoEvents();
                    }));
                }
                catch (Exception)
                {
                }
            }
        }

        public void IniciaEstilo()
        {
            this.ShowForm();

            if ((this.Visible == true) && (this.IsHandleCreated) || (this.IsDisposed == false))
            {
                // Unlike ExibeMensagem, this Invoke has no try, so an exception here reaches the
                // caller.
                this.Invoke(new EventHandler((sender, e) =>
                {
                    this.Barra.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
                    // A nonzero speed starts the marquee animation; FinalizaEstilo sets it to 0 to
                    // stop it.
                    this.Barra.MarqueeAnimationSpeed = 20;
                    System.Windows.Forms.Application.DoEvents();
                }));
            }
        }

        public void FinalizaEstilo()
        {
            this.ShowForm();

            if ((this.Visible == true) && (this.IsHandleCreated) || (this.IsDisposed == false))
            {
                this.Invoke(new EventHandler((sender, e) =>
                {
                    this.Barra.MarqueeAnimationSpeed = 0;
                    this.Barra.Style = ProgressBarStyle.Blocks;
                    // Resetting to Minimum leaves an empty block bar ready for step values set
                    // through Barra.
                    this.Barra.Value = Barra.Minimum;
                    System.Windows.Forms.Application.DoEvents();
                }));
            }
        }

        /// <summary>redesenha a barra de progresso</summary>
        private void time_tick(object state)
        {
            if ((this.Visible == true) && (this.IsHandleCreated) || (this.IsDisposed == false))
            {
                this.Invoke(new EventHandler((sender, e) =>
                {
                    // Invalidate and then Update force an immediate repaint of the bar instead of
                    // waiting for the message queue.
                    this.Barra.Invalidate();
                    this.Barra.Update();
                    this.Refresh();
                    System.Windows.Forms.Application.DoEvents();
                }));
            }
        }

        /// -----------------------------------------------------------------------------
        /// <summary>Caption exibida no formulário </summary>
        /// -----------------------------------------------------------------------------
        public string Titulo
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
                // The text is always stored, but the repaint is skipped when the window is hidden
                // or the call comes from another thread.
                if (this.Visible == true && this.InvokeRequired == false && this.IsDisposed == false)
                {
                    this.Refresh();
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        /// <summary>controla a caption do botao acao</summary>
        public string TextoAcao
        {
            get
            {
                return this.BtAcao.Text;
            }
            set
            {
                this.BtAcao.Text = value;
                if (this.Visible == true && this.InvokeRequired == false && this.IsDisposed == false)
                {
                    this.Refresh();
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        /// <summary>comando padrao do botao acao</summary>
        private void BtAcao_Click(object sender, EventArgs e)
        {
            // The window shrinks before the callback runs, so the callback sees the normal size
            // and can set Expandir again if needed.
            this.Expandir = false;
            this.QuandoTerminar?.Invoke(this);
            // Close goes through FrmProgresso_FormClosing, which hides the form instead of
            // disposing it.
            this.Close();
        }
    }
}
