using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;

namespace Testes
{
    /// <summary>
    /// Makes the files a user would put in the origin folders, and reaches the forms' handlers.
    /// </summary>
    public static class Arquivos
    {
        /// <summary>CNPJ of the certificate that tests/instalar-certificado.sh installs.</summary>
        public const string CNPJ = "11222333000181";

        /// <summary>A DF state registration whose check digits pass ValidarInscricaoEstadualDF.</summary>
        public static readonly string IE = Enumerable.Range(0, 100).Select(d => "07300001001" + d.ToString("00")).First(BOUtil.ValidarInscricaoEstadualDF);

        private static string Linha(int tamanho, params object[] campos)
        {
            // campos: 1-based column, text; the rest of the line is blank.
            var linha = new StringBuilder(new string(' ', tamanho));
            for (int i = 0; i < campos.Length; i += 2)
            {
                string texto = (string)campos[i + 1];
                linha.Remove((int)campos[i] - 1, texto.Length).Insert((int)campos[i] - 1, texto);
            }
            return linha.ToString(0, tamanho);
        }

        private static string ComHash(string dados)
        {
            return dados + BOUtil.GerarHashMD5(dados);
        }

        private static void Gravar(string caminho, string linha)
        {
            File.WriteAllText(caminho, linha + "\r\n", BOUtil.EncodingIso88591());
        }

        /// <summary>
        /// Writes a movement (control, recipient, master and item files, one record each, totals
        /// 100,00) and returns the control file; a 15-character name makes it layout 1, without
        /// line hashes. totalMestre changes the master total the control file declares.
        /// </summary>
        public static FileInfo Movimento(string pasta, string nome = "DF" + CNPJ + "210012403N01C.001", string totalMestre = "10000")
        {
            Directory.CreateDirectory(pasta);
            bool v1 = nome.Length == 15;
            string Arquivo(string tipo) => Path.Combine(pasta, nome.Replace("C.0", tipo + ".0"));
            string valor14(string v) => v.PadLeft(14, '0');
            string Nome(string tipo) => nome.Replace("C.0", tipo + ".0").PadRight(v1 ? 15 : 40);
            string mestre = "000000010000" + "000000010000" + "000000001800" + "000000000000" + "000000000000";
            string item = "00000010000" + "00000000000" + "00000000000" + "00000010000" + "00000001800" + "00000000000" + "00000000000" + "1800";
            string totaisItem = valor14("10000") + valor14("0") + valor14("0") + valor14("10000") + valor14("1800") + valor14("0") + valor14("0");
            Gravar(Arquivo("D"), v1 ? Linha(254, 1, "12345678901234", 29, "DESTINATARIO TESTE", 182, "DF") : ComHash(Linha(255, 1, "12345678901234", 29, "DESTINATARIO TESTE", 182, "DF")));
            Gravar(Arquivo("M"), v1 ? Linha(254, 1, "12345678901234", 136, mestre, 196, "N") : ComHash(Linha(393, 1, "12345678901234", 136, mestre, 196, "N")));
            Gravar(Arquivo("I"), v1 ? Linha(254, 132, item, 213, "N") : ComHash(Linha(299, 134, item, 215, "N")));
            string Chave(string tipo) => BOUtil.GerarHashArquivo(Arquivo(tipo));
            object[] empresa = { 1, CNPJ, 19, IE, 34, "EMPRESA TESTE", 84, "SETOR COMERCIAL SUL", 134, "70000000", 143, "ASA SUL", 173, "BRASILIA", 203, "DF",
                307, "0000001", 314, "0000000", 321, "2024030120240301", 337, "000000001000000001",
                355, valor14(totalMestre) + valor14("10000") + valor14("1800") + valor14("0") + valor14("0"), 425, Nome("M") };
            Gravar(Arquivo("C"), v1
                ? Linha(797, empresa.Concat(new object[] { 440, "N", 441, Chave("M"), 473, "000000001", 482, "0000000", 523, totaisItem,
                    621, Nome("I"), 636, "N", 637, Chave("I"), 669, "0000001", 676, Nome("D"), 691, "N", 692, Chave("D") }).ToArray())
                : Linha(1335, empresa.Concat(new object[] { 465, "N", 466, Chave("M"), 498, "000000001", 507, "0000000", 548, totaisItem,
                    646, Nome("I"), 686, "N", 687, Chave("I"), 719, "0000001", 726, Nome("D"), 766, "N", 767, Chave("D") }).ToArray()));
            return new FileInfo(Arquivo("C"));
        }

        /// <summary>Writes a COTEPE 09 file &lt;CNPJ&gt;&lt;AAAAMM&gt;CN.txt with one line.</summary>
        public static FileInfo Cotepe09(string pasta, string referencia = "202403")
        {
            Directory.CreateDirectory(pasta);
            string caminho = Path.Combine(pasta, CNPJ + referencia + "CN.txt");
            Gravar(caminho, Linha(316, 1, CNPJ, 15, IE, 29, "EMPRESA TESTE", 164, CNPJ, 178, IE, 192, "EMITENTE TESTE", 227, referencia,
                233, "21001", 238, "000000001000000009", 256, "000000010000" + "000000010000" + "000000001800" + "000000000000" + "000000000000", 316, "N"));
            return new FileInfo(caminho);
        }

        /// <summary>A control or field of a form, by its name.</summary>
        public static T Campo<T>(object objeto, string nome)
        {
            return (T)objeto.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(objeto);
        }

        /// <summary>Runs acao, closing each message box it shows; returns their texts.</summary>
        public static List<string> Mensagens(Action acao)
        {
            var textos = new List<string>();
            using (var relogio = new Timer { Interval = 100 })
            {
                relogio.Tick += (s, e) =>
                {
                    foreach (var caixa in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        textos.Add(Campo<string>(caixa, "msgbox_text"));
                        caixa.Close();
                    }
                };
                relogio.Start();
                acao();
            }
            return textos;
        }

        /// <summary>Rows of the report that RPTBase shows, one text per row.</summary>
        public static List<string> Relatorio(Form relatorio)
        {
            var grade = relatorio.Controls[0].Controls.OfType<DataGridView>().Single();
            return grade.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToList();
        }

        /// <summary>Runs one of the form's event handlers, as a click does.</summary>
        public static void Clicar(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }
    }
}
