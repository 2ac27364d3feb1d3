/*
 * Waits until no running process has a main window title containing "Transmissor Telecom - ",
 * then, once the form is shown, extracts a version-named zip from the install folder over the
 * existing files while advancing a progress bar. After extraction it deletes the zip, starts
 * appTransmissorTelecom.exe with Program.LocalFolder as its argument and ends this process. The
 * order is fixed: the constructor blocks on the wait before the form appears, and the Shown
 * handler then runs the update on the UI thread.
 */
using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;
using Ionic.Zip;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Atualizador
{
    public partial class FRMPrincipal : Form
    {
        public FRMPrincipal()
        {
            InitializeComponent();
            // Runs inside the constructor, so the form is not created until the wait ends; a
            // further one-second pause follows.
            AguardaFecharPrograma();
            Thread.Sleep(1000);
        }
        /// <summary>
        /// Chains to the parameterless constructor, so the wait happens before the version text is
        /// set.
        /// </summary>
        public FRMPrincipal(string versao):this()
        {
            this.TxVersao.Text = versao;
        }

        private void AguardaFecharPrograma()
        {
            const string nome_programa = "Transmissor Telecom - ";

            while (true)
            {
                // A null title makes the comparison false, so windowless processes never match.
                var processo = Process.GetProcesses().FirstOrDefault(p=>p.MainWindowTitle?.IndexOf(nome_programa) > -1);

                if (processo == null)
                {
                    return;
                }

                // Pumps messages while polling every 500 ms; the loop has no timeout.
                Application.DoEvents();
                Thread.Sleep(500);
            }
        }

        private void IniciaAtualizacao()
        {
            try
            {
                var folderInstall = AppDomain.CurrentDomain.BaseDirectory;
                var arq = Path.Combine(folderInstall, "appTransmissorTelecom.exe");
                if (!File.Exists(arq))
                {
                    // Without the executable, nothing is extracted or launched and the form stays
                    // open.
                    return;
                }

                var verMaisNova = FileVersionInfo.GetVersionInfo(arq).FileVersion;
                verMaisNova = BOUtil.NormalizaVersao(verMaisNova);
                // Example: a normalized "1.2.3" gives Telecom_1_2_3.zip.
                verMaisNova = verMaisNova.Replace(".", "_");

                var filezip = Path.Combine(folderInstall, $"Telecom_{verMaisNova}.zip");

                if (File.Exists(filezip))
                {
                    using (var zFile = new ZipFile(filezip))
                    {
                        AtualizaProgresso((snd, ar) =>
                        {
                            TxbLog.Text = "";
                            // With Minimum and Value at 1 and one step per entry, the bar reaches
                            // Maximum when the last entry is extracted.
                            progressBarFiles.Minimum = 1;
                            progressBarFiles.Maximum = zFile.Count;
                            progressBarFiles.Value = 1;
                            progressBarFiles.Step = 1;
                        });

                        foreach (var item in zFile)
                        {
                            item.Extract(ExtractExistingFileAction.OverwriteSilently);
                            Thread.Sleep(500);

                            AtualizaProgresso((snd, ar) =>
                            {
                                TxbLog.Text = "Atualizando: " + item.FileName + " ";
                                progressBarFiles.PerformStep();
                                Refresh();
                                Application.DoEvents();
                            });
                        }

                        TxbLog.Text = "";
                    }

                    // A failed delete is ignored so the launch still happens.
                    try
                    {
                        if (File.Exists(filezip))
                        {
                            File.Delete(filezip);
                        }
                    }
                    catch
                    {
                    }
                }

                var proc = new Process()
                {
                    StartInfo = {
                                     FileName = "appTransmissorTelecom.exe",
                                     Arguments = Program.LocalFolder
                                 }
                };

                proc.Start();

                Thread.Sleep(1000);

                Environment.Exit(0);

                Application.Exit();
            }
            catch (Exception ex)
            {
                // Shows the error with Program.URL and Program.LocalFolder; the form stays open.
                MessageBox.Show(ex.Message + Environment.NewLine + Program.URL + Environment.NewLine + Program.LocalFolder);
            }
        }

        /// <summary>
        /// Runs the handler on the UI thread, through a synchronous Invoke when called from another
        /// thread.
        /// </summary>
        private void AtualizaProgresso(EventHandler eventHandler)
        {
            if (eventHandler is null)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(eventHandler);
                return;
            }
            eventHandler(this, new EventArgs());
        }

        private void ExecutaAtualizacaoOld()
        {
        }

        private void Form1_Load_Old(object sender, EventArgs e)
        {
        }

        private void FRMPrincipal_Shown(object sender, EventArgs e)
        {
            // Lets the form paint before the blocking update starts.
            Application.DoEvents();
            IniciaAtualizacao();
        }
    }
}
