// Stand-in for the tax office's (SEF) four web services, which can't be had here: it hosts the
// project's own contracts (TransferService, Convenio115, Cotepe09, MonitorArquivoTelecom) over
// basicHttpBinding on 127.0.0.1, keeps what it receives in a folder and answers from that.
// Usage: ServidorSEF.exe [port=28115] [folder=recebidos] [wait seconds=5] [update folder=atualizacao]
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using SYMELIX.FENVODEX.TransmissorTelecom.Convenio115Service;
using SYMELIX.FENVODEX.TransmissorTelecom.Cotepe09Service;
using SYMELIX.FENVODEX.TransmissorTelecom.FileTransfer;
using SYMELIX.FENVODEX.TransmissorTelecom.MonitorArquivoTelecomService;

namespace ServidorSEF
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string pasta = AppDomain.CurrentDomain.BaseDirectory, porta = args.Length > 0 ? args[0] : "28115";
            var host = new ServiceHost(new ServicosSEF(args.Length > 1 ? args[1] : Path.Combine(pasta, "recebidos"),
                                                       args.Length > 2 ? int.Parse(args[2]) : 5,
                                                       args.Length > 3 ? args[3] : Path.Combine(pasta, "atualizacao")),
                                       new Uri("http://127.0.0.1:" + porta + "/"));
            // Under Mono each endpoint needs a binding object of its own, or only the first answers.
            Func<TransferMode, Binding> binding = modo =>
            {
                var b = new BasicHttpBinding { TransferMode = modo, MaxReceivedMessageSize = int.MaxValue };
                b.ReaderQuotas.MaxArrayLength = b.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                return b;
            };
            host.AddServiceEndpoint(typeof(ITransferService), binding(TransferMode.Streamed), "TransferService");
            host.AddServiceEndpoint(typeof(IConvenio115), binding(TransferMode.Buffered), "Convenio115");
            host.AddServiceEndpoint(typeof(ICotepe09), binding(TransferMode.Buffered), "Cotepe09");
            host.AddServiceEndpoint(typeof(IMonitorArquivoTelecom), binding(TransferMode.Buffered), "MonitorArquivoTelecom");
            host.Open();
            Console.WriteLine("ServidorSEF em http://127.0.0.1:{0}/ (Ctrl+C encerra)", porta);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
