/*
 * Windows Forms screen that lists processing files for a month range and for the CNPJ of a chosen
 * certificate, then opens a receipt report for each checked file. Picking a certificate fills
 * txtCNPJ. Listar validates the certificate, queries BDCotepe09 and writes each record as one
 * pipe-separated text line in cklRecibos. Imprimir reads the checked lines back through
 * GetDadosArquivo, fetches the receipts with Cotepe09Client and shows an RPTBase for each. The
 * list text is the only carrier of record data between listing and printing, so the line format
 * and GetDadosArquivo must change together.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using SYMELIX.FENVODEX.ExtratorTelecom.Relatorio;
using SYMELIX.FENVODEX.TransmissorTelecom.Cotepe09Service;
using SYMELIX.FENVODEX.TransmissorTelecom.Negocio;
using SYMELIX.FENVODEX.TransmissorTelecom.Servico;
using TOCotepe09Controle = SYMELIX.FENVODEX.TransmissorTelecom.Cotepe09Service.TOCotepe09Controle;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Linq;

namespace SYMELIX.FENVODEX.TransmissorTelecom.Form
{
	public class FRMImpressaoCotepe : global::System.Windows.Forms.Form
	{
		private global::System.ComponentModel.IContainer components;
		private global::System.Windows.Forms.Label label2;
		private global::System.Windows.Forms.TextBox txtTotalRecibosSelecionados;
		private global::System.Windows.Forms.Label label7;
		private global::System.Windows.Forms.TextBox txtTotalRecibosListados;
		private global::System.Windows.Forms.Label label6;
		private global::System.Windows.Forms.Button btnImprimir;
		private global::System.Windows.Forms.Button btnSair;
		private global::System.Windows.Forms.Button btnListar;
		private global::System.Windows.Forms.CheckBox chkSelecionaTudo;
		private global::System.Windows.Forms.CheckedListBox cklRecibos;
		private global::System.Windows.Forms.Label label5;
		private global::System.Windows.Forms.MaskedTextBox txtAnoMesFinal;
		private global::System.Windows.Forms.MaskedTextBox txtAnoMesInicial;
		private global::System.Windows.Forms.Label label1;
		private global::System.Windows.Forms.ComboBox ddlCertificados;
		private global::System.Windows.Forms.Label label3;
		private global::System.Windows.Forms.GroupBox groupBox1;
		private global::System.Windows.Forms.TextBox txtCNPJ;
		private global::System.Windows.Forms.Label CNPJ;

		/// <summary>
		/// Loaded once, when the form is built; the combo is filled in the same order, so a combo
		/// SelectedIndex is used directly as an index into this collection.
		/// </summary>
		private readonly X509Certificate2Collection CERTIFICADOS = new BOCertificadoDigital().ListaCertificadosDigitais(StoreLocation.CurrentUser, true);

		public FRMImpressaoCotepe()
		{
			try
			{
				this.InitializeComponent();
				this.cklRecibos.SelectedIndexChanged += new EventHandler(this.CklRecibos_SelectedIndexChanged);
				this.ddlCertificados.Items.Clear();
				foreach (X509Certificate2 certificado in CERTIFICADOS)
				{
					// Only the subject text before the first comma is shown, so two certificates
					// can look alike while still mapping by position.
					this.ddlCertificados.Items.Add(certificado.Subject.Split(new char[]
					{
						','
					})[0]);
				}
				this.ddlCertificados.SelectedIndexChanged += new EventHandler(this.DdlCertificados_SelectedIndexChanged);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
			// Set outside the try, so it runs even when the setup above throws.
			this.txtTotalRecibosListados.Text = "0";
		}

		private void DdlCertificados_SelectedIndexChanged(
			object sender,
			EventArgs e)
		{
			txtCNPJ.Text = new BOCertificadoDigital().ObterIdProprietarioCertificado(CERTIFICADOS[ddlCertificados.SelectedIndex]);
		}

		private void CklRecibos_SelectedIndexChanged(
			object sender,
			global::System.EventArgs e)
		{
			// Marshals the count update to the UI thread when called from another thread.
			if (this.InvokeRequired)
			{
				this.Invoke(new EventHandler(delegate(object s, EventArgs a) { this.txtTotalRecibosSelecionados.Text = this.cklRecibos.CheckedItems.Count.ToString(); }));
				return;
			}
			this.txtTotalRecibosSelecionados.Text = this.cklRecibos.CheckedItems.Count.ToString();
		}

		/// <summary>
		/// Calls to this method are removed from non-DEBUG builds, where txtCNPJ stays read-only as
		/// set in the designer.
		/// </summary>
		[Conditional("DEBUG")]
		private void UnlockCNPJText()
		{
			txtCNPJ.ReadOnly = false;
		}

		/// <summary>
		/// Throws with a user-facing message; the callers' catch blocks show ex.Message.
		/// </summary>
		private void VerificarCertificadoDigital()
		{
			if (ddlCertificados.SelectedIndex < 0)
			{
				throw new Exception("Selecione o Certificado Digital!");
			}

			var boCertificadoDigital = new BOCertificadoDigital();
			if (!boCertificadoDigital.ValidarCertificado(CERTIFICADOS[ddlCertificados.SelectedIndex]))
			{
				throw new Exception("Certificado Digital Inválido!");
			}
		}

		private void btnListar_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				VerificarCertificadoDigital();
				cklRecibos.Items.Clear();
				// The placeholder is painted before the blocking query, using Refresh and
				// DoEvents.
				cklRecibos.Items.Add("Aguarde: buscando arquivos!");
				Refresh();
				Application.DoEvents();
				string mensagem = "";
				var listaArquivos = new BDCotepe09().ListarArquivos(
					txtAnoMesInicial.Text,
					txtAnoMesFinal.Text,
					txtCNPJ.Text
					);
				if (listaArquivos != null && listaArquivos.Count > 0)
				{
					cklRecibos.Items.Clear();
					// With SEQ 123 and REF_ANO_MES "202403", this gives "123      | 03/2024 | name
					// | CNPJ| Status = X". REF_ANO_MES needs at least six characters. A '|' inside
					// the name or the formatted CNPJ would shift the fields GetDadosArquivo reads.
					cklRecibos.Items.AddRange(listaArquivos.Select(a =>
						$"{a.SEQ_COTEPE09.ToString().PadRight(8)} | {a.REF_ANO_MES.Substring(4, 2)}/20{a.REF_ANO_MES.Substring(2, 2)} | {a.NOM_ARQ_COTEPE09} | {BOUtil.FormatarCNPJ(a.NUM_CNPJ_CONCESSIONARIA)}| Status = {a.COD_SIT_ARQ_COTEPE09}"
						).ToArray());
				}
				else
				{
					if (mensagem == "")
					{
						mensagem = "Nenhum arquivo encontrado para os critérios de pesquisa informados!";
					}
					cklRecibos.Items.Clear();
					cklRecibos.Items.Add(mensagem);
					MessageBox.Show(mensagem);
				}
				// A null list leaves the total box empty rather than "0".
				txtTotalRecibosListados.Text = (listaArquivos != null) ? listaArquivos.Count.ToString() : null;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Erro ao efetuar a pesquisa." + Environment.NewLine + ex.Message, "Erro!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void btnSair_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnImprimir_Click(object sender, EventArgs e)
		{
			if (this.cklRecibos.CheckedItems.Count == 0)
			{
				MessageBox.Show("Selecione um ou mais arquivos para imprimir!");
				return;
			}

			// The button stays disabled for the whole loop; finally re-enables it even after an
			// error.
			this.HabilitaImpressao(false);
			try
			{
				foreach (object registro in this.cklRecibos.CheckedItems)
				{
					this.GetDadosArquivo(registro.ToString(), out TOCotepe09Controle controle);
					string msgSemRecibo = "Nenhum recibo encontrado para o arquivo " + controle.NOM_ARQ_COTEPE09.Trim() + "!";
					string cnpj = this.txtCNPJ.Text.Trim();
					// Uses the CNPJ from txtCNPJ, not the one parsed from the line.
					Cotepe09Recibos cotepe09Recibos = new Cotepe09Client().ListarRecibos(int.Parse(controle.SEQ_COTEPE09.ToString()), cnpj);
					// A null result skips only this file, while an exception ends the loop for all
					// remaining files.
					if (cotepe09Recibos == null)
					{
						MessageBox.Show(msgSemRecibo);
						continue;
					}
					var imp = new RPTBase()
					{
						DataSource = cotepe09Recibos.Recibos,
						ReportName = "RPTReciboCotepe09.rdlc"
					};
					// Opens one report window per checked file.
					imp.Show();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Erro ao imprimir os recibos." + Environment.NewLine + ex.Message, "Erro!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				this.HabilitaImpressao(true);
			}
		}

		private void HabilitaImpressao(bool habilita)
		{
			this.btnImprimir.Text = ((!habilita) ? "Aguarde!" : "Imprimir");
			this.btnImprimir.BackColor = ((!habilita) ? System.Drawing.Color.Tomato : System.Drawing.Color.LightGray);
			this.btnImprimir.Enabled = habilita;
			this.Refresh();
			// DoEvents lets the "Aguarde!" state paint before the blocking work starts.
			Application.DoEvents();
		}

		/// <summary>
		/// Example: "123      | 03/2024 | name | 12.345.678/0001-90| Status = X" gives SEQ 123
		/// (Convert.ToInt32 accepts the padding), REF_ANO_MES " 03/2024 " with spaces and slash
		/// kept, CNPJ "12345678000190" and status "X". Only the last character of the status is
		/// kept.
		/// </summary>
		private void GetDadosArquivo(string registro, out TOCotepe09Controle to)
		{
			string[] campos = registro.Split(new char[]
			{
				'|'
			});
			to = new TOCotepe09Controle
			{
				SEQ_COTEPE09 = Convert.ToInt32(campos[0]),
				REF_ANO_MES = campos[1],
				NOM_ARQ_COTEPE09 = campos[2],
				NUM_CNPJ_CONCESSIONARIA = Regex.Replace(campos[3], "[^\\d]", ""),
				COD_SIT_ARQ_COTEPE09 = campos[4].Substring(campos[4].Length - 1, 1).Trim()
			};
		}

		private void chkSelecionaTudo_CheckedChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < this.cklRecibos.Items.Count; i++)
			{
				// SetItemChecked does not raise SelectedIndexChanged, so the count below is
				// refreshed here.
				this.cklRecibos.SetItemChecked(i, this.chkSelecionaTudo.Checked);
			}
			if (this.InvokeRequired)
			{
				this.Invoke(new System.EventHandler(delegate(object s, System.EventArgs a)
				{
					this.txtTotalRecibosSelecionados.Text = this.cklRecibos.CheckedItems.Count.ToString();
				}));
				return;
			}
			this.txtTotalRecibosSelecionados.Text = this.cklRecibos.CheckedItems.Count.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The month masks use ExcludePromptAndLiterals, so Text yields digits only, e.g. "032024"
		/// for 03/2024, and that is what ListarArquivos receives. The monospaced font on cklRecibos
		/// keeps the padded columns aligned.
		/// </summary>
		private void InitializeComponent()
		{
			this.label2 = new global::System.Windows.Forms.Label();
			this.txtTotalRecibosSelecionados = new global::System.Windows.Forms.TextBox();
			this.label7 = new global::System.Windows.Forms.Label();
			this.txtTotalRecibosListados = new global::System.Windows.Forms.TextBox();
			this.label6 = new global::System.Windows.Forms.Label();
			this.btnImprimir = new global::System.Windows.Forms.Button();
			this.btnSair = new global::System.Windows.Forms.Button();
			this.btnListar = new global::System.Windows.Forms.Button();
			this.chkSelecionaTudo = new global::System.Windows.Forms.CheckBox();
			this.cklRecibos = new global::System.Windows.Forms.CheckedListBox();
			this.label5 = new global::System.Windows.Forms.Label();
			this.txtAnoMesFinal = new global::System.Windows.Forms.MaskedTextBox();
			this.txtAnoMesInicial = new global::System.Windows.Forms.MaskedTextBox();
			this.label1 = new global::System.Windows.Forms.Label();
			this.ddlCertificados = new global::System.Windows.Forms.ComboBox();
			this.label3 = new global::System.Windows.Forms.Label();
			this.groupBox1 = new global::System.Windows.Forms.GroupBox();
			this.txtCNPJ = new global::System.Windows.Forms.TextBox();
			this.CNPJ = new global::System.Windows.Forms.Label();
			base.SuspendLayout();
			this.label2.AutoSize = true;
			this.label2.Location = new global::System.Drawing.Point(9, 51);
			this.label2.Name = "label2";
			this.label2.Size = new global::System.Drawing.Size(160, 13);
			this.label2.TabIndex = 75;
			this.label2.Text = "Selecione os Recibos a Imprimir:";
			this.txtTotalRecibosSelecionados.BackColor = global::System.Drawing.Color.White;
			this.txtTotalRecibosSelecionados.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTotalRecibosSelecionados.Location = new global::System.Drawing.Point(383, 367);
			this.txtTotalRecibosSelecionados.Name = "txtTotalRecibosSelecionados";
			this.txtTotalRecibosSelecionados.ReadOnly = true;
			this.txtTotalRecibosSelecionados.Size = new global::System.Drawing.Size(61, 20);
			this.txtTotalRecibosSelecionados.TabIndex = 10;
			this.txtTotalRecibosSelecionados.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
			this.label7.AutoSize = true;
			this.label7.Location = new global::System.Drawing.Point(226, 372);
			this.label7.Name = "label7";
			this.label7.Size = new global::System.Drawing.Size(158, 13);
			this.label7.TabIndex = 73;
			this.label7.Text = "Total de Recibos Selecionados:";
			this.txtTotalRecibosListados.BackColor = global::System.Drawing.Color.White;
			this.txtTotalRecibosListados.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTotalRecibosListados.Location = new global::System.Drawing.Point(143, 367);
			this.txtTotalRecibosListados.Name = "txtTotalRecibosListados";
			this.txtTotalRecibosListados.ReadOnly = true;
			this.txtTotalRecibosListados.Size = new global::System.Drawing.Size(61, 20);
			this.txtTotalRecibosListados.TabIndex = 9;
			this.txtTotalRecibosListados.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
			this.label6.AutoSize = true;
			this.label6.Location = new global::System.Drawing.Point(10, 372);
			this.label6.Name = "label6";
			this.label6.Size = new global::System.Drawing.Size(133, 13);
			this.label6.TabIndex = 71;
			this.label6.Text = "Total de Recibos Listados:";
			this.btnImprimir.BackColor = global::System.Drawing.Color.LightGray;
			this.btnImprimir.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.btnImprimir.FlatStyle = global::System.Windows.Forms.FlatStyle.Popup;
			this.btnImprimir.Location = new global::System.Drawing.Point(566, 364);
			this.btnImprimir.Name = "btnImprimir";
			this.btnImprimir.Size = new global::System.Drawing.Size(84, 23);
			this.btnImprimir.TabIndex = 7;
			this.btnImprimir.Text = "Imprimir";
			this.btnImprimir.UseVisualStyleBackColor = false;
			this.btnImprimir.Click += new global::System.EventHandler(this.btnImprimir_Click);
			this.btnSair.BackColor = global::System.Drawing.Color.LightGray;
			this.btnSair.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.btnSair.FlatStyle = global::System.Windows.Forms.FlatStyle.Popup;
			this.btnSair.Location = new global::System.Drawing.Point(656, 364);
			this.btnSair.Name = "btnSair";
			this.btnSair.Size = new global::System.Drawing.Size(84, 23);
			this.btnSair.TabIndex = 8;
			this.btnSair.Text = "Sair";
			this.btnSair.UseVisualStyleBackColor = false;
			this.btnSair.Click += new global::System.EventHandler(this.btnSair_Click);
			this.btnListar.BackColor = global::System.Drawing.Color.LightGray;
			this.btnListar.FlatStyle = global::System.Windows.Forms.FlatStyle.Popup;
			this.btnListar.Location = new global::System.Drawing.Point(647, 20);
			this.btnListar.Name = "btnListar";
			this.btnListar.Size = new global::System.Drawing.Size(93, 21);
			this.btnListar.TabIndex = 4;
			this.btnListar.Tag = "btnPathSelect";
			this.btnListar.Text = "Listar";
			this.btnListar.UseVisualStyleBackColor = false;
			this.btnListar.Click += new global::System.EventHandler(this.btnListar_Click);
			this.chkSelecionaTudo.AutoSize = true;
			this.chkSelecionaTudo.BackColor = global::System.Drawing.Color.Transparent;
			this.chkSelecionaTudo.FlatStyle = global::System.Windows.Forms.FlatStyle.Popup;
			this.chkSelecionaTudo.Location = new global::System.Drawing.Point(633, 47);
			this.chkSelecionaTudo.Name = "chkSelecionaTudo";
			this.chkSelecionaTudo.Size = new global::System.Drawing.Size(107, 17);
			this.chkSelecionaTudo.TabIndex = 6;
			this.chkSelecionaTudo.Text = "Selecionar Todos";
			this.chkSelecionaTudo.UseVisualStyleBackColor = false;
			this.chkSelecionaTudo.CheckedChanged += new global::System.EventHandler(this.chkSelecionaTudo_CheckedChanged);
			this.cklRecibos.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.cklRecibos.CheckOnClick = true;
			this.cklRecibos.ColumnWidth = 400;
			this.cklRecibos.Font = new global::System.Drawing.Font("Courier New", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
			this.cklRecibos.FormattingEnabled = true;
			this.cklRecibos.Location = new global::System.Drawing.Point(12, 66);
			this.cklRecibos.Name = "cklRecibos";
			this.cklRecibos.Size = new global::System.Drawing.Size(728, 272);
			this.cklRecibos.TabIndex = 5;
			this.label5.AutoSize = true;
			this.label5.Location = new global::System.Drawing.Point(288, 10);
			this.label5.Name = "label5";
			this.label5.Size = new global::System.Drawing.Size(79, 13);
			this.label5.TabIndex = 65;
			this.label5.Text = "Mês/Ano Final:";
			this.txtAnoMesFinal.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAnoMesFinal.Location = new global::System.Drawing.Point(288, 24);
			this.txtAnoMesFinal.Mask = "00/0000";
			this.txtAnoMesFinal.Name = "txtAnoMesFinal";
			this.txtAnoMesFinal.Size = new global::System.Drawing.Size(96, 20);
			this.txtAnoMesFinal.TabIndex = 2;
			this.txtAnoMesFinal.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAnoMesFinal.TextMaskFormat = global::System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			this.txtAnoMesFinal.ValidatingType = typeof(global::System.DateTime);
			this.txtAnoMesInicial.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAnoMesInicial.Location = new global::System.Drawing.Point(186, 24);
			this.txtAnoMesInicial.Mask = "00/0000";
			this.txtAnoMesInicial.Name = "txtAnoMesInicial";
			this.txtAnoMesInicial.Size = new global::System.Drawing.Size(96, 20);
			this.txtAnoMesInicial.TabIndex = 1;
			this.txtAnoMesInicial.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAnoMesInicial.TextMaskFormat = global::System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			this.txtAnoMesInicial.ValidatingType = typeof(global::System.DateTime);
			this.label1.AutoSize = true;
			this.label1.Location = new global::System.Drawing.Point(185, 10);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(84, 13);
			this.label1.TabIndex = 63;
			this.label1.Text = "Mês/Ano Inicial:";
			this.ddlCertificados.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlCertificados.FormattingEnabled = true;
			this.ddlCertificados.Location = new global::System.Drawing.Point(11, 24);
			this.ddlCertificados.Name = "ddlCertificados";
			this.ddlCertificados.Size = new global::System.Drawing.Size(172, 21);
			this.ddlCertificados.TabIndex = 0;
			this.label3.AutoSize = true;
			this.label3.Location = new global::System.Drawing.Point(9, 9);
			this.label3.Name = "label3";
			this.label3.Size = new global::System.Drawing.Size(115, 13);
			this.label3.TabIndex = 76;
			this.label3.Text = "Selecione o certificado";
			this.groupBox1.Location = new global::System.Drawing.Point(12, 348);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new global::System.Drawing.Size(729, 8);
			this.groupBox1.TabIndex = 78;
			this.groupBox1.TabStop = false;
			this.txtCNPJ.Location = new global::System.Drawing.Point(392, 24);
			this.txtCNPJ.Name = "txtCNPJ";
			this.txtCNPJ.ReadOnly = true;
			this.txtCNPJ.Size = new global::System.Drawing.Size(165, 20);
			this.txtCNPJ.TabIndex = 3;
			this.CNPJ.AutoSize = true;
			this.CNPJ.Location = new global::System.Drawing.Point(389, 9);
			this.CNPJ.Name = "CNPJ";
			this.CNPJ.Size = new global::System.Drawing.Size(37, 13);
			this.CNPJ.TabIndex = 82;
			this.CNPJ.Text = "CNPJ:";
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = global::System.Drawing.Color.LightSteelBlue;
			base.ClientSize = new global::System.Drawing.Size(759, 396);
			base.Controls.Add(this.txtCNPJ);
			base.Controls.Add(this.CNPJ);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.ddlCertificados);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.txtTotalRecibosSelecionados);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.txtTotalRecibosListados);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.btnImprimir);
			base.Controls.Add(this.btnSair);
			base.Controls.Add(this.btnListar);
			base.Controls.Add(this.chkSelecionaTudo);
			base.Controls.Add(this.cklRecibos);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.txtAnoMesFinal);
			base.Controls.Add(this.txtAnoMesInicial);
			base.Controls.Add(this.label1);
			base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			base.Name = "FRMImpressaoCotepe";
			base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Impressao Recibo Processamento Cotepe 09";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
