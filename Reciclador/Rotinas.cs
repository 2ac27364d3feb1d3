using System;

namespace Reciclador
{
    public static class Rotinas
    {
        public const string VERSAO_BASE_T = "1.0.00.000";
        public const long VERSAO_BASE = 1000000;

        public static long ConverteVersaoNumero(string versao)
        {
            // Força conversão para 7 dígitos, mensagem inválida, retorna VERSAO_BASE
            string[] dadosVersao = versao.Split(new char[] { '.' });
            string versaoComparar;
            versaoComparar = dadosVersao.Length == 0 ? "1" : dadosVersao[0];
            versaoComparar += dadosVersao.Length <= 1 ? "0" : dadosVersao[1];
            versaoComparar += dadosVersao.Length <= 2 ? "00" : dadosVersao[2].PadLeft(2, '0');
            versaoComparar += dadosVersao.Length <= 3 ? "000" : dadosVersao[3].PadLeft(3, '0');
            if (versaoComparar.Length != 7)
            {
                return VERSAO_BASE;
            }
            long v = VERSAO_BASE;
            if (!long.TryParse(versaoComparar, out v))
            {
                return VERSAO_BASE;
            }
            return v;
        }

        public static string NormalizaVersao(string versao)
        {
            // Null or empty input maps to the base version, so ConverteVersaoNumero never splits
            // null.
            versao = String.IsNullOrEmpty(versao) ? VERSAO_BASE_T : versao;
            versao = ConverteVersaoNumero(versao).ToString();
            if (versao.Length != 7)
            {
                return VERSAO_BASE_T;
            }
            return versao.Substring(0, 1) + "." + versao.Substring(1, 1) + "." + versao.Substring(2, 2) + "." + versao.Substring(4, 3);
        }
    }
}
