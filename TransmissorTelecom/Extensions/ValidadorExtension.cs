namespace SYMELIX.FENVODEX.TransmissorTelecom.Extensions
{
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Extensões para validação e formatação de referências
    /// </summary>
    internal static class ValidadorExtension
    {
        /// <summary>
        /// Verificar se uma referência mês/ano é válida
        /// </summary>
        /// <param name="referencia">referencia a ser validada</param>
        /// <returns>validação referencia se e valida ou nao</returns>
        public static bool ValidarReferenciaMesAno(this string referencia)
        {
            if (string.IsNullOrEmpty(referencia))
            {
                return false;
            }

            int mes;
            // The whole string must parse as an integer and be exactly six characters, so a value
            // like "012024" (MMYYYY) passes; the month is then read from the first two digits.
            if (int.TryParse(referencia, out mes) && referencia.Length == 6)
            {
                int.TryParse(referencia.Substring(0, 2), out mes);
                // Only the month range is checked; the last four digits are accepted as any year.
                return mes >= 1 && mes <= 12;
            }

            return false;
        }
        
        /// <summary>
        /// Formatar uma referencia retirando traços barras e etc
        /// </summary>
        /// <param name="referencia">referencia a ser formatada sem formatação</param>
        /// <returns>referencia formatada</returns>
        public static string FormatarReferencia(this string referencia)
        {
            // Non-digits are stripped first, so "01/2024" and "01-2024" both become "012024".
            string referenciaFormatada = Regex.Replace(referencia, @"[^\d]", string.Empty);
            if (ValidarReferenciaMesAno(referenciaFormatada) && referenciaFormatada.Length == 6)
            {
                return referenciaFormatada;
            }

            // Thrown for null-free input that does not reduce to a six-digit MMYYYY value.
            throw new Exception("Referência inválida!");
        }
    }
}
