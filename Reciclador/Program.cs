/*
 * Waits for a versioned updater executable beside this program, renames it to Atualizador.exe,
 * then exits. A timer calls TentaMover immediately and every five seconds. TentaMover reads the
 * file version of appTransmissorTelecom.exe, normalizes it, and looks for Atualizador_ followed by
 * that version with underscores. The main thread checks _isActive every 300 ms, and a successful
 * move clears it, ending the process with code 0.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Reciclador
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            Recicla r = new Recicla();
            r.Inicializa();
        }

        private class Recicla
        {
            private static object _SINCRO = new object();
            private Timer _timer;
            private bool _isBusy;
            private bool _isActive = true;

            public Recicla()
            {

            }

            public void Inicializa()
            {
                _timer = new Timer(TentaMover, _SINCRO, 0, 5000);
                while (_isActive)
                {
                    Thread.Sleep(300);
                }
                Environment.Exit(0);
            }

            public void TentaMover(object target)
            {
                // Holding the lock for the whole check keeps timer callbacks from overlapping, so
                // two ticks never attempt the delete and move together.
                lock (_SINCRO)
                {
                    try
                    {
                        if (_isBusy)
                        {
                            return;
                        }

                        _isBusy = true;

                        string pastaMatriz = AppDomain.CurrentDomain.BaseDirectory;
                        string transmissor = Path.Combine(pastaMatriz, "appTransmissorTelecom.exe");
                        if (!File.Exists(transmissor))
                        {
                            // Without the transmitter there is no version to look for, and the
                            // next tick tries again.
                            return;
                        }

                        string versaoTransmissor;

                        versaoTransmissor = FileVersionInfo.GetVersionInfo(transmissor).FileVersion;
                        versaoTransmissor = Rotinas.NormalizaVersao(versaoTransmissor);
                        versaoTransmissor = versaoTransmissor.Replace(".", "_");

                        string atualizador = Path.Combine(pastaMatriz, "Atualizador.exe");
                        string atualizadorNovo = Path.Combine(pastaMatriz, "Atualizador_" + versaoTransmissor + ".exe");
                        
                        if (!File.Exists(atualizadorNovo))
                        {
                            return;
                        }

                        // Any failure of the delete or move is ignored, so the timer keeps running
                        // and the swap is retried on the next tick.
                        try
                        {
                            if (File.Exists(atualizador))
                            {
                                // File.Move throws if the destination exists, so the old updater
                                // is deleted first.
                                File.Delete(atualizador);
                            }

                            File.Move(atualizadorNovo, atualizador);
                            // The timer is stopped before the flag is cleared, so no further move
                            // is attempted; the first tick may run before the field is set.
                            _timer?.Change(Timeout.Infinite, Timeout.Infinite);
                            _isActive = false;
                        }
                        catch (Exception)
                        { }
                    }
                    finally
                    {
                        _isBusy = false;
                    }
                }
            }
        }
    }
}
