namespace SYMELIX.FENVODEX.TransmissorTelecom.Servico
{
    using System;
    using System.IO;
    using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;

    /// <summary>
    /// Lê os parâmetros de configuração necessários para conexão no WebService do Convênio, armazenados no arquivo Config.ini.
    /// </summary>
    public class BDConfig
    {
        /// <summary>
        /// Le os dados de Config.ini
        /// </summary>
        /// <param name="usuario">Retorna o usuário</param>
        /// <param name="senhaCriptografada">Retorna a senha</param>
        /// <param name="msgErro">Retorna a msg de erro</param>
        /// <returns>True se OK</returns>
        public bool LerDadosConfigINI(out string usuario, out string senhaCriptografada, out string msgErro)
        {
            msgErro = string.Empty;
            usuario = string.Empty;
            senhaCriptografada = string.Empty;
            try
            {
                // The file is looked up in the process working directory, not the executable's
                // folder, so the result depends on where the program is launched from.
                BOIniManager ini = new BOIniManager(Directory.GetCurrentDirectory() + @"\Config.ini");
                usuario = ini.ReadValue("App", "USUARIO");
                senhaCriptografada = ini.ReadValue("App", "SENHA");
            }
            catch (Exception ex)
            {
                // Any failure reading the file is reported through msgErro with false; the out
                // values stay empty.
                msgErro = ex.Message;
                return false;
            }

            return true;
        }
    }
}
