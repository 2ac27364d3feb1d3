// Stand-in for Microsoft's ReportViewer (Microsoft.Reporting.WinForms), which is not served for
// net48 and is a report renderer: only the members RPTBase uses. It renders no .rdlc layout;
// RefreshReport shows the report's DisplayName and the rows of its first data source in a grid.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class LocalReport
    {
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();
        public string DisplayName { get; set; }
        public string ReportPath { get; set; }
        public string ReportEmbeddedResource { get; set; }
    }

    public class ReportViewer : UserControl
    {
        private readonly Label titulo = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly DataGridView grade = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true };

        public ReportViewer()
        {
            Controls.Add(grade);
            Controls.Add(titulo);
        }

        public LocalReport LocalReport { get; } = new LocalReport();

        public void RefreshReport()
        {
            titulo.Text = LocalReport.DisplayName;
            var valor = LocalReport.DataSources.FirstOrDefault()?.Value;
            valor = valor is BindingSource fonte ? fonte.DataSource : valor;
            var linhas = (valor as IEnumerable)?.Cast<object>().ToList();
            if (linhas == null || linhas.Count == 0)
            {
                grade.DataSource = null;
                return;
            }
            // A typed array lets the grid make one column per property of the rows.
            var tabela = Array.CreateInstance(linhas[0].GetType(), linhas.Count);
            ((IList)linhas).CopyTo(tabela, 0);
            grade.DataSource = tabela;
        }
    }
}
