#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Adat.Cam;

#endregion

namespace ObmeNo
{
	/// <summary>Choix de l'opérateur avant l'écriture du programme, et lignes du programme
	/// </summary>
	public class SetupCN : Form
	{
		#region Variables

		/// <summary>Fichier CAM de la pièce ou de la barre
		/// </summary>
		public PostCam Cam;

		/// <summary>Fichier des paramètres
		/// </summary>
		public string XmlPar;

		/// <summary>Longueur
		/// </summary>
		public double len;

		/// <summary>Chute de la barre
		/// </summary>
		public double chu;

		/// <summary>Nom du programme
		/// </summary>
		public string prg;

		/// <summary>Mode barre
		/// </summary>
		public bool barre;

		/// <summary>Coupe technique de la barre
		/// </summary>
		public bool tec;

		/// <summary>Second point zéro
		/// </summary>
		public bool Zero;

		/// <summary>Section tournée d'un quart de tour quand différent de 0
		/// </summary>
		public int R90;

		/// <summary>Nombre de passes de perçage
		/// </summary>
		public int NbPassage = 1;

		/// <summary>Nombre de passes de coupe
		/// </summary>
		public int NbPasseCut = 1;

		/// <summary>Passe de coupe choisie (0 ou 1)
		/// </summary>
		public int NumPasse;

		/// <summary>Lignes du programme
		/// </summary>
		public LigneCollection Lignes = new LigneCollection();

		/// <summary>Lettre de la face par niveau
		/// </summary>
		char[] face = new char[] { 'Y', 'W', 'Z', 'Y' };

		private Label lPrg;
		private TextBox tbPrg;
		private Label lLen;
		private TextBox tbLen;
		private Label lChu;
		private TextBox tbChu;
		private CheckBox cbZero;
		private CheckBox cbR90;
		private CheckBox cbTec;
		private CheckBox cbPasseCut;
		private ComboBox cbNumPasse;
		private ListBox lbPercages;
		private Button btnOk;
		private Button btnCancel;

		#endregion

		#region Constructor

		/// <summary>Constructor
		/// </summary>
		public SetupCN()
		{
			Cam = new PostCam();
			new Adat.Config.FormState(this);
			InitializeComponent();
			Dictionnaire.Traduction(this);
		}

		#endregion

		#region Lignes

		/// <summary>Outils de la face, par diamètre: &lt;F&gt;1_1 à &lt;F&gt;2_3
		/// </summary>
		static string[] Outils(int niv)
		{
			switch (niv)
			{
				case 1: return new string[] { Setup.W1_1, Setup.W1_2, Setup.W1_3, Setup.W2_1, Setup.W2_2, Setup.W2_3 };
				case 2: return new string[] { Setup.Z1_1, Setup.Z1_2, Setup.Z1_3, Setup.Z2_1, Setup.Z2_2, Setup.Z2_3 };
				default: return new string[] { Setup.Y1_1, Setup.Y1_2, Setup.Y1_3, Setup.Y2_1, Setup.Y2_2, Setup.Y2_3 };
			}
		}

		/// <summary>Choix de la passe, de la tête et de l'outil par le diamètre; en Format 6 un
		/// seul magasin de cinq outils
		/// </summary>
		void ChoixOutil(Ligne l)
		{
			string[] outils = Outils(l.niv);
			for (int i = 0; i < (Setup.Format == 6 ? 5 : 6); i++)
			{
				double dia;
				if (double.TryParse(outils[i], out dia) && Math.Abs(dia - l.per.dia) < 0.01)
				{
					l.passe = Setup.Format == 6 ? 0 : i / 3;
					l.tete = Setup.Format == 6 ? i : i % 3;
					l.tool = 10 * (5 + l.niv) + l.tete + 1;
					return;
				}
			}
		}

		/// <summary>Lignes des perçages, coupes et marquages du Cam, triées par l'ajout
		/// </summary>
		void RemplirLignes()
		{
			double[] offsets = new double[] { Setup.offsetT1, Setup.offsetT2, Setup.offsetT3 };

			Lignes = new LigneCollection();
			if (Setup.percage)
				foreach (Hole hole in Cam.Holes)
				{
					Ligne l = new Ligne();
					l.typ = Operation.Percage;
					l.per = new HolePpc(hole);
					l.niv = hole.niv;
					l.y = hole.y + Setup.CorrectionY[hole.niv];
					ChoixOutil(l);
					l.x = hole.x + (Setup.Format == 6 ? 0 : offsets[l.tete]);
					Lignes.Add(l);
				}

			if (Setup.coupe)
				foreach (Cut cut in Cam.Cuts)
					Lignes.Add(new Ligne { typ = Operation.Coupe, niv = cut.niv, ang = cut.ang, x = cut.x + Setup.offsetScie, affranch = cut.x == 0 });

			if (Setup.marquage)
				foreach (Mark mark in Cam.Marks)
					Lignes.Add(new Ligne { typ = Operation.Marquage, niv = mark.niv, y = mark.y, lib = mark.text, x = Math.Max(mark.x + Setup.offsetMark, Setup.markXmin) });

			NbPassage = 1;
			foreach (Ligne l in Lignes)
				if (l.typ == Operation.Percage && l.passe + 1 > NbPassage)
					NbPassage = l.passe + 1;
		}

		/// <summary>Outil utilisé dans la passe sur la face (outil = tête + 1)
		/// </summary>
		public bool ToolUsed(int passe, int face, int outil)
		{
			return ToolUsed(passe, face, outil, false);
		}

		/// <summary>Outil utilisé sur la face, dans la passe ou dans toutes les passes
		/// </summary>
		public bool ToolUsed(int passe, int face, int outil, bool toutes)
		{
			foreach (Ligne l in Lignes)
				if (l.typ == Operation.Percage && (toutes || l.passe == passe) && l.niv == face && l.tete + 1 == outil)
					return true;
			return false;
		}

		#endregion

		#region Events

		private void SetupCN_Load(object sender, EventArgs e)
		{
			Cam.LireParametres(XmlPar);
			Cam.initialise_postcam();
			RemplirLignes();

			tbPrg.Text = prg;
			tbLen.Text = len.ToString();
			tbChu.Text = chu.ToString();
			tbChu.Enabled = cbTec.Enabled = barre;
			cbNumPasse.SelectedIndex = 0;

			// Each size once, with the face, pass and tool of its first line
			HolePpcCollection types = new HolePpcCollection();
			foreach (Ligne l in Lignes)
				if (l.typ == Operation.Percage && !types.Contains(l.per))
					types.Add(l.per);
			for (int i = 0; i < types.Count; i++)
				foreach (Ligne l in Lignes)
					if ((object)l.per == (object)types[i])
					{
						lbPercages.Items.Add(String.Format("{0,-12}{1}   {2}   {3}", types[i], face[l.niv], l.passe + 1, l.tool == 0 ? "-" : "M" + l.tool));
						break;
					}
		}

		private void cbPasseCut_CheckedChanged(object sender, EventArgs e)
		{
			cbNumPasse.Enabled = cbPasseCut.Checked;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			prg = tbPrg.Text;
			double.TryParse(tbLen.Text, out len);
			double.TryParse(tbChu.Text, out chu);
			Zero = cbZero.Checked;
			R90 = cbR90.Checked ? 1 : 0;
			tec = cbTec.Checked;
			NbPasseCut = cbPasseCut.Checked ? 2 : 1;
			NumPasse = cbPasseCut.Checked ? cbNumPasse.SelectedIndex : 0;
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			lPrg = new Label();
			tbPrg = new TextBox();
			lLen = new Label();
			tbLen = new TextBox();
			lChu = new Label();
			tbChu = new TextBox();
			cbZero = new CheckBox();
			cbR90 = new CheckBox();
			cbTec = new CheckBox();
			cbPasseCut = new CheckBox();
			cbNumPasse = new ComboBox();
			lbPercages = new ListBox();
			btnOk = new Button();
			btnCancel = new Button();
			SuspendLayout();
			// 
			// lPrg
			// 
			lPrg.AutoSize = true;
			lPrg.Location = new Point(12, 15);
			lPrg.Name = "lPrg";
			lPrg.Text = "Program";
			// 
			// tbPrg
			// 
			tbPrg.Location = new Point(110, 12);
			tbPrg.Name = "tbPrg";
			tbPrg.Size = new Size(150, 20);
			// 
			// lLen
			// 
			lLen.AutoSize = true;
			lLen.Location = new Point(12, 41);
			lLen.Name = "lLen";
			lLen.Text = "Length";
			// 
			// tbLen
			// 
			tbLen.Location = new Point(110, 38);
			tbLen.Name = "tbLen";
			tbLen.Size = new Size(150, 20);
			// 
			// lChu
			// 
			lChu.AutoSize = true;
			lChu.Location = new Point(12, 67);
			lChu.Name = "lChu";
			lChu.Text = "Drop";
			// 
			// tbChu
			// 
			tbChu.Location = new Point(110, 64);
			tbChu.Name = "tbChu";
			tbChu.Size = new Size(150, 20);
			// 
			// cbZero
			// 
			cbZero.AutoSize = true;
			cbZero.Location = new Point(12, 94);
			cbZero.Name = "cbZero";
			cbZero.Text = "Second zero point";
			// 
			// cbR90
			// 
			cbR90.AutoSize = true;
			cbR90.Location = new Point(12, 117);
			cbR90.Name = "cbR90";
			cbR90.Text = "Quarter turn";
			// 
			// cbTec
			// 
			cbTec.AutoSize = true;
			cbTec.Location = new Point(12, 140);
			cbTec.Name = "cbTec";
			cbTec.Text = "Trim cut";
			// 
			// cbPasseCut
			// 
			cbPasseCut.AutoSize = true;
			cbPasseCut.Location = new Point(12, 163);
			cbPasseCut.Name = "cbPasseCut";
			cbPasseCut.Text = "Cut in two runs";
			cbPasseCut.CheckedChanged += new EventHandler(cbPasseCut_CheckedChanged);
			// 
			// cbNumPasse
			// 
			cbNumPasse.DropDownStyle = ComboBoxStyle.DropDownList;
			cbNumPasse.Enabled = false;
			cbNumPasse.Items.AddRange(new object[] { "1", "2" });
			cbNumPasse.Location = new Point(160, 161);
			cbNumPasse.Name = "cbNumPasse";
			cbNumPasse.Size = new Size(100, 21);
			// 
			// lbPercages
			// 
			lbPercages.Font = new Font(FontFamily.GenericMonospace, 8.25F);
			lbPercages.Location = new Point(280, 12);
			lbPercages.Name = "lbPercages";
			lbPercages.Size = new Size(240, 173);
			// 
			// btnOk
			// 
			btnOk.DialogResult = DialogResult.OK;
			btnOk.Location = new Point(364, 196);
			btnOk.Name = "btnOk";
			btnOk.Size = new Size(75, 23);
			btnOk.Text = "OK";
			btnOk.Click += new EventHandler(btnOk_Click);
			// 
			// btnCancel
			// 
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(445, 196);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(75, 23);
			btnCancel.Text = "Cancel";
			// 
			// SetupCN
			// 
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(532, 231);
			Controls.Add(lPrg);
			Controls.Add(tbPrg);
			Controls.Add(lLen);
			Controls.Add(tbLen);
			Controls.Add(lChu);
			Controls.Add(tbChu);
			Controls.Add(cbZero);
			Controls.Add(cbR90);
			Controls.Add(cbTec);
			Controls.Add(cbPasseCut);
			Controls.Add(cbNumPasse);
			Controls.Add(lbPercages);
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SetupCN";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "PPC";
			Load += new EventHandler(SetupCN_Load);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
