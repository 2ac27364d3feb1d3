using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using SYMELIX.FENVODEX.ExtratorTelecom.Relatorio;
using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;
using SYMELIX.FENVODEX.TransmissorTelecom.Servico;
using Xunit;

namespace Testes
{
    [Collection("SEF")]
    public class FachadaTestes
    {
        private readonly ServidorFixture sef;

        public FachadaTestes(ServidorFixture sef)
        {
            this.sef = sef.SemContexto();
        }

        [Fact]
        public void VerificaArquivoJaEnviadoRespondeDoQueFoiEnviado()
        {
            // Each test uses a file name no other test uses, since all of them send to the same
            // server.
            Arquivos.Movimento(sef.Origem(1), "DF" + Arquivos.CNPJ + "210062403N01C.001");
            Assert.Contains("1 movimento(s) transmitido(s) com sucesso.", sef.Transmitir(1));
            var bd = new BDTransferenciaArquivo();
            var enviados = bd.VerificaArquivoJaEnviado("DF" + Arquivos.CNPJ + "210062403N01C.001", out var msgErro, TipoArquivo.Convenio115);
            // One movement is four files (C, D, M, I), so four entries report as sent.
            Assert.Equal(4, enviados.Count(e => e.Value));
            // A name that was never transmitted has no true entry.
            Assert.DoesNotContain(bd.VerificaArquivoJaEnviado("DF" + Arquivos.CNPJ + "210072403N01C.001", out msgErro, TipoArquivo.Convenio115), e => e.Value);
        }

        [Fact]
        public void ChamadasComAutenticacaoAceitamOHashERecusamOVazio()
        {
            Arquivos.Movimento(sef.Origem(1), "DF" + Arquivos.CNPJ + "210082403N01C.001");
            Assert.Contains("1 movimento(s) transmitido(s) com sucesso.", sef.Transmitir(1));
            Arquivos.Cotepe09(sef.Origem(2), "202404");
            Assert.Contains("1 arquivo(s) transmitido(s) com sucesso.", sef.Transmitir(2));

            var convenio115 = new BDConvenio115();
            // References are MMYYYY; 032024 covers the movement sent above.
            var arquivos = convenio115.ListarArquivosComAutenticacao("hash", "032024", "032024", Arquivos.CNPJ, "210082403");
            Assert.Equal("DF" + Arquivos.CNPJ + "210082403N01C.001", Assert.Single(arquivos).NOM_ARQ_CONTROLE);
            Assert.Equal("EMPRESA TESTE", Assert.Single(convenio115.ListarRecibosComAutenticacao("hash", arquivos)).Contribuinte_RazaoSocial);
            // An empty hash is refused with a FaultException, not answered with an empty list.
            Assert.ThrowsAny<FaultException>(() => convenio115.ListarArquivosComAutenticacao("", "032024", "032024", Arquivos.CNPJ, "210082403"));

            var monitor = new BDMonitorArquivoTelecom();
            Assert.True(monitor.VerificaAutenticacaoCertificado("hash"));
            Assert.False(monitor.VerificaAutenticacaoCertificado(""));
            Assert.Single(monitor.ListarPorReferenciaComAutenticacao("hash", "032024", "032024", Arquivos.CNPJ, TipoExtrator.Convenio115, "210082403"));

            var cotepe09 = new BDCotepe09();
            var controle = Assert.Single(cotepe09.ListarArquivosComAutenticacao("hash", "042024", "042024", Arquivos.CNPJ));
            Assert.Equal("EMITENTE TESTE", Assert.Single(cotepe09.ListarRecibosComAutenticacao("hash", controle, Arquivos.CNPJ)).Item_RazaoSocial);
            Assert.ThrowsAny<FaultException>(() => cotepe09.ListarArquivosComAutenticacao("", "042024", "042024", Arquivos.CNPJ));
        }

        [Fact]
        public void ListarArquivosEnviadosValidaOPeriodoEIncluiDezembroInteiro()
        {
            var monitor = new BDMonitorArquivoTelecom();
            // Month 13 and a start later than the end both throw a plain Exception with the same
            // message.
            Assert.Equal("Referência Inválida!", Assert.Throws<Exception>(() => monitor.ListarArquivosEnviados("132025", "122025", Arquivos.CNPJ, TipoExtrator.Convenio115, "")).Message);
            Assert.Equal("Referência Inválida!", Assert.Throws<Exception>(() => monitor.ListarArquivosEnviados("022025", "012025", Arquivos.CNPJ, TipoExtrator.Convenio115, "")).Message);

            Arquivos.Movimento(sef.Origem(1), "DF" + Arquivos.CNPJ + "210092403N01C.001");
            Assert.Contains("1 movimento(s) transmitido(s) com sucesso.", sef.Transmitir(1));
            // The stand-in takes the time a file arrived from the file itself.
            File.SetLastWriteTime(Directory.GetFiles(sef.Recebidos, "*210092403N01C.001.zip").Single(), new DateTime(2025, 12, 31, 18, 0, 0));
            // The range ends in December, yet a file from 18:00 on the 31st must still be listed.
            Assert.Contains(monitor.ListarArquivosEnviados("122025", "122025", Arquivos.CNPJ, TipoExtrator.Convenio115, "210092403"), a => a.NomeArquivo.EndsWith("210092403N01C.001"));
        }

        [Fact]
        public void EnviarMandaORelatorioAoServidorDeEmail()
        {
            // RPTBase is expected to connect to this loopback port. The listener must be started
            // before Enviar runs.
            var servidor = new TcpListener(IPAddress.Loopback, 2525);
            servidor.Start();
            var recebido = Task.Run(() =>
            {
                // A minimal SMTP listener: answers every command and keeps what the client wrote.
                using (var cliente = servidor.AcceptTcpClient())
                {
                    var leitor = new StreamReader(cliente.GetStream());
                    var escritor = new StreamWriter(cliente.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                    var texto = new StringBuilder();
                    escritor.WriteLine("220 teste");
                    // The loop ends on QUIT or when the client closes. Every other command gets a
                    // 250 reply.
                    for (string linha; (linha = leitor.ReadLine()) != null && !linha.StartsWith("QUIT");)
                    {
                        texto.AppendLine(linha);
                        if (linha.StartsWith("DATA"))
                        {
                            escritor.WriteLine("354 dados");
                            // The message body runs until a line holding a single "."; the 250
                            // below then accepts it.
                            while ((linha = leitor.ReadLine()) != ".")
                                texto.AppendLine(linha);
                        }
                        escritor.WriteLine("250 ok");
                    }
                    escritor.WriteLine("221 fim");
                    return texto.ToString();
                }
            });

            using (var relatorio = new RPTBase())
                relatorio.Enviar("Recibo de Entrega", "Segue o recibo.", new MemoryStream(Encoding.ASCII.GetBytes("%PDF-1.4 teste")));
            // The 20 s bound makes a client that never connects fail the test instead of hanging
            // it.
            Assert.True(recebido.Wait(TimeSpan.FromSeconds(20)));
            // With the listener stopped, the second send finds no server.
            servidor.Stop();
            Assert.Contains("RCPT TO:<destinatario@mail.example>", recebido.Result);
            Assert.Contains("Subject: Recibo de Entrega", recebido.Result);

            // With the mail server down the failure reaches the caller.
            using (var relatorio = new RPTBase())
                Assert.Throws<Exception>(() => relatorio.Enviar("Recibo de Entrega", "Segue o recibo.", new MemoryStream(new byte[1])));
        }
    }
}
