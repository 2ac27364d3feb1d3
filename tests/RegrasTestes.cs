using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using SYMELIX.FENVODEX.TransmissorTelecom.FileTransfer;
using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;
using SYMELIX.FENVODEX.TransmissorTelecom.Servico;
using Xunit;

namespace Testes
{
    /// <summary>The rules the jobs rest on: names, contents, sequence, numbers and files.</summary>
    public class RegrasTestes : IDisposable
    {
        /// <summary>
        /// xUnit creates an instance per test, so each test gets its own temp folder, which Dispose
        /// deletes.
        /// </summary>
        private readonly string pasta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "testes-regras-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly BDTransferenciaArquivo bd = new BDTransferenciaArquivo();
        private string msgErro = "";

        public void Dispose()
        {
            Directory.Delete(pasta, true);
        }

        /// <summary>
        /// Sent-file names end in ".zip", so the same is appended here. Status and date are left
        /// empty or at their minimum.
        /// </summary>
        private static TOArquivoTransferido Enviado(string nome, string condicao)
        {
            return new TOArquivoTransferido { NomeArquivo = nome + ".zip", CondicaoProcessamento = condicao, Status = "", DataProcessamento = DateTime.MinValue };
        }

        [Fact]
        public void NomesEVersoesDoLayout()
        {
            // The reference in the name decides the layout. Short names are accepted for 1612 and
            // long ones for 1701; the reverse pairs return -1.
            Assert.Equal(100000, bd.RetornaVersaoArquivo("DF1231612NC.001", ref msgErro));
            Assert.Equal(200000, bd.RetornaVersaoArquivo("DF" + Arquivos.CNPJ + "210011701N01C.001", ref msgErro));
            Assert.Equal(-1, bd.RetornaVersaoArquivo("DF" + Arquivos.CNPJ + "210011612N01C.001", ref msgErro));
            Assert.Equal(-1, bd.RetornaVersaoArquivo("DF1231701NC.001", ref msgErro));
            // msgErro holds the message from the last failing call.
            Assert.StartsWith("A versão do layout não pôde ser identificada", msgErro);

            // The situation letter must be N or S, the state DF, and the extension three digits.
            Assert.True(bd.ValidarNomeArquivoConvenio115("DF1231612SC.001", 100000, out msgErro));
            Assert.False(bd.ValidarNomeArquivoConvenio115("DF1231612XC.001", 100000, out msgErro));
            Assert.Contains("não é do tipo 'N' ou 'S'", msgErro);
            Assert.False(bd.ValidarNomeArquivoConvenio115("SP1231612NC.001", 100000, out msgErro));
            Assert.Contains("não possui sigla DF", msgErro);
            Assert.False(bd.ValidarNomeArquivoConvenio115("DF1231612NC.0001", 100000, out msgErro));
            Assert.True(bd.ValidarNomeArquivoConvenio115("DF" + Arquivos.CNPJ + "210012403N01C.001", 200000, out msgErro));
            Assert.False(bd.ValidarNomeArquivoConvenio115("DF" + Arquivos.CNPJ + "210012403X01C.001", 200000, out msgErro));
            // The long name is one digit short here.
            Assert.False(bd.ValidarNomeArquivoConvenio115("DF" + Arquivos.CNPJ + "21001240N01C.001", 200000, out msgErro));
            // An unknown layout (300000) fails name validation.
            Assert.False(bd.ValidarNomeArquivoConvenio115("DF1231612NC.001", 300000, out msgErro));
            Assert.Contains("layout identificável", msgErro);

            Assert.True(bd.ValidarNomeArquivoCotepe09(Arquivos.CNPJ + "202401CN.txt", out msgErro));
            // A missing C letter and a .csv extension are both rejected.
            Assert.False(bd.ValidarNomeArquivoCotepe09(Arquivos.CNPJ + "202401N.txt", out msgErro));
            Assert.False(bd.ValidarNomeArquivoCotepe09(Arquivos.CNPJ + "202401CN.csv", out msgErro));

            var controle = Arquivos.Movimento(pasta);
            Assert.True(bd.ValidarConjuntoArquivosMovimento(controle, out msgErro));
            // With two of the four files deleted, there is one error line per missing file, so two
            // lines.
            File.Delete(controle.FullName.Replace("C.0", "D.0"));
            File.Delete(controle.FullName.Replace("C.0", "M.0"));
            Assert.False(bd.ValidarConjuntoArquivosMovimento(controle, out msgErro));
            Assert.Equal(2, msgErro.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Length);
        }

        [Fact]
        public void ArquivoDeControleDosDoisLayouts()
        {
            var controle = Arquivos.Movimento(pasta);
            Assert.True(bd.ValidarArquivoControle(controle, 200000, out var toControle, out var concessionaria, out msgErro), msgErro);
            Assert.Equal("2403", toControle.REF_ANO_MES);
            Assert.Equal(Arquivos.IE, concessionaria.NUM_IE);
            Assert.Equal(100.0, toControle.VAL_TOTAL_MESTRE);

            // One extra character in D no longer matches the hash recorded in the control file.
            File.AppendAllText(controle.FullName.Replace("C.0", "D.0"), "x");
            Assert.False(bd.ValidarArquivoControle(controle, 200000, out toControle, out concessionaria, out msgErro));
            Assert.Contains("Hash de validação do arquivo de Destinatários", msgErro);

            // Layout 200000 control lines are 1335 columns; 1334 fails.
            File.WriteAllText(controle.FullName, new string('1', 1334));
            Assert.False(bd.ValidarArquivoControle(controle, 200000, out toControle, out concessionaria, out msgErro));
            Assert.Contains("Esperado=1335", msgErro);

            // Layout 100000: fixed 797 columns; reference and situation come from the end of the name.
            var v1 = new FileInfo(Path.Combine(pasta, "DF1231612NC.001"));
            // The CNPJ is padded to 18 columns, followed by the IE, and the line is padded to 797;
            // 796 columns fails.
            File.WriteAllText(v1.FullName, (Arquivos.CNPJ.PadRight(18) + Arquivos.IE).PadRight(797));
            Assert.True(bd.ValidarArquivoControle(v1, 100000, out toControle, out concessionaria, out msgErro), msgErro);
            Assert.Equal("1612", toControle.REF_ANO_MES);
            Assert.Equal("N", toControle.COD_SIT_ARQ_CONTROLE);
            File.WriteAllText(v1.FullName, Arquivos.CNPJ.PadRight(796));
            Assert.False(bd.ValidarArquivoControle(v1, 100000, out toControle, out concessionaria, out msgErro));
            Assert.Contains("Esperado=797", msgErro);
        }

        [Fact]
        public void LinhaDoCotepe09()
        {
            var arquivo = Arquivos.Cotepe09(pasta, "202401");
            Assert.True(bd.ValidarArquivoControleCotepe09(arquivo, out var controle, out msgErro), msgErro);
            Assert.Equal("202401", controle.REF_ANO_MES);
            Assert.True(bd.ValidarCnpjArquivoControleCotepe09(Arquivos.CNPJ, arquivo, out msgErro));
            // The CNPJ passed in must match the one in the file.
            Assert.False(bd.ValidarCnpjArquivoControleCotepe09("99888777000166", arquivo, out msgErro));

            // Fields sit at fixed offsets: the YYYYMM reference at 226, the 14-digit CNPJ at 163,
            // the 2-character model at 232, and the situation as the last of 316 columns. An extra
            // pipe field after them is still accepted.
            string linha = File.ReadAllText(arquivo.FullName).TrimEnd();
            File.WriteAllText(arquivo.FullName, linha + "|1A2B3C4D");
            Assert.True(bd.ValidarArquivoControleCotepe09(arquivo, out controle, out msgErro), msgErro);
            var casos = new Dictionary<string, string>
            {
                { linha.Substring(0, 226) + "202402" + linha.Substring(232), "Referência" },
                { linha.Substring(0, 163) + "11222333000182" + linha.Substring(177), "CNPJ da emitente" },
                { linha.Substring(0, 315) + "S", "Situação" },
                { linha.Substring(0, 232) + "  " + linha.Substring(234), "Modelo" },
                { linha.Substring(1), "Esperado=316" }
            };
            foreach (var caso in casos)
            {
                File.WriteAllText(arquivo.FullName, caso.Key);
                Assert.False(bd.ValidarArquivoControleCotepe09(arquivo, out controle, out msgErro));
                Assert.Contains(caso.Value, msgErro);
            }
        }

        [Fact]
        public void ArquivosDestinatarioMestreEItem()
        {
            var controle = Arquivos.Movimento(pasta);
            // The generated set holds one destination record.
            Assert.True(bd.ValidarArquivoDestinatario(controle, 200000, out int total, out msgErro), msgErro);
            Assert.Equal(1, total);
            Assert.True(bd.ValidarArquivoMestre(controle, 200000, out var mestre, out total, out msgErro), msgErro);
            // The comparison uses 2 decimal places.
            Assert.Equal(18.0, mestre.VAL_ICMS, 2);
            // A 331-column item line throws, and the message quotes the length that was found.
            Assert.Contains("Encontrado=331", Assert.Throws<ApplicationException>(() => new BOCargaItem().ProcessaLinha(new string('0', 331), 1, out _)).Message);
            Assert.True(bd.ValidarArquivoItem(controle, 200000, out var item, out total, out msgErro), msgErro);
            Assert.Equal(100.0, item.VAL_BC_ICMS, 2);

            foreach (var tipo in new[] { "D", "M", "I" })
            {
                string caminho = controle.FullName.Replace("C.0", tipo + ".0");
                string linha = File.ReadAllText(caminho).TrimEnd();
                // A changed data character no longer matches the line's MD5.
                File.WriteAllText(caminho, "9" + linha.Substring(1));
                // Each file is checked on its own, so a file broken earlier in the loop does not
                // affect the next.
                Assert.False(tipo == "D" ? bd.ValidarArquivoDestinatario(controle, 200000, out total, out msgErro)
                           : tipo == "M" ? bd.ValidarArquivoMestre(controle, 200000, out mestre, out total, out msgErro)
                           : bd.ValidarArquivoItem(controle, 200000, out item, out total, out msgErro));
                Assert.Contains("hash de validação", msgErro);
                // Dropping the first character is caught as a wrong size before any hash check.
                File.WriteAllText(caminho, linha.Substring(1));
                Assert.False(tipo == "D" ? bd.ValidarArquivoDestinatario(controle, 200000, out total, out msgErro)
                           : tipo == "M" ? bd.ValidarArquivoMestre(controle, 200000, out mestre, out total, out msgErro)
                           : bd.ValidarArquivoItem(controle, 200000, out item, out total, out msgErro));
                Assert.Contains("tamanho inválido", msgErro);
            }

            // Master lines other than N or R are counted but not summed.
            string mestreCaminho = controle.FullName.Replace("C.0", "M.0");
            // Layout 100000 master line: 135 blanks, then a 60-column block with a nonzero amount,
            // then situation "C", padded to 254 columns.
            File.WriteAllText(mestreCaminho, (new string(' ', 135) + "000000010000".PadRight(60, '0') + "C").PadRight(254) + "\r\n");
            Assert.True(bd.ValidarArquivoMestre(controle, 100000, out mestre, out total, out msgErro), msgErro);
            Assert.Equal(0.0, mestre.VAL_TOTAL);
            Assert.Equal(1, total);
        }

        [Fact]
        public void ConsistenciaDosTotais()
        {
            var controle = new TOControle { QTD_REG_ARQ_MESTRE = 1, QTD_REG_ARQ_ITEM = 1, QTD_REG_ARQ_DESTINATARIO = 1, VAL_TOTAL_MESTRE = 100, VAL_TOTAL_ITEM = 100 };
            var concessionaria = new TOConcessionaria { NUM_CNPJ_CONCESSIONARIA = Arquivos.CNPJ, NUM_IE = Arquivos.IE, NUM_CEP = "70000000" };
            var recibo = new TOReciboImportacao();
            // Against a control total of 100, a master of 100.9 and an item of 99.1 pass; a master
            // of 101.5 fails below. The receipt CNPJ comes out formatted with dots, slash and
            // dash.
            Assert.True(bd.ValidarConsistenciasArquivos(controle, concessionaria, new TOMestre { VAL_TOTAL = 100.9 }, new TOItem { VAL_TOTAL = 99.1 }, 1, 1, 1, ref recibo, out msgErro));
            Assert.Equal("", msgErro);
            Assert.Equal("11.222.333/0001-81", recibo.Contribuinte_CNPJ);
            // A DESTINATARIO count of 2 against 1 is only a warning: the call returns true and
            // msgErro holds the warning.
            Assert.True(bd.ValidarConsistenciasArquivos(controle, concessionaria, new TOMestre { VAL_TOTAL = 100 }, new TOItem { VAL_TOTAL = 100 }, 2, 1, 1, ref recibo, out msgErro));
            Assert.Contains("ADVERTÊNCIA: Quantidade de registros do arquivo DESTINATARIO", msgErro);
            Assert.False(bd.ValidarConsistenciasArquivos(controle, concessionaria, new TOMestre { VAL_TOTAL = 101.5 }, new TOItem { VAL_TOTAL = 100 }, 1, 1, 1, ref recibo, out msgErro));
            Assert.Contains("Somatório do Valor Total do arquivo MESTRE", msgErro);
            // An ITEM count mismatch fails; the counts are passed in the order destination,
            // master, item.
            Assert.False(bd.ValidarConsistenciasArquivos(controle, concessionaria, new TOMestre { VAL_TOTAL = 100 }, new TOItem { VAL_TOTAL = 100 }, 1, 1, 2, ref recibo, out msgErro));
            Assert.Contains("Quantidade de registros do arquivo ITEM", msgErro);
        }

        [Fact]
        public void SequenciaDoMovimentoConvenio115()
        {
            string n01 = "DF" + Arquivos.CNPJ + "210012403N01C.001", s01 = n01.Replace("N01", "S01"), s02 = n01.Replace("N01", "S02");
            // msgErro is passed by ref, so it keeps the message of the last failing check.
            bool Valida(string nome, int versao, params TOArquivoTransferido[] enviados) => bd.ValidaSequenciaMovimentoC115(nome, versao, enviados.ToList(), ref msgErro);

            // N01 needs nothing sent before it; N02 needs 01 first. A sent N01 is refused as
            // processed with condition "I" and as sent with "P". An existing S01 also blocks N01.
            Assert.True(Valida(n01, 200000));
            Assert.False(Valida(n01.Replace("N01", "N02"), 200000));
            Assert.Contains("deve ter sequência: 01", msgErro);
            Assert.False(Valida(n01, 200000, Enviado(n01, "I")));
            Assert.Contains("já foi processado", msgErro);
            Assert.False(Valida(n01, 200000, Enviado(n01, "P")));
            Assert.Contains("já foi enviado", msgErro);
            Assert.False(Valida(n01, 200000, Enviado(s01, "I")));
            // S01 needs N01 with condition "I"; "R" is not enough. S02 also needs S01.
            Assert.False(Valida(s01, 200000));
            Assert.Contains("Não há arquivo NORMAL anterior", msgErro);
            Assert.False(Valida(s01, 200000, Enviado(n01, "R")));
            Assert.True(Valida(s01, 200000, Enviado(n01, "I")));
            Assert.True(Valida(s02, 200000, Enviado(n01, "I"), Enviado(s01, "I")));
            Assert.False(Valida(s02, 200000, Enviado(n01, "I")));
            Assert.Contains("Não há arquivo SUBSTITUTO anterior", msgErro);

            // Short layout names carry the CNPJ in front, as they are stored once received.
            string v1 = Arquivos.CNPJ + "DF1231612NC.001";
            Assert.True(Valida(v1, 100000));
            Assert.False(Valida(v1, 100000, Enviado(v1, "P")));
            Assert.Contains("aguarda processamento", msgErro);
            Assert.False(Valida(v1.Replace("NC", "SC"), 100000));
            Assert.True(Valida(v1.Replace("NC", "SC"), 100000, Enviado(v1, "I")));
        }

        [Fact]
        public void SequenciaDoCotepe09()
        {
            string normal = Arquivos.CNPJ + "202401CN.TXT", substituto = Arquivos.CNPJ + "202401CS.TXT";
            bool Valida(string nome, params TOArquivoTransferido[] enviados) => bd.ValidaSequenciaMovimentoC09(nome, 0, enviados.ToList(), ref msgErro);

            Assert.True(Valida(normal));
            Assert.False(Valida(normal, Enviado(normal, "P")));
            // Once a SUBSTITUTO exists, the NORMAL file can no longer be sent.
            Assert.False(Valida(normal, Enviado(substituto, "I")));
            Assert.Contains("Já existe arquivo SUBSTITUTO", msgErro);
            Assert.True(Valida(substituto, Enviado(normal, "I")));
            Assert.False(Valida(substituto, Enviado(normal, "P")));
            Assert.Contains("aguardando processamento", msgErro);
            Assert.False(Valida(substituto));
            Assert.Contains("Não há arquivo NORMAL/SUBSTITUTO anterior", msgErro);
        }

        [Fact]
        public void NumerosDocumentosEVersoes()
        {
            // The formatted CNPJ is valid. A changed check digit and 13 digits are both rejected.
            Assert.True(BOUtil.ValidarCNPJ("11.222.333/0001-81"));
            Assert.False(BOUtil.ValidarCNPJ("11222333000182"));
            Assert.False(BOUtil.ValidarCNPJ("1122233300018"));
            Assert.True(BOUtil.ValidarInscricaoEstadualDF(Arquivos.IE));
            // Changing the last of the 13 digits, or starting with "08", makes the IE invalid.
            Assert.False(BOUtil.ValidarInscricaoEstadualDF(Arquivos.IE.Substring(0, 12) + (Arquivos.IE[12] == '9' ? "0" : "9")));
            Assert.False(BOUtil.ValidarInscricaoEstadualDF("08" + Arquivos.IE.Substring(2)));
            Assert.True(bd.ValidarInscricaoEstadualArquivoControle(Arquivos.IE, out msgErro));
            // Twelve digits yield the two check digits; any other length yields null.
            Assert.Equal("81", bd.CalcularDigitoVerificador("112223330001"));
            Assert.Null(bd.CalcularDigitoVerificador("1122233300018"));

            Assert.Equal("1.0.00.000", BOUtil.NormalizaVersao("1.0.0.0"));
            Assert.Equal("1.2.03.045", BOUtil.NormalizaVersao("1.2.3.45"));
            Assert.Equal("1.0.00.000", BOUtil.NormalizaVersao("12.0.0.0"));
            Assert.Equal("1.0.00.000", BOUtil.NormalizaVersao(null));
            Assert.Equal("1.2.03.045", Reciclador.Rotinas.NormalizaVersao("1.2.3.45"));
            Assert.Equal("1.0.00.000", Reciclador.Rotinas.NormalizaVersao("1.x.0.0"));
            // The parts are joined as digits: "1"+"0"+"0"+"0000" gives 1000000.
            Assert.Equal(1000000, Reciclador.Rotinas.ConverteVersaoNumero("1.0.0.0000"));
        }

        [Fact]
        public void ArquivosCriptografadosParticionadosECompactados()
        {
            string texto = Path.Combine(pasta, "movimento.txt");
            // ISO-8859-1 keeps each accented letter as one byte. Line ends are normalised before
            // comparing.
            File.WriteAllText(texto, "linha com acentuação\r\nsegunda linha\r\n", BOUtil.EncodingIso88591());
            var rsa = new BORsa(Arquivos.CNPJ);
            rsa.EncryptFile(texto);
            File.Delete(texto);
            Assert.DoesNotContain("acentuação", File.ReadAllText(texto + ".rsa", BOUtil.EncodingIso88591()));
            rsa.DecryptFile(texto + ".rsa");
            Assert.Equal("linha com acentuação\r\nsegunda linha\r\n", File.ReadAllText(texto, BOUtil.EncodingIso88591()).Replace(Environment.NewLine, "\r\n"));
            // A correct header over a body that is not base64, a wrong header, and a 7-character
            // key all throw InvalidOperationException.
            File.WriteAllText(texto + ".rsa", BORsa.GetVersion() + "\r\nnão é base64\r\n");
            Assert.Throws<InvalidOperationException>(() => rsa.DecryptFile(texto + ".rsa"));
            File.WriteAllText(texto + ".rsa", "RSA-SYMELIX 0.1\r\n");
            Assert.Throws<InvalidOperationException>(() => rsa.DecryptFile(texto + ".rsa"));
            Assert.Throws<InvalidOperationException>(() => new BORsa("1234567"));

            string grande = Path.Combine(pasta, "grande.zip");
            // 5 120 010 bytes split into a full part of 5 120 000 plus 10 bytes. Byte i holds i
            // mod 256, and 5120000 % 256 = 0, so part two holds 0..9.
            File.WriteAllBytes(grande, Enumerable.Range(0, 5120000 + 10).Select(i => (byte)i).ToArray());
            Assert.True(bd.ParticionarArquivo(new FileInfo(grande), "grande.zip", pasta, out msgErro), msgErro);
            Assert.Equal(5120000, new FileInfo(grande + "_PART.001-002").Length);
            Assert.Equal(new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }.Select(b => (byte)(b + 5120000 % 256)).ToArray(), File.ReadAllBytes(grande + "_PART.002-002"));

            string linhas = Path.Combine(pasta, "linhas.txt");
            // 60 lines of 100 000 characters go past one part. Joined back, the two parts equal
            // the source, so nothing is lost or doubled at the cut.
            File.WriteAllText(linhas, string.Concat(Enumerable.Range(0, 60).Select(i => new string((char)('a' + i % 26), 100000) + Environment.NewLine)));
            Assert.True(new BOTransferenciaArquivo().ParticionarArquivo(new FileInfo(linhas), pasta, out msgErro), msgErro);
            Assert.Equal(File.ReadAllText(linhas), File.ReadAllText(linhas + "_PART.001-002") + File.ReadAllText(linhas + "_PART.002-002"));

            // Compressing deletes the source and stores only the bare file name. A missing file
            // returns false.
            Assert.True(bd.CompactarArquivo("movimento.txt", pasta, out msgErro));
            Assert.False(File.Exists(texto));
            using (var zip = Ionic.Zip.ZipFile.Read(texto + ".zip"))
                Assert.Equal("movimento.txt", zip.Entries.Single().FileName);
            Assert.False(bd.CompactarArquivo("nenhum.txt", pasta, out msgErro));
        }

        [Fact]
        public void RegistroDaTransferenciaEHashNoIni()
        {
            // The log sits in the current directory, and each line ends with "|CNPJ+name|message".
            string log = Path.Combine(Directory.GetCurrentDirectory(), "transfer.log");
            Assert.True(bd.RegistrarTransferencia("DF1231612NC.001", Arquivos.CNPJ, out msgErro), msgErro);
            Assert.EndsWith("|" + Arquivos.CNPJ + "DF1231612NC.001|arquivo transferido com sucesso.", File.ReadAllLines(log, BOUtil.EncodingIso88591()).Last());

            // SetHash writes Destino/<name>.ini under the current directory, so the folder must
            // exist first.
            Directory.CreateDirectory(Path.Combine(Directory.GetCurrentDirectory(), "Destino"));
            bd.SetHash("abc123", "movimento", "contato@empresa.example");
            string ini = Path.Combine(Directory.GetCurrentDirectory(), "Destino", "movimento.ini");
            // GetHash returns "hash,email". A second SetHash overwrites it, and an empty email
            // leaves a trailing comma.
            Assert.Equal("abc123,contato@empresa.example", bd.GetHash(ini));
            bd.SetHash("def456", "movimento", "");
            Assert.Equal("def456,", bd.GetHash(ini));
        }

        [Fact]
        public void CnpjECpfDoCertificadoNasFormasDoMonoEDoWindows()
        {
            var bo = new BOCertificadoDigital();
            // Index 0 is the first certificate found in the CurrentUser store.
            var certificado = bo.ListaCertificadosDigitais(System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser, true)[0];
            Assert.Equal(Arquivos.CNPJ, bo.GetCNPJCertificado(certificado));
            Assert.Equal("12345678901", bo.GetCpfCertificado(certificado));

            // The text Windows gives for the same extension.
            var texto = typeof(BOCertificadoDigital).GetField("NOME_TEMP", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            var getOid = typeof(BOCertificadoDigital).GetMethod("GetOid", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // This fills the private NOME_TEMP with the Windows text form. For 2.16.76.1.3.1 the
            // whole value comes back, and the CPF read above is its last 11 digits.
            texto.SetValue(bo, "Outro Nome:\r\n     2.16.76.1.3.3=04 0e 31 31 32 32 32 33 33 33 30 30 30 31 38 31\r\nOutro Nome:\r\n     2.16.76.1.3.1=04 13 30 31 30 31 31 39 38 30 31 32 33 34 35 36 37 38 39 30 31\r\n");
            Assert.Equal(Arquivos.CNPJ, getOid.Invoke(bo, new object[] { "2.16.76.1.3.3" }));
            Assert.Equal("0101198012345678901", getOid.Invoke(bo, new object[] { "2.16.76.1.3.1" }));

            string pem = Path.Combine(pasta, "sem-cnpj.pem");
            // openssl must be on the PATH. The certificate carries only a CN, so
            // ValidarCertificado must reject it.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("openssl", "req -x509 -newkey rsa:2048 -nodes -subj /CN=SEM -keyout \"" + pem + ".key\" -out \"" + pem + "\"") { UseShellExecute = false, RedirectStandardError = true }).WaitForExit();
            Assert.False(bo.ValidarCertificado(new System.Security.Cryptography.X509Certificates.X509Certificate2(pem)));
        }

        [Fact]
        public void AssinaturaEmXmlEmArquivo()
        {
            var certificado = new BOCertificadoDigital().ListaCertificadosDigitais(System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser, true)[0];
            // Signing the infRecibo element puts "#R1" in the reference. CheckSignature with true
            // verifies the signature without checking the chain.
            var documento = new BOCertificadoEmXML().AssinaXML(certificado, "<recibo><infRecibo Id=\"R1\">ok</infRecibo></recibo>", false, "recibo", "infRecibo");
            var assinatura = new System.Security.Cryptography.Xml.SignedXml(documento);
            assinatura.LoadXml((XmlElement)documento.GetElementsByTagName("Signature")[0]);
            Assert.True(assinatura.CheckSignature(certificado, true));
            Assert.Equal("#R1", ((System.Security.Cryptography.Xml.Reference)assinatura.SignedInfo.References[0]).Uri);
            // RemoveAssinatura leaves no Signature element.
            Assert.Equal(0, new BOCertificadoEmXML().RemoveAssinatura(documento.OuterXml, false).GetElementsByTagName("Signature").Count);
            // Without tag names, the Signature goes under the root element.
            Assert.Equal("recibo", new BOCertificadoEmXML().AssinaXML(certificado, "<recibo>ok</recibo>", false, null, null).GetElementsByTagName("Signature")[0].ParentNode.Name);

            // Each NFe of a batch is signed over its own infNFe.
            string lote = Path.Combine(pasta, "lote.xml");
            // Each NFe must carry its own Signature that refers to its own infNFe Id.
            File.WriteAllText(lote, "<enviNFe><NFe><infNFe Id=\"NFe1\">a</infNFe></NFe><NFe><infNFe Id=\"NFe2\">b</infNFe></NFe></enviNFe>");
            var notas = new BOCertificadoEmXML().AssinaXMLNFE(certificado, lote, false).GetElementsByTagName("NFe");
            for (int i = 0; i < 2; i++)
            {
                var nota = new System.Security.Cryptography.Xml.SignedXml((XmlElement)notas[i]);
                nota.LoadXml((XmlElement)((XmlElement)notas[i]).GetElementsByTagName("Signature")[0]);
                Assert.Equal("#NFe" + (i + 1), ((System.Security.Cryptography.Xml.Reference)nota.SignedInfo.References[0]).Uri);
            }

            string original = Path.Combine(pasta, "original.txt");
            File.WriteAllText(original, "conteudo do movimento");
            Assert.True(bd.CriarArquivoCertificadoDigital(certificado, original, "assinado.txt", Arquivos.CNPJ, pasta, out msgErro), msgErro);
            // The file written under the new name must keep the original bytes.
            Assert.Equal(File.ReadAllBytes(original), File.ReadAllBytes(Path.Combine(pasta, "assinado.txt")));
            var assinado = new BOCertificadoEmArquivo().SignFile(certificado, original);
            // XOR 0x20 flips the case of one letter in the signed content, so the signature no
            // longer matches and removal must throw.
            assinado[Encoding.ASCII.GetString(assinado).IndexOf("movimento", StringComparison.Ordinal)] ^= 0x20;
            File.WriteAllBytes(original, assinado);
            Assert.ThrowsAny<Exception>(() => new BOCertificadoEmArquivo().RemoveAssinatura(original));
        }
    }
}
