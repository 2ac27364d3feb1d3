namespace SYMELIX.FENVODEX.TransmissorTelecom
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Base dos contratos de dados dos serviços (Convenio115Service, Cotepe09Service): avisa a
    /// alteração de cada propriedade.
    /// </summary>
    [DataContract(Name = "Entidade", Namespace = "http://schemas.datacontract.org/2004/07/ArquivoMonitor.Negocio")]
    [Serializable]
    public class Entidade : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
