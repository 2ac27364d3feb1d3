// Part of the SEF stand-in (see Program.cs). Only the members the project calls do work, all from
// the files received; the others throw NotSupportedException. A received file waits (P / P9 /
// situation 3) until a query comes at least the wait after it arrived; then it is processed with
// the project's own parsers: I / A9 / situation 4 when they pass, R / E1 / situation 5 when not.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using Ionic.Zip;
using SYMELIX.FENVODEX.TransmissorTelecom.Convenio115Service;
using SYMELIX.FENVODEX.TransmissorTelecom.Cotepe09Service;
using SYMELIX.FENVODEX.TransmissorTelecom.FileTransfer;
using SYMELIX.FENVODEX.TransmissorTelecom.MonitorArquivoTelecomService;
using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;
using TOArquivoImportado = SYMELIX.FENVODEX.TransmissorTelecom.Convenio115Service.TOArquivoImportado;
using TOCotepe09Controle = SYMELIX.FENVODEX.TransmissorTelecom.Cotepe09Service.TOCotepe09Controle;
using TOReciboCotepe09 = SYMELIX.FENVODEX.TransmissorTelecom.Cotepe09Service.TOReciboCotepe09;
using TOReciboImportacao = SYMELIX.FENVODEX.TransmissorTelecom.Convenio115Service.TOReciboImportacao;

namespace ServidorSEF
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false, IncludeExceptionDetailInFaults = true)]
    public class ServicosSEF : ITransferService, IConvenio115, ICotepe09, IMonitorArquivoTelecom
    {
        private static readonly string[] DESCRICAO = { "", "", "", "Em Processamento", "Processado", "Erro" };
        private readonly string pasta;
        private readonly string pastaAtualizacao;
        private readonly TimeSpan espera;

        public ServicosSEF(string pastaRecebidos, int esperaSegundos, string pastaAtualizacao)
        {
            pasta = Directory.CreateDirectory(pastaRecebidos).FullName;
            espera = TimeSpan.FromSeconds(esperaSegundos);
            this.pastaAtualizacao = pastaAtualizacao;
        }

        /// <summary>A received file. Nome: without ".zip", and without the CNPJ prefix where the rest has 33 characters.</summary>
        private class Recebido
        {
            public string Caminho, Nome, Cnpj;
            public DateTime Chegada;
            public long Id;
            public bool Cotepe => Nome.EndsWith(".TXT", StringComparison.OrdinalIgnoreCase);
            public bool Controle => Cotepe || Nome.ToUpper().Contains("C.0");
            /// <summary>Reference as YYYYMM, from the name.</summary>
            public string Referencia => Cotepe ? Nome.Substring(14, 6) : "20" + (Nome.Length == 33 ? Nome.Substring(21, 4) : Nome.Substring(Nome.Length - 10, 4));
        }

        /// <summary>What processing a movement or COTEPE 09 file gave.</summary>
        private class Resultado
        {
            public bool Aceito;
            public string Mensagem = "";
            public SYMELIX.FENVODEX.TransmissorTelecom.Negocio.TOReciboImportacao Recibo = new SYMELIX.FENVODEX.TransmissorTelecom.Negocio.TOReciboImportacao();
            public SYMELIX.FENVODEX.TransmissorTelecom.Negocio.TOCotepe09Controle Cotepe;
            public string Linha = "";
        }

        private class Situacao
        {
            public int Codigo = 3;
            public string Condicao = "P", Status = "P9", Mensagem = "";
            public DateTime? Processamento;
            public Resultado Resultado;
        }

        private List<Recebido> Recebidos()
        {
            long id = 0;
            return new DirectoryInfo(pasta).GetFiles("*.zip").OrderBy(f => f.LastWriteTimeUtc).ThenBy(f => f.Name).Select(f =>
            {
                string nome = Path.GetFileNameWithoutExtension(f.Name);
                return new Recebido { Caminho = f.FullName, Nome = nome.Length == 47 ? nome.Substring(14) : nome, Cnpj = nome.Substring(0, Math.Min(14, nome.Length)), Chegada = f.LastWriteTime, Id = ++id };
            }).ToList();
        }

        private static Recebido Achar(List<Recebido> todos, string nome)
        {
            return todos.FirstOrDefault(r => r.Nome.Equals(nome, StringComparison.OrdinalIgnoreCase));
        }

        private static bool Filtra(Recebido r, string cnpj, string nomeArquivo)
        {
            return (string.IsNullOrEmpty(cnpj) || r.Cnpj == cnpj) && (string.IsNullOrEmpty(nomeArquivo) || r.Nome.IndexOf(nomeArquivo, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>MMYYYY as YYYYMM; anything else is refused.</summary>
        private static string AnoMes(string mesAno)
        {
            if (!Regex.IsMatch(mesAno ?? "", "^(0[1-9]|1[0-2])[0-9]{4}$"))
                throw new FaultException("Referência Inválida!");
            return mesAno.Substring(2, 4) + mesAno.Substring(0, 2);
        }

        private static void Autenticar(string hashcert)
        {
            // Any non-empty hash passes here, because no certificate is looked up. The real
            // service refuses a certificate it cannot authenticate, so against this stub a call is
            // refused only when the hash is null or empty.
            if (string.IsNullOrEmpty(hashcert))
                throw new FaultException("Certificado digital não autenticado.");
        }

        /// <summary>The situation of a received file: that of its movement's control file.</summary>
        private Situacao Consultar(Recebido r, List<Recebido> todos)
        {
            Recebido controle = r.Controle ? r : Achar(todos, Regex.Replace(r.Nome, "[DMI]\\.0", "C.0"));
            Situacao s = new Situacao();
            string marca = controle?.Caminho + ".processado";
            // The tax office processes received files itself; here that is imitated. A control
            // file stays pending until a query arrives at least espera after its write time, and
            // then the project's own parsers run locally. The ".processado" marker beside the zip
            // fixes the processing time, and UploadFile deletes it when the same file is sent
            // again.
            if (controle == null || (!File.Exists(marca) && DateTime.Now - controle.Chegada < espera))
                return s;
            if (!File.Exists(marca))
                File.WriteAllText(marca, "");
            s.Processamento = File.GetLastWriteTime(marca);
            Resultado resultado = s.Resultado = Processar(controle, todos);
            if (resultado.Aceito)
            {
                s.Codigo = 4;
                s.Condicao = "I";
                s.Status = "A9";
                return s;
            }
            s.Codigo = 5;
            s.Condicao = "R";
            s.Status = "E1";
            s.Mensagem = resultado.Mensagem;
            return s;
        }

        /// <summary>Unzips the control file (and a movement's D, M and I files) and runs the project's parsers on them.</summary>
        private Resultado Processar(Recebido controle, List<Recebido> todos)
        {
            Resultado resultado = new Resultado();
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "sef-" + Guid.NewGuid())).FullName;
            try
            {
                string nome = controle.Nome.Length == 29 ? controle.Nome.Substring(14) : controle.Nome;
                foreach (string parte in controle.Cotepe ? new[] { "" } : new[] { "C.0", "D.0", "M.0", "I.0" })
                {
                    Recebido r = controle.Cotepe ? controle : Achar(todos, controle.Nome.Replace("C.0", parte));
                    if (r == null)
                        continue;
                    using (ZipFile zip = ZipFile.Read(r.Caminho))
                    using (FileStream destino = File.Create(Path.Combine(dir, controle.Cotepe ? nome : nome.Replace("C.0", parte))))
                        zip.Entries.First().Extract(destino);
                }

                FileInfo arquivo = new FileInfo(Path.Combine(dir, nome));
                string msg = "";
                if (controle.Cotepe)
                {
                    resultado.Aceito = new BOCargaControle().ProcessarArquivoCotepe09(arquivo, ref resultado.Cotepe, out msg);
                    resultado.Linha = File.ReadLines(arquivo.FullName, BOUtil.EncodingIso88591()).FirstOrDefault() ?? "";
                }
                else
                {
                    BOTransferenciaArquivo bo = new BOTransferenciaArquivo();
                    int versao = bo.RetornaVersaoArquivo(nome, ref msg), totalDestinatario = 0, totalMestre = 0, totalItem = 0;
                    TOControle toControle = null;
                    TOConcessionaria toConcessionaria = null;
                    TOMestre toMestre = null;
                    TOItem toItem = null;
                    resultado.Aceito = versao != -1
                        && new BOCargaControle().ProcessarArquivo(arquivo, versao, ref toControle, out toConcessionaria, out msg)
                        && new BOCargaDestinatario().ValidarArquivoDestinatario(Path.Combine(dir, nome.Replace("C.0", "D.0")), versao, out totalDestinatario, out msg)
                        && new BOCargaMestre().ValidarArquivoMestre(Path.Combine(dir, nome.Replace("C.0", "M.0")), versao, out toMestre, out totalMestre, out msg)
                        && new BOCargaItem().ValidarArquivoItem(Path.Combine(dir, nome.Replace("C.0", "I.0")), versao, out toItem, out totalItem, out msg)
                        && bo.ValidarConsistenciasArquivos(toControle, toConcessionaria, toMestre, toItem, totalDestinatario, totalMestre, totalItem, ref resultado.Recibo, out msg);
                    if (!resultado.Aceito && string.IsNullOrEmpty(msg))
                        msg = "Arquivo de controle " + nome + " não pôde ser processado.";
                }
                resultado.Mensagem = resultado.Aceito ? "" : msg.Trim();
            }
            catch (Exception ex)
            {
                resultado.Mensagem = ex.Message;
            }
            finally
            {
                Directory.Delete(dir, true);
            }
            return resultado;
        }

        #region TransferService

        public ResponseUploadFile UploadFile(RemoteFileInfo request)
        {
            string destino = Path.Combine(pasta, Path.GetFileName(request.FileName));
            using (FileStream arquivo = File.Create(destino))
                request.FileByteStream.CopyTo(arquivo);
            File.Delete(destino + ".processado");

            if (new FileInfo(destino).Length != request.Length || BOUtil.ConverteParaHexa(BOUtil.GerarHashArquivo(destino)) != request.HashCode)
            {
                File.Delete(destino);
                return new ResponseUploadFile(1, "O arquivo " + request.FileName + " chegou com tamanho ou hash diferente do informado.");
            }
            return new ResponseUploadFile(0, "");
        }

        public RemoteFileInfo DownloadFile(DownloadRequest request)
        {
            if (request.Operacao != BOTransferenciaArquivo.OP_ATUALIZACAO)
                throw new NotSupportedException();

            string versaoCliente = BOUtil.NormalizaVersao(request.Argumento);
            var pacote = (Directory.Exists(pastaAtualizacao) ? new DirectoryInfo(pastaAtualizacao).GetFiles("Telecom_*.zip") : new FileInfo[0])
                .Select(f => new { Arquivo = f, Versao = BOUtil.NormalizaVersao(f.Name.Substring(8, f.Name.Length - 12).Replace('_', '.')) })
                .Where(p => BOUtil.ConverteVersaoNumero(p.Versao) > BOUtil.ConverteVersaoNumero(versaoCliente))
                .OrderByDescending(p => BOUtil.ConverteVersaoNumero(p.Versao)).FirstOrDefault();
            if (pacote == null)
                return new RemoteFileInfo { FileName = "", Versao = versaoCliente, FileByteStream = new MemoryStream() };

            // Atualizador unpacks the package under the name of the version it replaces.
            return new RemoteFileInfo
            {
                FileName = "Telecom_" + versaoCliente.Replace('.', '_') + ".zip",
                Length = pacote.Arquivo.Length,
                Versao = pacote.Versao,
                HashCode = BOUtil.GerarHashArquivoReceptor(pacote.Arquivo.FullName),
                FileByteStream = pacote.Arquivo.OpenRead()
            };
        }

        public ConsultaEnvioResponse ConsultaEnvio(ConsultaEnvioRequest request)
        {
            List<Recebido> todos = Recebidos();
            Func<string, string> enviado = parte => Achar(todos, request.controle.Replace("C.0", parte)) != null ? "S" : "N";
            return new ConsultaEnvioResponse { arquivo = new ArquivoEnviado { controle = enviado("C.0"), mestre = enviado("M.0"), item = enviado("I.0"), destinatario = enviado("D.0") } };
        }

        public ConsultaCondicaoResponse ConsultaCondicaoArquivo(ConsultaEnvioRequest request)
        {
            List<Recebido> todos = Recebidos();
            return new ConsultaCondicaoResponse
            {
                codigo = 0,
                mensagem = "",
                Arquivos = todos.Where(r => r.Nome.StartsWith(request.controle ?? "", StringComparison.OrdinalIgnoreCase)).Select(r =>
                {
                    Situacao s = Consultar(r, todos);
                    return new TOArquivoTransferido
                    {
                        NomeArquivo = r.Nome,
                        CondicaoProcessamento = s.Condicao,
                        Status = s.Status,
                        DescricaoStatus = s.Status + " - " + (s.Codigo == 5 ? s.Mensagem : DESCRICAO[s.Codigo]),
                        DataProcessamento = s.Processamento ?? DateTime.MinValue
                    };
                }).ToArray()
            };
        }

        #endregion

        #region Convenio115

        public TOArquivoImportado[] ListarArquivos(string anoMesInicial, string anoMesFinal, string cnpj, string nomeArquivo)
        {
            List<Recebido> todos = Recebidos();
            return todos.Where(r => r.Controle && !r.Cotepe && Filtra(r, cnpj, nomeArquivo)
                                    && string.CompareOrdinal(r.Referencia, "20" + anoMesInicial) >= 0 && string.CompareOrdinal(r.Referencia, "20" + anoMesFinal) <= 0)
                .Select(r => new TOArquivoImportado { SEQ_CONTROLE = r.Id, REF_ANO_MES = r.Referencia.Substring(2), NOM_ARQ_CONTROLE = r.Nome, NUM_CNPJ_CONCESSIONARIA = r.Cnpj, COD_SIT_ARQ_CONTROLE = Consultar(r, todos).Condicao })
                .ToArray();
        }

        public TOArquivoImportado[] ListarArquivosComAutenticacao(string hashcert, string anoMesInicial, string anoMesFinal, string cnpj, string nomeArquivo)
        {
            Autenticar(hashcert);
            return ListarArquivos(anoMesInicial, anoMesFinal, cnpj, nomeArquivo);
        }

        public TOReciboImportacao[] ListarRecibos(TOArquivoImportado[] arquivos)
        {
            List<Recebido> todos = Recebidos();
            return arquivos.Select(a => Achar(todos, a.NOM_ARQ_CONTROLE)).Where(r => r != null).Select(r =>
            {
                Situacao s = Consultar(r, todos);
                Resultado resultado = s.Resultado ?? Processar(r, todos);
                TOReciboImportacao recibo = new TOReciboImportacao();
                foreach (var propriedade in typeof(SYMELIX.FENVODEX.TransmissorTelecom.Negocio.TOReciboImportacao).GetProperties())
                    typeof(TOReciboImportacao).GetProperty(propriedade.Name).SetValue(recibo, propriedade.GetValue(resultado.Recibo));
                recibo.ArqDest_ErroImportacao = recibo.ArqMestre_ErroImportacao = recibo.ArqItem_ErroImportacao = resultado.Mensagem;
                recibo.Carga_DtImportacao = r.Chegada.ToString("dd/MM/yyyy HH:mm");
                recibo.Carga_DtRecibo = s.Processamento?.ToString("dd/MM/yyyy HH:mm") ?? "";
                return recibo;
            }).ToArray();
        }

        public TOReciboImportacao[] ListarRecibosComAutenticacao(string hashcert, TOArquivoImportado[] arquivos)
        {
            Autenticar(hashcert);
            return ListarRecibos(arquivos);
        }

        public TOReciboEntrega[] ListarRecibosEntrega(string[] arquivos)
        {
            List<Recebido> todos = Recebidos();
            return arquivos.Select(a => Achar(todos, a)).Where(r => r != null)
                .Select(r => new TOReciboEntrega { NomeArquivo = r.Nome, TipoArquivo = r.Cotepe ? "COTEPE 09" : "Convênio 115", DataTransmissao = r.Chegada })
                .ToArray();
        }

        public TOReciboEntrega[] ListarRecibosEntregaComAutenticacao(string hashcert, string[] arquivos)
        {
            Autenticar(hashcert);
            return ListarRecibosEntrega(arquivos);
        }

        #endregion

        #region Cotepe09

        public TOCotepe09Controle[] ListarArquivos(string anoMesInicial, string anoMesFinal, string cnpj)
        {
            string inicio = AnoMes(anoMesInicial), fim = AnoMes(anoMesFinal);
            List<Recebido> todos = Recebidos();
            return todos.Where(r => r.Cotepe && Filtra(r, cnpj, null) && string.CompareOrdinal(r.Referencia, inicio) >= 0 && string.CompareOrdinal(r.Referencia, fim) <= 0)
                .Select(r => new TOCotepe09Controle { SEQ_COTEPE09 = r.Id, REF_ANO_MES = r.Referencia, NOM_ARQ_COTEPE09 = r.Nome, NUM_CNPJ_CONCESSIONARIA = r.Cnpj, COD_SIT_ARQ_COTEPE09 = Consultar(r, todos).Condicao, DTA_IMPORTACAO = r.Chegada })
                .ToArray();
        }

        public TOCotepe09Controle[] ListarArquivosComAutenticacao(string hashcert, string anomesinic, string anomesfim, string cnpj)
        {
            Autenticar(hashcert);
            return ListarArquivos(anomesinic, anomesfim, cnpj);
        }

        public Cotepe09Recibos ListarRecibos(long seqCarga, string cnpj)
        {
            List<Recebido> todos = Recebidos();
            Recebido r = todos.FirstOrDefault(x => x.Cotepe && x.Id == seqCarga && Filtra(x, cnpj, null));
            if (r == null)
                return null;
            Situacao s = Consultar(r, todos);
            Resultado resultado = s.Resultado ?? Processar(r, todos);
            var controle = resultado.Cotepe ?? new SYMELIX.FENVODEX.TransmissorTelecom.Negocio.TOCotepe09Controle();
            Func<int, string> valor = coluna => BOUtil.ConverteToDouble(resultado.Linha.RecortaTexto(coluna, 12), 2).ToString("N2", new System.Globalization.CultureInfo("pt-BR"));
            return new Cotepe09Recibos
            {
                Recibos = new[]
                {
                    new TOReciboCotepe09
                    {
                        Controle_RazaoSocial = controle.DES_RAZAO_SOCIAL,
                        Controle_CNPJ = r.Cnpj,
                        Controle_InscricaoEstadual = controle.NUM_IE_CONCESSIONARIA,
                        Controle_AnoReferencia = r.Referencia,
                        Controle_NomeArquivo = r.Nome,
                        Controle_Status = s.Codigo == 5 ? s.Mensagem : DESCRICAO[s.Codigo],
                        Controle_DataImportacao = r.Chegada.ToString("dd/MM/yyyy HH:mm"),
                        Controle_DataRecibo = s.Processamento?.ToString("dd/MM/yyyy HH:mm") ?? "",
                        Controle_UsrRecibo = "SEF",
                        Item_RazaoSocial = resultado.Linha.RecortaTexto(191, 35).Trim(),
                        Item_SerieNotaFiscal = resultado.Linha.RecortaTexto(234, 3).Trim(),
                        Item_ValorTotal = valor(255),
                        Item_ValorBcIcms = valor(267),
                        Item_ValorIcms = valor(279),
                        Item_ValorIsentas = valor(291),
                        Item_ValorOutros = valor(303)
                    }
                }
            };
        }

        public Cotepe09Recibos ListarRecibosComAutenticacao(string hashcert, long seqCarga, string cnpj)
        {
            Autenticar(hashcert);
            return ListarRecibos(seqCarga, cnpj);
        }

        #endregion

        #region MonitorArquivoTelecom

        private TOArquivoTelecomInfo[] Listar(Func<Recebido, bool> filtro, int tipoExtrator)
        {
            List<Recebido> todos = Recebidos();
            return todos.Where(r => r.Controle && r.Cotepe == (tipoExtrator == (int)TipoExtrator.Cotepe09) && filtro(r)).Select(r =>
            {
                Situacao s = Consultar(r, todos);
                return new TOArquivoTelecomInfo
                {
                    Id = r.Id,
                    NomeArquivo = r.Nome,
                    Processado = s.Codigo == 4,
                    SituacaoArquivo = s.Codigo,
                    DetalheSituacaoArquivo = DESCRICAO[s.Codigo],
                    DetalheErro = s.Mensagem,
                    DataHoraRecebimento = r.Chegada,
                    DataHoraSituacaoArquivo = s.Processamento ?? r.Chegada,
                    DataHoraProcessamento = s.Processamento,
                    TamanhoArquivoMB = new FileInfo(r.Caminho).Length / 1024d
                };
            }).ToArray();
        }

        public TOArquivoTelecomInfo ConsultarArquivoPorNome(string nomeArquivo)
        {
            // The real service answers this query for a file name; this stub always throws
            // NotSupportedException, which WCF turns into a fault for the client.
            throw new NotSupportedException();
        }

        public TOArquivoTelecomInfo[] ListarArquivosRecebidos(string cnpj, DateTime inicio, DateTime final, int tipoExtrator, string nomeArquivo)
        {
            return Listar(r => Filtra(r, cnpj, nomeArquivo) && r.Chegada.Date >= inicio.Date && r.Chegada.Date <= final.Date, tipoExtrator);
        }

        public TOArquivoTelecomInfo[] ListarArquivosPorReferencia(string refMesAnoInicial, string refMesAnoFinal, string cnpj, int tipoExtrator, string nomeArquivo)
        {
            string inicio = AnoMes(refMesAnoInicial), fim = AnoMes(refMesAnoFinal);
            return Listar(r => Filtra(r, cnpj, nomeArquivo) && string.CompareOrdinal(r.Referencia, inicio) >= 0 && string.CompareOrdinal(r.Referencia, fim) <= 0, tipoExtrator);
        }

        public TOArquivoTelecomInfo[] ListarPorReferenciaComAutenticacao(string hashcert, string refMesAnoInicial, string refMesAnoFinal, string cnpj, int tipoExtrator, string nomeArquivo)
        {
            Autenticar(hashcert);
            return ListarArquivosPorReferencia(refMesAnoInicial, refMesAnoFinal, cnpj, tipoExtrator, nomeArquivo);
        }

        public int VerificarAutenticacaoCertificado(string hashcert)
        {
            // Gives 0 for any non-empty hash and 1 for null or empty, with no certificate checked,
            // where the real service verifies the certificate the hash stands for.
            return string.IsNullOrEmpty(hashcert) ? 1 : 0;
        }

        #endregion
    }
}
