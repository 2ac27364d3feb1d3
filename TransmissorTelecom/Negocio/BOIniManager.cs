/*
 * Wraps the Windows private-profile API to read and write entries in one INI file, whose path is
 * fixed at construction. Every read follows the same pattern: a 64K char buffer pre-filled with
 * spaces goes to GetPrivateProfileString, and the null characters the API writes mark where the
 * text ends.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Negocio
{
    public class BOIniManager
    {
        const int SIZE = 65536;
        private readonly string iniPath;
        
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key, string defaultValue, [In, Out] char[] returnValue, int size, string ini_path);

        public BOIniManager(string iniPath)
        {
            this.iniPath = iniPath;
        }

        public void WriteValue(string section, string key, string value)
        {
            WritePrivateProfileString(section, key, value, iniPath);
        }

        public string ReadValue(string section, string key)
        {
            // Spaces pad the unused tail. Replacing nulls with spaces and trimming leaves only the
            // value, or an empty string when the key is absent, because the default is null.
            var buffer = new string(' ', SIZE).ToCharArray();
            GetPrivateProfileString(section, key, null, buffer, SIZE, iniPath);
            var texto = new string(buffer);
            return texto.Replace('\0', ' ').Trim();
        }

        public List<string> GetSections()
        {
            var buffer = new string(' ', SIZE).ToCharArray();
            GetPrivateProfileString(null, null, null, buffer, SIZE, iniPath);
            var texto = new string(buffer);
            var secoes = new List<string>(texto.Split('\0'));
            // With a null key the API writes each name null-terminated plus one final null. For
            // example, "a\0b\0\0   " splits into a, b, an empty string and the padding, and the
            // last two are removed.
            secoes.RemoveRange(secoes.Count - 2, 2);
            return secoes;
        }

        public List<string> GetKeys(string section)
        {
            var buffer = new string(' ', SIZE).ToCharArray();
            GetPrivateProfileString(section, null, null, buffer, SIZE, iniPath);
            var texto = new string(buffer);
            var chaves = new List<string>(texto.Split('\0'));
            chaves.RemoveRange(chaves.Count - 2, 2);
            return chaves;
        }
    }
}
