/*
 * Shows the settings held in the static Setup class as an options dialog, with five property-tree
 * panes: speed table, offsets, saw, marking and drilling. The constructor builds and translates
 * the controls, then copies each Setup value into its control. From then on, each TextChanged or
 * CheckedChanged handler writes the edited value straight back into its Setup field, so edits take
 * effect as they are typed and this form has no confirmation step. The speed grid is the
 * exception: its rows replace Setup.Vitesses only when focus leaves the grid. Choosing a format
 * enables or disables groups of fields and relabels the vice fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Adat.Base;
using WRM.Windows.Forms;

namespace ObmeNo
{
	/// <summary>
	/// Edits Setup in place. Every control is two-way bound by hand: the constructor pushes Setup
	/// into the control, and the control's change handler pulls it back.
	/// </summary>
	public class Option : Form
	{
		/// <summary>
		/// Nothing in InitializeComponent assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private IContainer components = null;
		/// <summary>
		/// Hosts the five panes, in the order they are added in InitializeComponent: ppVitesse,
		/// ppOffsets, ppScie, ppMark, ppHole.
		/// </summary>
		public PropertyTree propertyTree1;
		private PropertyPane ppVitesse;
		private PropertyPane ppOffsets;
		private GroupBox groupBox2;
		private GroupBox gbEtau;
		private GroupBox gbZero1;
		private TextBox zero2;
		private Label label7;
		private TextBox zero1;
		private Label label6;
		private TextBox offsetMark;
		private Label label5;
		private TextBox offsetScie;
		private Label label4;
		private TextBox offsetT3;
		private Label label3;
		private TextBox offsetT2;
		private Label label2;
		private TextBox offsetT1;
		private Label label1;
		private GroupBox gbZero2;
		private TextBox Z2;
		private Label label11;
		private TextBox Y2;
		private Label label12;
		private TextBox W2;
		private Label label13;
		private TextBox Z1;
		private Label label10;
		private TextBox Y1;
		private Label label9;
		private TextBox W1;
		private Label label8;
		private GroupBox gpPresseur;
		private TextBox M28;
		private Label labelM28M29;
		private TextBox M26;
		private Label labelM26M27;
		private TextBox M24;
		private Label labelM24;
		private TextBox M25;
		private Label labelM25;
		private TextBox M22;
		private Label labelM22;
		private TextBox M23;
		private Label labelM23;
		private TextBox S11;
		private Label label27;
		private GroupBox gpRouleaux;
		private TextBox S12;
		private Label label18;
		private TextBox S13;
		private Label label19;
		private TextBox S14;
		private Label label22;
		private TextBox S15;
		private Label label23;
		private TextBox S16;
		private Label label24;
		private TextBox S17;
		private Label label25;
		private TextBox S18;
		private Label label26;
		private PropertyPane ppScie;
		private GroupBox gpCentre;
		private TextBox sawY;
		private Label label28;
		private Label label29;
		private TextBox sawX;
		private GroupBox groupBox7;
		private TextBox sawFeed3;
		private Label label35;
		private TextBox sawFeed2;
		private Label label31;
		private TextBox sawFeed1;
		private Label label30;
		private TextBox sawDia;
		private Label label32;
		private TextBox sawDist;
		private Label label33;
		private TextBox sawCoeff;
		private Label label34;
		private GroupBox gpCornieres;
		private CheckBox S11L;
		private PropertyPane ppMark;
		private GroupBox groupBox9;
		private TextBox F13;
		private Label label39;
		private TextBox Q13;
		private Label label40;
		private TextBox markCoeff;
		private Label label41;
		private GroupBox gpCoeff;
		private TextBox R99;
		private Label label36;
		private TextBox markMin;
		private Label label37;
		private GroupBox gbZero3;
		private TextBox Z3;
		private Label label38;
		private TextBox Y3;
		private Label label42;
		private TextBox W3;
		private Label label43;
		/// <summary>
		/// Holds the speed table as plain cells. It is copied into Setup.Vitesses only in
		/// dgvVitesse_Leave, not while the user edits.
		/// </summary>
		private DGV dgvVitesse;
		private TextBox V1;
		private Label label44;
		private TextBox sawSpeed;
		private Label label45;
		private GroupBox groupBox12;
		private CheckBox coupeAile;
		private GroupBox groupBox13;
		/// <summary>
		/// Items are the strings "0" to "6", so SelectedIndex is the format number itself and is
		/// stored in Setup.Format unchanged.
		/// </summary>
		private ComboBox cbFormat;
		private PropertyPane ppHole;
		private GroupBox groupBox1;
		private TextBox corrY2;
		private TextBox corrY1;
		private Label label46;
		private Label label48;
		private TextBox corrY0;
		private Label label47;
		/// <summary>
		/// Column order dia, vit, ava, trav is the column index 0 to 3 that the constructor fills
		/// and dgvVitesse_Leave reads back; reordering these columns here would shift the fields.
		/// </summary>
		private DataGridViewTextBoxColumn dia;
		private DataGridViewTextBoxColumn vit;
		private DataGridViewTextBoxColumn ava;
		private DataGridViewTextBoxColumn trav;

		public Option()
		{
			// Runs before InitializeComponent, so it is handed the form before any child controls
			// exist.
			new Adat.Config.FormState(this);
			InitializeComponent();
            // Translation runs after the designer texts are set, so it can replace them. The vice
            // labels are rewritten again by cbFormat_SelectedIndexChanged further down, which
            // overrides any translated text on them.
            Dictionnaire.Traduction(this);

			// The change handlers are already wired, so each Text assignment below also runs its
			// handler. That handler parses the formatted text back into Setup, and only the
			// displayed decimals survive. For example, offsetT1 = 12.345 is shown with F1 as
			// "12.3" and stored back as 12.3.
			V1.Text = Setup.V1.ToString();
			for (int i = 0; i < Setup.Vitesses.Count; i++)
			{
				// Adding rows triggers no handler, so Setup.Vitesses is left as is until the grid
				// loses focus.
				dgvVitesse.Rows.Add(new object[] {
					Setup.Vitesses[i].dia,
					Setup.Vitesses[i].vitesse,
					Setup.Vitesses[i].avance,
					Setup.Vitesses[i].travail});
			}

			offsetT1.Text = Setup.offsetT1.ToString("F1");
			offsetT2.Text = Setup.offsetT2.ToString("F1");
			offsetT3.Text = Setup.offsetT3.ToString("F1");
			offsetScie.Text = Setup.offsetScie.ToString("F1");
			offsetMark.Text = Setup.offsetMark.ToString("F1");

			zero1.Text = Setup.zero1.ToString("F1");
			zero2.Text = Setup.zero2.ToString("F1");

			M23.Text = Setup.M23.ToString("F1");
			M22.Text = Setup.M22.ToString("F1");
			M25.Text = Setup.M25.ToString("F1");
			M24.Text = Setup.M24.ToString("F1");

			W1.Text = Setup.W1.ToString("F1");
			Y1.Text = Setup.Y1.ToString("F1");
			Z1.Text = Setup.Z1.ToString("F1");
			W2.Text = Setup.W2.ToString("F1");
			Y2.Text = Setup.Y2.ToString("F1");
			Z2.Text = Setup.Z2.ToString("F1");
			W3.Text = Setup.W3.ToString("F1");
			Y3.Text = Setup.Y3.ToString("F1");
			Z3.Text = Setup.Z3.ToString("F1");

			M26.Text = Setup.M26.ToString("F1");
			M28.Text = Setup.M28.ToString("F1");

			// R99 is shown with four decimals, and sawCoeff, markCoeff and Q13 below with five.
			// The handlers store the rounded values at those precisions, not one decimal.
			R99.Text = Setup.R99.ToString("F4");

			S18.Text = Setup.S18.ToString("F1");
			S17.Text = Setup.S17.ToString("F1");
			S16.Text = Setup.S16.ToString("F1");
			S15.Text = Setup.S15.ToString("F1");
			S14.Text = Setup.S14.ToString("F1");
			S13.Text = Setup.S13.ToString("F1");
			S12.Text = Setup.S12.ToString("F1");
			S11.Text = Setup.S11.ToString("F1");

			S11L.Checked = Setup.S11L;

			// Fires cbFormat_SelectedIndexChanged when the index changes, which applies the enable
			// and label rules for the stored format. A value outside -1 to 6 makes the ComboBox
			// throw.
			cbFormat.SelectedIndex = Setup.Format;

			sawCoeff.Text = Setup.sawCoeff.ToString("F5");
			sawDist.Text = Setup.sawDist.ToString("F1");
			sawDia.Text = Setup.sawDia.ToString("F1");
			sawFeed1.Text = Setup.sawFeed1.ToString("F1");
			sawFeed2.Text = Setup.sawFeed2.ToString("F1");
			sawFeed3.Text = Setup.sawFeed3.ToString("F1");
			sawX.Text = Setup.sawX.ToString("F1");
			sawY.Text = Setup.sawY.ToString("F1");
			sawSpeed.Text = Setup.sawSpeed.ToString("F1");

			coupeAile.Checked = Setup.coupe_aile;

			markCoeff.Text = Setup.markCoeff.ToString("F5");
			Q13.Text = Setup.Q13.ToString("F5");
			F13.Text = Setup.F13.ToString("F1");

			markMin.Text = Setup.markXmin.ToString("F1");

			// CorrectionY must have at least three elements. On screen, corrY1 sits beside the W
			// label, corrY0 beside Y and corrY2 beside Z, so the index order differs from the
			// visual order.
			corrY0.Text = Setup.CorrectionY[0].ToString("F1");
			corrY1.Text = Setup.CorrectionY[1].ToString("F1");
			corrY2.Text = Setup.CorrectionY[2].ToString("F1");
		}

		/// <summary>
		/// Pattern shared by every numeric handler below: it runs on each keystroke and parses with
		/// the current culture, the same culture ToString used. Empty or unparsable text leaves the
		/// field at 0, so typing "1.5" briefly stores 1, then 0 for "1." in a culture with a comma
		/// separator, then 1.5.
		/// </summary>
		private void offsetT1_TextChanged(object sender, EventArgs e)
		{
			Setup.offsetT1 = 0;
			double.TryParse(offsetT1.Text, out Setup.offsetT1);
		}

		private void offsetT2_TextChanged(object sender, EventArgs e)
		{
            Setup.offsetT2 = 0;
            double.TryParse(offsetT2.Text, out Setup.offsetT2);
		}

		private void offsetT3_TextChanged(object sender, EventArgs e)
		{
            Setup.offsetT3 = 0;
			double.TryParse(offsetT3.Text, out Setup.offsetT3);
		}

		private void offsetScie_TextChanged(object sender, EventArgs e)
		{
            Setup.offsetScie = 0;
			double.TryParse(offsetScie.Text, out Setup.offsetScie);
		}

		private void offsetMark_TextChanged(object sender, EventArgs e)
		{
            Setup.offsetMark = 0;
			double.TryParse(offsetMark.Text, out Setup.offsetMark);
		}

		private void zero1_TextChanged(object sender, EventArgs e)
		{
			Setup.zero1 = 0;
			double.TryParse(zero1.Text, out Setup.zero1);
		}

		private void zero2_TextChanged(object sender, EventArgs e)
		{
            Setup.zero2 = 0;
			double.TryParse(zero2.Text, out Setup.zero2);
		}

		private void M23_TextChanged(object sender, EventArgs e)
		{
            Setup.M23 = 0;
			double.TryParse(M23.Text, out Setup.M23);
		}

		private void M22_TextChanged(object sender, EventArgs e)
		{
            Setup.M22 = 0;
			double.TryParse(M22.Text, out Setup.M22);
		}

		private void M25_TextChanged(object sender, EventArgs e)
		{
            Setup.M25 = 0;
			double.TryParse(M25.Text, out Setup.M25);
		}

		private void M24_TextChanged(object sender, EventArgs e)
		{
            Setup.M24 = 0;
			double.TryParse(M24.Text, out Setup.M24);
		}

		private void W1_TextChanged(object sender, EventArgs e)
		{
			Setup.W1 = 0;
			double.TryParse(W1.Text, out Setup.W1);
		}

		private void Y1_TextChanged(object sender, EventArgs e)
		{
			Setup.Y1 = 0;
			double.TryParse(Y1.Text, out Setup.Y1);
		}

		private void Z1_TextChanged(object sender, EventArgs e)
		{
			Setup.Z1 = 0;
			double.TryParse(Z1.Text, out Setup.Z1);
		}

		private void W2_TextChanged(object sender, EventArgs e)
		{
            Setup.W2 = 0;
			double.TryParse(W2.Text, out Setup.W2);
		}

		private void Y2_TextChanged(object sender, EventArgs e)
		{
            Setup.Y2 = 0;
			double.TryParse(Y2.Text, out Setup.Y2);
		}

		private void Z2_TextChanged(object sender, EventArgs e)
		{
            Setup.Z2 = 0;
			double.TryParse(Z2.Text, out Setup.Z2);
		}

		private void W3_TextChanged(object sender, EventArgs e)
		{
            Setup.W3 = 0;
			double.TryParse(W3.Text, out Setup.W3);
		}

		private void Y3_TextChanged(object sender, EventArgs e)
		{
            Setup.Y3 = 0;
			double.TryParse(Y3.Text, out Setup.Y3);
		}

		private void Z3_TextChanged(object sender, EventArgs e)
		{
			Setup.Z3 = 0;
			double.TryParse(Z3.Text, out Setup.Z3);
		}

		private void M26_TextChanged(object sender, EventArgs e)
		{
            Setup.M26 = 0;
			double.TryParse(M26.Text, out Setup.M26);
		}

		private void M28_TextChanged(object sender, EventArgs e)
		{
            Setup.M28 = 0;
			double.TryParse(M28.Text, out Setup.M28);
		}

		private void R99_TextChanged(object sender, EventArgs e)
		{
            Setup.R99 = 0;
			double.TryParse(R99.Text, out Setup.R99);
		}

		private void S18_TextChanged(object sender, EventArgs e)
		{
            Setup.S18 = 0;
			double.TryParse(S18.Text, out Setup.S18);
		}

		private void S17_TextChanged(object sender, EventArgs e)
		{
            Setup.S17 = 0;
			double.TryParse(S17.Text, out Setup.S17);
		}

		private void S16_TextChanged(object sender, EventArgs e)
		{
            Setup.S16 = 0;
			double.TryParse(S16.Text, out Setup.S16);
		}

		private void S15_TextChanged(object sender, EventArgs e)
		{
			Setup.S15 = 0;
			double.TryParse(S15.Text, out Setup.S15);
		}

		private void S14_TextChanged(object sender, EventArgs e)
		{
			Setup.S14 = 0;
			double.TryParse(S14.Text, out Setup.S14);
		}

		private void S13_TextChanged(object sender, EventArgs e)
		{
            Setup.S13 = 0;
			double.TryParse(S13.Text, out Setup.S13);
		}

		private void S12_TextChanged(object sender, EventArgs e)
		{
			Setup.S12 = 0;
			double.TryParse(S12.Text, out Setup.S12);
		}

		private void S11_TextChanged(object sender, EventArgs e)
		{
            Setup.S11 = 0;
			double.TryParse(S11.Text, out Setup.S11);
		}

		/// <summary>
		/// CheckedChanged fires only on a real change, so the constructor's assignment writes
		/// Setup.S11L back only if the box's state differed.
		/// </summary>
		private void S11L_CheckedChanged(object sender, EventArgs e)
		{
			Setup.S11L = S11L.Checked;
		}

		private void sawCoeff_TextChanged(object sender, EventArgs e)
		{
            Setup.sawCoeff = 0;
			double.TryParse(sawCoeff.Text, out Setup.sawCoeff);
		}

		private void sawDist_TextChanged(object sender, EventArgs e)
		{
			Setup.sawDist = 0;
			double.TryParse(sawDist.Text, out Setup.sawDist);
		}

		private void sawDia_TextChanged(object sender, EventArgs e)
		{
            Setup.sawDia = 0;
			double.TryParse(sawDia.Text, out Setup.sawDia);
		}

		private void sawFeed1_TextChanged(object sender, EventArgs e)
		{
			Setup.sawFeed1 = 0;
			double.TryParse(sawFeed1.Text, out Setup.sawFeed1);
		}

		private void sawFeed2_TextChanged(object sender, EventArgs e)
		{
			Setup.sawFeed2 = 0;
			double.TryParse(sawFeed2.Text, out Setup.sawFeed2);
		}

		private void sawFeed3_TextChanged(object sender, EventArgs e)
		{
			Setup.sawFeed3 = 0;
			double.TryParse(sawFeed3.Text, out Setup.sawFeed3);
		}

		private void sawX_TextChanged(object sender, EventArgs e)
		{
			Setup.sawX = 0;
			double.TryParse(sawX.Text, out Setup.sawX);
		}

		private void sawY_TextChanged(object sender, EventArgs e)
		{
			Setup.sawY = 0;
			double.TryParse(sawY.Text, out Setup.sawY);
		}

		private void markCoeff_TextChanged(object sender, EventArgs e)
		{
            Setup.markCoeff = 0;
			double.TryParse(markCoeff.Text, out Setup.markCoeff);
		}

		private void Q13_TextChanged(object sender, EventArgs e)
		{
            Setup.Q13 = 0;
			double.TryParse(Q13.Text, out Setup.Q13);
		}

		private void F13_TextChanged(object sender, EventArgs e)
		{
			Setup.F13 = 0;
			double.TryParse(F13.Text, out Setup.F13);
		}

		private void markMin_TextChanged(object sender, EventArgs e)
		{
			Setup.markXmin = 0;
			double.TryParse(markMin.Text, out Setup.markXmin);
		}

		/// <summary>
		/// Rebuilds the list from scratch and assigns a new List instance, so other code still
		/// holding the old list keeps the old rows. The loop stops at RowCount - 1 and skips the
		/// grid's last row, the blank entry row a DataGridView shows while users can add rows. A
		/// null cell leaves that field as VitesseDef's constructor left it. Non-numeric text stores
		/// 0, so a row with every cell cleared still adds an all-zero entry.
		/// </summary>
		private void dgvVitesse_Leave(object sender, EventArgs e)
		{
			Setup.Vitesses = new List<VitesseDef>();
			for (int i = 0; i < dgvVitesse.RowCount - 1; i++)
			{
				VitesseDef vitesse = new VitesseDef();
				if (dgvVitesse[0, i].Value != null)
				{
					double.TryParse(dgvVitesse[0, i].Value.ToString(), out vitesse.dia);
				}
				if (dgvVitesse[1, i].Value != null)
				{
					double.TryParse(dgvVitesse[1, i].Value.ToString(), out vitesse.vitesse);
				}
				if (dgvVitesse[2, i].Value != null)
				{
					double.TryParse(dgvVitesse[2, i].Value.ToString(), out vitesse.avance);
				}
				if (dgvVitesse[3, i].Value != null)
				{
					double.TryParse(dgvVitesse[3, i].Value.ToString(), out vitesse.travail);
				}
				Setup.Vitesses.Add(vitesse);
			}
		}

		/// <summary>
		/// Keeps the grid's left margin equal on both sides and leaves 10 pixels below it. With the
		/// grid at (5, 29) inside a 520 x 470 pane, it becomes 510 x 431.
		/// </summary>
		private void ppVitesse_SizeChanged(object sender, EventArgs e)
		{
			dgvVitesse.Size = new Size(dgvVitesse.Parent.Width - (2 * dgvVitesse.Location.X), dgvVitesse.Parent.Height - dgvVitesse.Location.Y - 10);
		}

		private void V1_TextChanged(object sender, EventArgs e)
		{
			Setup.V1 = 0;
			double.TryParse(V1.Text, out Setup.V1);
		}

		private void sawSpeed_TextChanged(object sender, EventArgs e)
		{
            Setup.sawSpeed = 0;
            double.TryParse(sawSpeed.Text, out Setup.sawSpeed);
		}

		private void coupeAile_CheckedChanged(object sender, EventArgs e)
		{
			Setup.coupe_aile = coupeAile.Checked;
		}

		/// <summary>
		/// Format rules, read from the checks below. Format 0 is the only one with V1 and the angle
		/// group enabled. Formats 3 to 6 use the speed grid, and format 3 alone has zero point 3.
		/// Format 1 disables the zero points, rollers, both vice groups, saw speed, F13 and
		/// markCoeff. Format 6 disables the head offsets and saw speed, and leaves only W1 editable
		/// in zero point 1.
		/// </summary>
		private void cbFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			Setup.Format = cbFormat.SelectedIndex;
			V1.Enabled = (Setup.Format == 0);
			dgvVitesse.Enabled = (Setup.Format == 3 || Setup.Format == 4 || Setup.Format == 5 || Setup.Format == 6);
			// M28, Y1 and Z1 are re-enabled first so that leaving format 6 undoes the lock applied
			// at the end of this method.
			M28.Enabled = Y1.Enabled = Z1.Enabled = true;
			// The enabled state of the textbox in the X group is set apart from its group box.
			// Under format 6, gbZero1 is enabled again at the end of this method, but zero1 stays
			// disabled.
			zero1.Enabled = gbZero1.Enabled = Setup.Format != 1 && Setup.Format != 6;
			zero2.Enabled = gbZero2.Enabled = Setup.Format != 1 && Setup.Format != 6;
			gbZero3.Enabled = Setup.Format == 3;
			gpCoeff.Enabled = Setup.Format == 0 || Setup.Format == 3;
			gpRouleaux.Enabled = Setup.Format != 1 && Setup.Format != 6;
			gpPresseur.Enabled = Setup.Format != 1;
			gpCornieres.Enabled = Setup.Format == 0;
			gbEtau.Enabled = Setup.Format != 1;
			// Only the label texts change. The fields and the Setup members they write (M22 to
			// M28) stay the same, so under formats 5 and 6 the value shown as M50 is still stored
			// in Setup.M22.
			if (Setup.Format >= 5)
			{
				labelM22.Text = "M50";
				labelM23.Text = "M51";
                labelM24.Text = "M52";
                labelM25.Text = "M53";
                labelM26M27.Text = "M54 / M55";
                labelM28M29.Text = "M56 / M57";
			}
			else
			{
				labelM22.Text = "M22";
				labelM23.Text = "M23";
				labelM24.Text = "M24";
				labelM25.Text = "M25";
				labelM26M27.Text = "M26 / M27";
				labelM28M29.Text = "M28 / M29";
			}
            // The saw parameters and the center group are editable only in formats 0, 2 and 3. Saw
            // speed has its own, wider rule on the next line.
            sawCoeff.Enabled = sawDist.Enabled = sawDia.Enabled = sawFeed1.Enabled = sawFeed2.Enabled = sawFeed3.Enabled = gpCentre.Enabled = Setup.Format == 0 || Setup.Format == 2 || Setup.Format == 3;
            sawSpeed.Enabled = Setup.Format != 1 && Setup.Format != 6;
			markCoeff.Enabled = Setup.Format != 1 && Setup.Format != 5;
			F13.Enabled = Setup.Format != 1;
			Q13.Enabled = Setup.Format == 0;
			offsetT1.Enabled = Setup.Format != 6;
			offsetT2.Enabled = Setup.Format != 6;
			offsetT3.Enabled = Setup.Format != 6;
			// Must stay last, because the lines above set gbZero1 to disabled for format 6. This
			// reopens the group but keeps Y1, Z1 and M28 locked.
			if (Setup.Format == 6)
			{
				gbZero1.Enabled = true;
				Y1.Enabled = Z1.Enabled = false;
				M28.Enabled = false;
			}
		}

		/// <summary>
		/// CorrectionY[1] is the box next to the W label.
		/// </summary>
		private void corrY1_TextChanged(object sender, EventArgs e)
		{
			Setup.CorrectionY[1] = 0;
			double.TryParse(corrY1.Text, out Setup.CorrectionY[1]);
		}

		private void corrY0_TextChanged(object sender, EventArgs e)
		{
			Setup.CorrectionY[0] = 0;
			double.TryParse(corrY0.Text, out Setup.CorrectionY[0]);
		}

		private void corrY2_TextChanged(object sender, EventArgs e)
		{
			Setup.CorrectionY[2] = 0;
			double.TryParse(corrY2.Text, out Setup.CorrectionY[2]);
		}

		/// <summary>
		/// Disposes the designer container when there is one, then lets Form dispose the control
		/// tree, including every pane and grid built in InitializeComponent.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Must run before the constructor copies Setup into the controls: it both creates the
		/// controls and wires each TextChanged, CheckedChanged, Leave and SelectedIndexChanged
		/// handler. Layout is suspended while the children are added and the panes are registered
		/// with the tree, then resumed in reverse nesting order at the end.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			propertyTree1 = new PropertyTree();
			ppVitesse = new PropertyPane();
			V1 = new TextBox();
			label44 = new Label();
			dgvVitesse = new DGV();
			dia = new DataGridViewTextBoxColumn();
			vit = new DataGridViewTextBoxColumn();
			ava = new DataGridViewTextBoxColumn();
			trav = new DataGridViewTextBoxColumn();
			ppOffsets = new PropertyPane();
			groupBox13 = new GroupBox();
			cbFormat = new ComboBox();
			gpCoeff = new GroupBox();
			R99 = new TextBox();
			label36 = new Label();
			gpCornieres = new GroupBox();
			S11L = new CheckBox();
			gbZero3 = new GroupBox();
			Z3 = new TextBox();
			label38 = new Label();
			Y3 = new TextBox();
			label42 = new Label();
			W3 = new TextBox();
			label43 = new Label();
			gbZero2 = new GroupBox();
			Z2 = new TextBox();
			label11 = new Label();
			Y2 = new TextBox();
			label12 = new Label();
			W2 = new TextBox();
			label13 = new Label();
			gbZero1 = new GroupBox();
			Z1 = new TextBox();
			label10 = new Label();
			Y1 = new TextBox();
			label9 = new Label();
			W1 = new TextBox();
			label8 = new Label();
			gpPresseur = new GroupBox();
			M28 = new TextBox();
			labelM28M29 = new Label();
			M26 = new TextBox();
			labelM26M27 = new Label();
			gbEtau = new GroupBox();
			M24 = new TextBox();
			labelM24 = new Label();
			M25 = new TextBox();
			labelM25 = new Label();
			M22 = new TextBox();
			labelM22 = new Label();
			M23 = new TextBox();
			labelM23 = new Label();
			gpRouleaux = new GroupBox();
			S12 = new TextBox();
			label18 = new Label();
			S11 = new TextBox();
			label27 = new Label();
			S13 = new TextBox();
			label19 = new Label();
			S14 = new TextBox();
			label22 = new Label();
			S15 = new TextBox();
			label23 = new Label();
			S16 = new TextBox();
			label24 = new Label();
			S17 = new TextBox();
			label25 = new Label();
			S18 = new TextBox();
			label26 = new Label();
			groupBox2 = new GroupBox();
			zero2 = new TextBox();
			label7 = new Label();
			zero1 = new TextBox();
			label6 = new Label();
			offsetMark = new TextBox();
			label5 = new Label();
			offsetScie = new TextBox();
			label4 = new Label();
			offsetT3 = new TextBox();
			label3 = new Label();
			offsetT2 = new TextBox();
			label2 = new Label();
			offsetT1 = new TextBox();
			label1 = new Label();
			ppScie = new PropertyPane();
			groupBox12 = new GroupBox();
			coupeAile = new CheckBox();
			gpCentre = new GroupBox();
			sawY = new TextBox();
			label28 = new Label();
			label29 = new Label();
			sawX = new TextBox();
			groupBox7 = new GroupBox();
			sawSpeed = new TextBox();
			label45 = new Label();
			sawFeed3 = new TextBox();
			label35 = new Label();
			sawFeed2 = new TextBox();
			label31 = new Label();
			sawFeed1 = new TextBox();
			label30 = new Label();
			sawDia = new TextBox();
			label32 = new Label();
			sawDist = new TextBox();
			label33 = new Label();
			sawCoeff = new TextBox();
			label34 = new Label();
			ppMark = new PropertyPane();
			groupBox9 = new GroupBox();
			markMin = new TextBox();
			label37 = new Label();
			F13 = new TextBox();
			label39 = new Label();
			Q13 = new TextBox();
			label40 = new Label();
			markCoeff = new TextBox();
			label41 = new Label();
			ppHole = new PropertyPane();
			groupBox1 = new GroupBox();
			corrY2 = new TextBox();
			corrY1 = new TextBox();
			label46 = new Label();
			label48 = new Label();
			corrY0 = new TextBox();
			label47 = new Label();
			((ISupportInitialize)propertyTree1).BeginInit();
			propertyTree1.SuspendLayout();
			((ISupportInitialize)ppVitesse).BeginInit();
			ppVitesse.SuspendLayout();
			((ISupportInitialize)dgvVitesse).BeginInit();
			((ISupportInitialize)ppOffsets).BeginInit();
			ppOffsets.SuspendLayout();
			groupBox13.SuspendLayout();
			gpCoeff.SuspendLayout();
			gpCornieres.SuspendLayout();
			gbZero3.SuspendLayout();
			gbZero2.SuspendLayout();
			gbZero1.SuspendLayout();
			gpPresseur.SuspendLayout();
			gbEtau.SuspendLayout();
			gpRouleaux.SuspendLayout();
			groupBox2.SuspendLayout();
			((ISupportInitialize)ppScie).BeginInit();
			ppScie.SuspendLayout();
			groupBox12.SuspendLayout();
			gpCentre.SuspendLayout();
			groupBox7.SuspendLayout();
			((ISupportInitialize)ppMark).BeginInit();
			ppMark.SuspendLayout();
			groupBox9.SuspendLayout();
			((ISupportInitialize)ppHole).BeginInit();
			ppHole.SuspendLayout();
			groupBox1.SuspendLayout();
			SuspendLayout();
			// 
			// propertyTree1
			// 
			propertyTree1.Dock = DockStyle.Fill;
			propertyTree1.ImageList = null;
			propertyTree1.Indent = 19;
			propertyTree1.Location = new Point(0, 0);
			propertyTree1.Name = "propertyTree1";
			propertyTree1.PaneHeaderVisible = false;
			propertyTree1.SelectedImageIndex = -1;
			propertyTree1.ShowLines = true;
			propertyTree1.ShowPlusMinus = true;
			propertyTree1.ShowRootLines = true;
			propertyTree1.Size = new Size(698, 466);
			propertyTree1.SplitterColor = SystemColors.AppWorkspace;
			propertyTree1.SplitterLeft = 184;
			propertyTree1.TabIndex = 0;
			propertyTree1.PaneNodes.Add(ppVitesse, 0, -1, -1);
			propertyTree1.PaneNodes.Add(ppOffsets, 1, -1, -1);
			propertyTree1.PaneNodes.Add(ppScie, 2, -1, -1);
			propertyTree1.PaneNodes.Add(ppMark, 3, -1, -1);
			propertyTree1.PaneNodes.Add(ppHole, 4, -1, -1);
			// 
			// ppVitesse
			// 
			ppVitesse.AutoScroll = true;
			ppVitesse.Controls.Add(V1);
			ppVitesse.Controls.Add(label44);
			ppVitesse.Controls.Add(dgvVitesse);
			ppVitesse.ImageIndex = -1;
			ppVitesse.Name = "ppVitesse";
			ppVitesse.SelectedImageIndex = -1;
			ppVitesse.Text = "Speed";
			ppVitesse.SizeChanged += new EventHandler(ppVitesse_SizeChanged);
			// 
			// V1
			// 
			V1.Location = new Point(47, 6);
			V1.Name = "V1";
			V1.Size = new Size(55, 20);
			V1.TabIndex = 2;
			V1.TextChanged += new EventHandler(V1_TextChanged);
			// 
			// label44
			// 
			label44.AutoSize = true;
			label44.Location = new Point(3, 9);
			label44.Name = "label44";
			label44.Size = new Size(20, 13);
			label44.TabIndex = 1;
			label44.Text = "V1";
			// 
			// dgvVitesse
			// 
			dgvVitesse.AllowUserToOrderColumns = true;
			dgvVitesse.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = Color.LightBlue;
			dgvVitesse.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			dgvVitesse.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dgvVitesse.BackgroundColor = SystemColors.Control;
			dgvVitesse.BackgroundColor2 = SystemColors.Control;
			dgvVitesse.BorderStyle = BorderStyle.Fixed3D;
			dgvVitesse.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dgvVitesse.Columns.AddRange(new DataGridViewColumn[] {
				dia,
				vit,
				ava,
				trav});
			dgvVitesse.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			dgvVitesse.Location = new Point(5, 29);
			dgvVitesse.Name = "dgvVitesse";
			dgvVitesse.Size = new Size(502, 413);
			dgvVitesse.TabIndex = 0;
			dgvVitesse.Leave += new EventHandler(dgvVitesse_Leave);
			// 
			// dia
			// 
			dia.HeaderText = "Diameter";
			dia.Name = "dia";
			// 
			// vit
			// 
			vit.HeaderText = "Speed";
			vit.Name = "vit";
			// 
			// ava
			// 
			ava.HeaderText = "Feed";
			ava.Name = "ava";
			// 
			// trav
			// 
			trav.HeaderText = "Work";
			trav.Name = "trav";
			// 
			// ppOffsets
			// 
			ppOffsets.AutoScroll = true;
			ppOffsets.Controls.Add(groupBox13);
			ppOffsets.Controls.Add(gpCoeff);
			ppOffsets.Controls.Add(gpCornieres);
			ppOffsets.Controls.Add(gbZero3);
			ppOffsets.Controls.Add(gbZero2);
			ppOffsets.Controls.Add(gbZero1);
			ppOffsets.Controls.Add(gpPresseur);
			ppOffsets.Controls.Add(gbEtau);
			ppOffsets.Controls.Add(gpRouleaux);
			ppOffsets.Controls.Add(groupBox2);
			ppOffsets.ImageIndex = -1;
			ppOffsets.Name = "ppOffsets";
			ppOffsets.SelectedImageIndex = -1;
			ppOffsets.Text = "Offsets";
			// 
			// groupBox13
			// 
			groupBox13.Controls.Add(cbFormat);
			groupBox13.Location = new Point(325, 300);
			groupBox13.Name = "groupBox13";
			groupBox13.Size = new Size(155, 52);
			groupBox13.TabIndex = 9;
			groupBox13.TabStop = false;
			groupBox13.Text = "Format";
			// 
			// cbFormat
			// 
			cbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			cbFormat.FormattingEnabled = true;
			cbFormat.Items.AddRange(new object[] {
				"0",
				"1",
				"2",
				"3",
				"4",
				"5",
				"6"});
			cbFormat.Location = new Point(9, 19);
			cbFormat.Name = "cbFormat";
			cbFormat.Size = new Size(140, 21);
			cbFormat.TabIndex = 0;
			cbFormat.SelectedIndexChanged += new EventHandler(cbFormat_SelectedIndexChanged);
			// 
			// gpCoeff
			// 
			gpCoeff.Controls.Add(R99);
			gpCoeff.Controls.Add(label36);
			gpCoeff.Location = new Point(3, 355);
			gpCoeff.Name = "gpCoeff";
			gpCoeff.Size = new Size(155, 49);
			gpCoeff.TabIndex = 2;
			gpCoeff.TabStop = false;
			gpCoeff.Text = "Coefficient";
			// 
			// R99
			// 
			R99.Location = new Point(76, 15);
			R99.Name = "R99";
			R99.Size = new Size(73, 20);
			R99.TabIndex = 1;
			R99.TextChanged += new EventHandler(R99_TextChanged);
			// 
			// label36
			// 
			label36.AutoSize = true;
			label36.Location = new Point(6, 18);
			label36.Name = "label36";
			label36.Size = new Size(27, 13);
			label36.TabIndex = 0;
			label36.Text = "R99";
			// 
			// gpCornieres
			// 
			gpCornieres.Controls.Add(S11L);
			gpCornieres.Location = new Point(325, 242);
			gpCornieres.Name = "gpCornieres";
			gpCornieres.Size = new Size(155, 52);
			gpCornieres.TabIndex = 8;
			gpCornieres.TabStop = false;
			gpCornieres.Text = "Angles";
			// 
			// S11L
			// 
			S11L.AutoSize = true;
			S11L.Location = new Point(9, 23);
			S11L.Name = "S11L";
			S11L.Size = new Size(45, 17);
			S11L.TabIndex = 0;
			S11L.Text = "S11";
			S11L.UseVisualStyleBackColor = true;
			S11L.CheckedChanged += new EventHandler(S11L_CheckedChanged);
			// 
			// gbZero3
			// 
			gbZero3.Controls.Add(Z3);
			gbZero3.Controls.Add(label38);
			gbZero3.Controls.Add(Y3);
			gbZero3.Controls.Add(label42);
			gbZero3.Controls.Add(W3);
			gbZero3.Controls.Add(label43);
			gbZero3.Location = new Point(164, 218);
			gbZero3.Name = "gbZero3";
			gbZero3.Size = new Size(155, 102);
			gbZero3.TabIndex = 5;
			gbZero3.TabStop = false;
			gbZero3.Text = "Zero Point 3";
			// 
			// Z3
			// 
			Z3.Location = new Point(76, 71);
			Z3.Name = "Z3";
			Z3.Size = new Size(73, 20);
			Z3.TabIndex = 5;
			Z3.TextChanged += new EventHandler(Z3_TextChanged);
			// 
			// label38
			// 
			label38.AutoSize = true;
			label38.Location = new Point(6, 74);
			label38.Name = "label38";
			label38.Size = new Size(20, 13);
			label38.TabIndex = 4;
			label38.Text = "Z3";
			// 
			// Y3
			// 
			Y3.Location = new Point(76, 45);
			Y3.Name = "Y3";
			Y3.Size = new Size(73, 20);
			Y3.TabIndex = 3;
			Y3.TextChanged += new EventHandler(Y3_TextChanged);
			// 
			// label42
			// 
			label42.AutoSize = true;
			label42.Location = new Point(6, 48);
			label42.Name = "label42";
			label42.Size = new Size(20, 13);
			label42.TabIndex = 2;
			label42.Text = "Y3";
			// 
			// W3
			// 
			W3.Location = new Point(76, 19);
			W3.Name = "W3";
			W3.Size = new Size(73, 20);
			W3.TabIndex = 1;
			W3.TextChanged += new EventHandler(W3_TextChanged);
			// 
			// label43
			// 
			label43.AutoSize = true;
			label43.Location = new Point(6, 22);
			label43.Name = "label43";
			label43.Size = new Size(24, 13);
			label43.TabIndex = 0;
			label43.Text = "W3";
			// 
			// gbZero2
			// 
			gbZero2.Controls.Add(Z2);
			gbZero2.Controls.Add(label11);
			gbZero2.Controls.Add(Y2);
			gbZero2.Controls.Add(label12);
			gbZero2.Controls.Add(W2);
			gbZero2.Controls.Add(label13);
			gbZero2.Location = new Point(164, 110);
			gbZero2.Name = "gbZero2";
			gbZero2.Size = new Size(155, 102);
			gbZero2.TabIndex = 4;
			gbZero2.TabStop = false;
			gbZero2.Text = "Zero Point 2";
			// 
			// Z2
			// 
			Z2.Location = new Point(76, 71);
			Z2.Name = "Z2";
			Z2.Size = new Size(73, 20);
			Z2.TabIndex = 5;
			Z2.TextChanged += new EventHandler(Z2_TextChanged);
			// 
			// label11
			// 
			label11.AutoSize = true;
			label11.Location = new Point(6, 74);
			label11.Name = "label11";
			label11.Size = new Size(20, 13);
			label11.TabIndex = 4;
			label11.Text = "Z2";
			// 
			// Y2
			// 
			Y2.Location = new Point(76, 45);
			Y2.Name = "Y2";
			Y2.Size = new Size(73, 20);
			Y2.TabIndex = 3;
			Y2.TextChanged += new EventHandler(Y2_TextChanged);
			// 
			// label12
			// 
			label12.AutoSize = true;
			label12.Location = new Point(6, 48);
			label12.Name = "label12";
			label12.Size = new Size(20, 13);
			label12.TabIndex = 2;
			label12.Text = "Y2";
			// 
			// W2
			// 
			W2.Location = new Point(76, 19);
			W2.Name = "W2";
			W2.Size = new Size(73, 20);
			W2.TabIndex = 1;
			W2.TextChanged += new EventHandler(W2_TextChanged);
			// 
			// label13
			// 
			label13.AutoSize = true;
			label13.Location = new Point(6, 22);
			label13.Name = "label13";
			label13.Size = new Size(24, 13);
			label13.TabIndex = 0;
			label13.Text = "W2";
			// 
			// gbZero1
			// 
			gbZero1.Controls.Add(Z1);
			gbZero1.Controls.Add(label10);
			gbZero1.Controls.Add(Y1);
			gbZero1.Controls.Add(label9);
			gbZero1.Controls.Add(W1);
			gbZero1.Controls.Add(label8);
			gbZero1.Location = new Point(164, 3);
			gbZero1.Name = "gbZero1";
			gbZero1.Size = new Size(155, 101);
			gbZero1.TabIndex = 3;
			gbZero1.TabStop = false;
			gbZero1.Text = "Zero Point 1";
			// 
			// Z1
			// 
			Z1.Location = new Point(76, 71);
			Z1.Name = "Z1";
			Z1.Size = new Size(73, 20);
			Z1.TabIndex = 5;
			Z1.TextChanged += new EventHandler(Z1_TextChanged);
			// 
			// label10
			// 
			label10.AutoSize = true;
			label10.Location = new Point(6, 74);
			label10.Name = "label10";
			label10.Size = new Size(20, 13);
			label10.TabIndex = 4;
			label10.Text = "Z1";
			// 
			// Y1
			// 
			Y1.Location = new Point(76, 45);
			Y1.Name = "Y1";
			Y1.Size = new Size(73, 20);
			Y1.TabIndex = 3;
			Y1.TextChanged += new EventHandler(Y1_TextChanged);
			// 
			// label9
			// 
			label9.AutoSize = true;
			label9.Location = new Point(6, 48);
			label9.Name = "label9";
			label9.Size = new Size(20, 13);
			label9.TabIndex = 2;
			label9.Text = "Y1";
			// 
			// W1
			// 
			W1.Location = new Point(76, 19);
			W1.Name = "W1";
			W1.Size = new Size(73, 20);
			W1.TabIndex = 1;
			W1.TextChanged += new EventHandler(W1_TextChanged);
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new Point(6, 22);
			label8.Name = "label8";
			label8.Size = new Size(24, 13);
			label8.TabIndex = 0;
			label8.Text = "W1";
			// 
			// gpPresseur
			// 
			gpPresseur.Controls.Add(M28);
			gpPresseur.Controls.Add(labelM28M29);
			gpPresseur.Controls.Add(M26);
			gpPresseur.Controls.Add(labelM26M27);
			gpPresseur.Location = new Point(164, 328);
			gpPresseur.Name = "gpPresseur";
			gpPresseur.Size = new Size(155, 76);
			gpPresseur.TabIndex = 6;
			gpPresseur.TabStop = false;
			gpPresseur.Text = "Vice";
			// 
			// M28
			// 
			M28.Location = new Point(76, 45);
			M28.Name = "M28";
			M28.Size = new Size(73, 20);
			M28.TabIndex = 3;
			M28.TextChanged += new EventHandler(M28_TextChanged);
			// 
			// labelM28M29
			// 
			labelM28M29.AutoSize = true;
			labelM28M29.Location = new Point(6, 48);
			labelM28M29.Name = "labelM28M29";
			labelM28M29.Size = new Size(60, 13);
			labelM28M29.TabIndex = 2;
			labelM28M29.Text = "M28 / M29";
			// 
			// M26
			// 
			M26.Location = new Point(76, 19);
			M26.Name = "M26";
			M26.Size = new Size(73, 20);
			M26.TabIndex = 1;
			M26.TextChanged += new EventHandler(M26_TextChanged);
			// 
			// labelM26M27
			// 
			labelM26M27.AutoSize = true;
			labelM26M27.Location = new Point(6, 22);
			labelM26M27.Name = "labelM26M27";
			labelM26M27.Size = new Size(60, 13);
			labelM26M27.TabIndex = 0;
			labelM26M27.Text = "M26 / M27";
			// 
			// gbEtau
			// 
			gbEtau.Controls.Add(M24);
			gbEtau.Controls.Add(labelM24);
			gbEtau.Controls.Add(M25);
			gbEtau.Controls.Add(labelM25);
			gbEtau.Controls.Add(M22);
			gbEtau.Controls.Add(labelM22);
			gbEtau.Controls.Add(M23);
			gbEtau.Controls.Add(labelM23);
			gbEtau.Location = new Point(3, 218);
			gbEtau.Name = "gbEtau";
			gbEtau.Size = new Size(155, 131);
			gbEtau.TabIndex = 1;
			gbEtau.TabStop = false;
			gbEtau.Text = "Vice";
			// 
			// M24
			// 
			M24.Location = new Point(76, 97);
			M24.Name = "M24";
			M24.Size = new Size(73, 20);
			M24.TabIndex = 7;
			M24.TextChanged += new EventHandler(M24_TextChanged);
			// 
			// labelM24
			// 
			labelM24.AutoSize = true;
			labelM24.Location = new Point(6, 100);
			labelM24.Name = "labelM24";
			labelM24.Size = new Size(28, 13);
			labelM24.TabIndex = 6;
			labelM24.Text = "M24";
			// 
			// M25
			// 
			M25.Location = new Point(76, 71);
			M25.Name = "M25";
			M25.Size = new Size(73, 20);
			M25.TabIndex = 5;
			M25.TextChanged += new EventHandler(M25_TextChanged);
			// 
			// labelM25
			// 
			labelM25.AutoSize = true;
			labelM25.Location = new Point(6, 74);
			labelM25.Name = "labelM25";
			labelM25.Size = new Size(28, 13);
			labelM25.TabIndex = 4;
			labelM25.Text = "M25";
			// 
			// M22
			// 
			M22.Location = new Point(76, 45);
			M22.Name = "M22";
			M22.Size = new Size(73, 20);
			M22.TabIndex = 3;
			M22.TextChanged += new EventHandler(M22_TextChanged);
			// 
			// labelM22
			// 
			labelM22.AutoSize = true;
			labelM22.Location = new Point(6, 48);
			labelM22.Name = "labelM22";
			labelM22.Size = new Size(28, 13);
			labelM22.TabIndex = 2;
			labelM22.Text = "M22";
			// 
			// M23
			// 
			M23.Location = new Point(76, 19);
			M23.Name = "M23";
			M23.Size = new Size(73, 20);
			M23.TabIndex = 1;
			M23.TextChanged += new EventHandler(M23_TextChanged);
			// 
			// labelM23
			// 
			labelM23.AutoSize = true;
			labelM23.Location = new Point(6, 22);
			labelM23.Name = "labelM23";
			labelM23.Size = new Size(28, 13);
			labelM23.TabIndex = 0;
			labelM23.Text = "M23";
			// 
			// gpRouleaux
			// 
			gpRouleaux.Controls.Add(S12);
			gpRouleaux.Controls.Add(label18);
			gpRouleaux.Controls.Add(S11);
			gpRouleaux.Controls.Add(label27);
			gpRouleaux.Controls.Add(S13);
			gpRouleaux.Controls.Add(label19);
			gpRouleaux.Controls.Add(S14);
			gpRouleaux.Controls.Add(label22);
			gpRouleaux.Controls.Add(S15);
			gpRouleaux.Controls.Add(label23);
			gpRouleaux.Controls.Add(S16);
			gpRouleaux.Controls.Add(label24);
			gpRouleaux.Controls.Add(S17);
			gpRouleaux.Controls.Add(label25);
			gpRouleaux.Controls.Add(S18);
			gpRouleaux.Controls.Add(label26);
			gpRouleaux.Location = new Point(325, 3);
			gpRouleaux.Name = "gpRouleaux";
			gpRouleaux.Size = new Size(155, 233);
			gpRouleaux.TabIndex = 7;
			gpRouleaux.TabStop = false;
			gpRouleaux.Text = "Rollers";
			// 
			// S12
			// 
			S12.Location = new Point(76, 175);
			S12.Name = "S12";
			S12.Size = new Size(73, 20);
			S12.TabIndex = 13;
			S12.TextChanged += new EventHandler(S12_TextChanged);
			// 
			// label18
			// 
			label18.AutoSize = true;
			label18.Location = new Point(6, 178);
			label18.Name = "label18";
			label18.Size = new Size(26, 13);
			label18.TabIndex = 12;
			label18.Text = "S12";
			// 
			// S11
			// 
			S11.Location = new Point(76, 201);
			S11.Name = "S11";
			S11.Size = new Size(73, 20);
			S11.TabIndex = 15;
			S11.TextChanged += new EventHandler(S11_TextChanged);
			// 
			// label27
			// 
			label27.AutoSize = true;
			label27.Location = new Point(6, 204);
			label27.Name = "label27";
			label27.Size = new Size(26, 13);
			label27.TabIndex = 14;
			label27.Text = "S11";
			// 
			// S13
			// 
			S13.Location = new Point(76, 149);
			S13.Name = "S13";
			S13.Size = new Size(73, 20);
			S13.TabIndex = 11;
			S13.TextChanged += new EventHandler(S13_TextChanged);
			// 
			// label19
			// 
			label19.AutoSize = true;
			label19.Location = new Point(6, 152);
			label19.Name = "label19";
			label19.Size = new Size(26, 13);
			label19.TabIndex = 10;
			label19.Text = "S13";
			// 
			// S14
			// 
			S14.Location = new Point(76, 123);
			S14.Name = "S14";
			S14.Size = new Size(73, 20);
			S14.TabIndex = 9;
			S14.TextChanged += new EventHandler(S14_TextChanged);
			// 
			// label22
			// 
			label22.AutoSize = true;
			label22.Location = new Point(6, 126);
			label22.Name = "label22";
			label22.Size = new Size(26, 13);
			label22.TabIndex = 8;
			label22.Text = "S14";
			// 
			// S15
			// 
			S15.Location = new Point(76, 97);
			S15.Name = "S15";
			S15.Size = new Size(73, 20);
			S15.TabIndex = 7;
			S15.TextChanged += new EventHandler(S15_TextChanged);
			// 
			// label23
			// 
			label23.AutoSize = true;
			label23.Location = new Point(6, 100);
			label23.Name = "label23";
			label23.Size = new Size(26, 13);
			label23.TabIndex = 6;
			label23.Text = "S15";
			// 
			// S16
			// 
			S16.Location = new Point(76, 71);
			S16.Name = "S16";
			S16.Size = new Size(73, 20);
			S16.TabIndex = 5;
			S16.TextChanged += new EventHandler(S16_TextChanged);
			// 
			// label24
			// 
			label24.AutoSize = true;
			label24.Location = new Point(6, 74);
			label24.Name = "label24";
			label24.Size = new Size(26, 13);
			label24.TabIndex = 4;
			label24.Text = "S16";
			// 
			// S17
			// 
			S17.Location = new Point(76, 45);
			S17.Name = "S17";
			S17.Size = new Size(73, 20);
			S17.TabIndex = 3;
			S17.TextChanged += new EventHandler(S17_TextChanged);
			// 
			// label25
			// 
			label25.AutoSize = true;
			label25.Location = new Point(6, 48);
			label25.Name = "label25";
			label25.Size = new Size(26, 13);
			label25.TabIndex = 2;
			label25.Text = "S17";
			// 
			// S18
			// 
			S18.Location = new Point(76, 19);
			S18.Name = "S18";
			S18.Size = new Size(73, 20);
			S18.TabIndex = 1;
			S18.TextChanged += new EventHandler(S18_TextChanged);
			// 
			// label26
			// 
			label26.AutoSize = true;
			label26.Location = new Point(6, 22);
			label26.Name = "label26";
			label26.Size = new Size(26, 13);
			label26.TabIndex = 0;
			label26.Text = "S18";
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(zero2);
			groupBox2.Controls.Add(label7);
			groupBox2.Controls.Add(zero1);
			groupBox2.Controls.Add(label6);
			groupBox2.Controls.Add(offsetMark);
			groupBox2.Controls.Add(label5);
			groupBox2.Controls.Add(offsetScie);
			groupBox2.Controls.Add(label4);
			groupBox2.Controls.Add(offsetT3);
			groupBox2.Controls.Add(label3);
			groupBox2.Controls.Add(offsetT2);
			groupBox2.Controls.Add(label2);
			groupBox2.Controls.Add(offsetT1);
			groupBox2.Controls.Add(label1);
			groupBox2.Location = new Point(3, 3);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new Size(155, 209);
			groupBox2.TabIndex = 0;
			groupBox2.TabStop = false;
			groupBox2.Text = "X";
			// 
			// zero2
			// 
			zero2.Location = new Point(76, 175);
			zero2.Name = "zero2";
			zero2.Size = new Size(73, 20);
			zero2.TabIndex = 13;
			zero2.TextChanged += new EventHandler(zero2_TextChanged);
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new Point(6, 178);
			label7.Name = "label7";
			label7.Size = new Size(65, 13);
			label7.TabIndex = 12;
			label7.Text = "Zero Point 2";
			// 
			// zero1
			// 
			zero1.Location = new Point(76, 149);
			zero1.Name = "zero1";
			zero1.Size = new Size(73, 20);
			zero1.TabIndex = 11;
			zero1.TextChanged += new EventHandler(zero1_TextChanged);
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new Point(6, 152);
			label6.Name = "label6";
			label6.Size = new Size(65, 13);
			label6.TabIndex = 10;
			label6.Text = "Zero Point 1";
			// 
			// offsetMark
			// 
			offsetMark.Location = new Point(76, 123);
			offsetMark.Name = "offsetMark";
			offsetMark.Size = new Size(73, 20);
			offsetMark.TabIndex = 9;
			offsetMark.TextChanged += new EventHandler(offsetMark_TextChanged);
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new Point(6, 126);
			label5.Name = "label5";
			label5.Size = new Size(45, 13);
			label5.TabIndex = 8;
			label5.Text = "Marking";
			// 
			// offsetScie
			// 
			offsetScie.Location = new Point(76, 97);
			offsetScie.Name = "offsetScie";
			offsetScie.Size = new Size(73, 20);
			offsetScie.TabIndex = 7;
			offsetScie.TextChanged += new EventHandler(offsetScie_TextChanged);
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new Point(6, 100);
			label4.Name = "label4";
			label4.Size = new Size(28, 13);
			label4.TabIndex = 6;
			label4.Text = "Saw";
			// 
			// offsetT3
			// 
			offsetT3.Location = new Point(76, 71);
			offsetT3.Name = "offsetT3";
			offsetT3.Size = new Size(73, 20);
			offsetT3.TabIndex = 5;
			offsetT3.TextChanged += new EventHandler(offsetT3_TextChanged);
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new Point(6, 74);
			label3.Name = "label3";
			label3.Size = new Size(42, 13);
			label3.TabIndex = 4;
			label3.Text = "Head 3";
			// 
			// offsetT2
			// 
			offsetT2.Location = new Point(76, 45);
			offsetT2.Name = "offsetT2";
			offsetT2.Size = new Size(73, 20);
			offsetT2.TabIndex = 3;
			offsetT2.TextChanged += new EventHandler(offsetT2_TextChanged);
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(6, 48);
			label2.Name = "label2";
			label2.Size = new Size(42, 13);
			label2.TabIndex = 2;
			label2.Text = "Head 2";
			// 
			// offsetT1
			// 
			offsetT1.Location = new Point(76, 19);
			offsetT1.Name = "offsetT1";
			offsetT1.Size = new Size(73, 20);
			offsetT1.TabIndex = 1;
			offsetT1.TextChanged += new EventHandler(offsetT1_TextChanged);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(6, 22);
			label1.Name = "label1";
			label1.Size = new Size(42, 13);
			label1.TabIndex = 0;
			label1.Text = "Head 1";
			// 
			// ppScie
			// 
			ppScie.AutoScroll = true;
			ppScie.Controls.Add(groupBox12);
			ppScie.Controls.Add(gpCentre);
			ppScie.Controls.Add(groupBox7);
			ppScie.ImageIndex = -1;
			ppScie.Name = "ppScie";
			ppScie.SelectedImageIndex = -1;
			ppScie.Text = "Saw";
			// 
			// groupBox12
			// 
			groupBox12.Controls.Add(coupeAile);
			groupBox12.Location = new Point(3, 292);
			groupBox12.Name = "groupBox12";
			groupBox12.Size = new Size(206, 47);
			groupBox12.TabIndex = 2;
			groupBox12.TabStop = false;
			groupBox12.Text = "Cutting";
			// 
			// coupeAile
			// 
			coupeAile.AutoSize = true;
			coupeAile.Location = new Point(6, 19);
			coupeAile.Name = "coupeAile";
			coupeAile.Size = new Size(93, 17);
			coupeAile.TabIndex = 0;
			coupeAile.Text = "Flange cutting";
			coupeAile.UseVisualStyleBackColor = true;
			coupeAile.CheckedChanged += new EventHandler(coupeAile_CheckedChanged);
			// 
			// gpCentre
			// 
			gpCentre.Controls.Add(sawY);
			gpCentre.Controls.Add(label28);
			gpCentre.Controls.Add(label29);
			gpCentre.Controls.Add(sawX);
			gpCentre.Location = new Point(3, 211);
			gpCentre.Name = "gpCentre";
			gpCentre.Size = new Size(206, 75);
			gpCentre.TabIndex = 1;
			gpCentre.TabStop = false;
			gpCentre.Text = "Center";
			// 
			// sawY
			// 
			sawY.Location = new Point(127, 45);
			sawY.Name = "sawY";
			sawY.Size = new Size(73, 20);
			sawY.TabIndex = 3;
			sawY.TextChanged += new EventHandler(sawY_TextChanged);
			// 
			// label28
			// 
			label28.AutoSize = true;
			label28.Location = new Point(6, 48);
			label28.Name = "label28";
			label28.Size = new Size(14, 13);
			label28.TabIndex = 2;
			label28.Text = "Y";
			// 
			// label29
			// 
			label29.AutoSize = true;
			label29.Location = new Point(6, 22);
			label29.Name = "label29";
			label29.Size = new Size(14, 13);
			label29.TabIndex = 0;
			label29.Text = "X";
			// 
			// sawX
			// 
			sawX.Location = new Point(127, 19);
			sawX.Name = "sawX";
			sawX.Size = new Size(73, 20);
			sawX.TabIndex = 1;
			sawX.TextChanged += new EventHandler(sawX_TextChanged);
			// 
			// groupBox7
			// 
			groupBox7.Controls.Add(sawSpeed);
			groupBox7.Controls.Add(label45);
			groupBox7.Controls.Add(sawFeed3);
			groupBox7.Controls.Add(label35);
			groupBox7.Controls.Add(sawFeed2);
			groupBox7.Controls.Add(label31);
			groupBox7.Controls.Add(sawFeed1);
			groupBox7.Controls.Add(label30);
			groupBox7.Controls.Add(sawDia);
			groupBox7.Controls.Add(label32);
			groupBox7.Controls.Add(sawDist);
			groupBox7.Controls.Add(label33);
			groupBox7.Controls.Add(sawCoeff);
			groupBox7.Controls.Add(label34);
			groupBox7.Location = new Point(3, 3);
			groupBox7.Name = "groupBox7";
			groupBox7.Size = new Size(206, 202);
			groupBox7.TabIndex = 0;
			groupBox7.TabStop = false;
			groupBox7.Text = "Parameters";
			// 
			// sawSpeed
			// 
			sawSpeed.Location = new Point(127, 175);
			sawSpeed.Name = "sawSpeed";
			sawSpeed.Size = new Size(73, 20);
			sawSpeed.TabIndex = 13;
			sawSpeed.TextChanged += new EventHandler(sawSpeed_TextChanged);
			// 
			// label45
			// 
			label45.AutoSize = true;
			label45.Location = new Point(6, 178);
			label45.Name = "label45";
			label45.Size = new Size(38, 13);
			label45.TabIndex = 12;
			label45.Text = "Speed";
			// 
			// sawFeed3
			// 
			sawFeed3.Location = new Point(127, 149);
			sawFeed3.Name = "sawFeed3";
			sawFeed3.Size = new Size(73, 20);
			sawFeed3.TabIndex = 11;
			sawFeed3.TextChanged += new EventHandler(sawFeed3_TextChanged);
			// 
			// label35
			// 
			label35.AutoSize = true;
			label35.Location = new Point(6, 152);
			label35.Name = "label35";
			label35.Size = new Size(40, 13);
			label35.TabIndex = 10;
			label35.Text = "Feed 3";
			// 
			// sawFeed2
			// 
			sawFeed2.Location = new Point(127, 123);
			sawFeed2.Name = "sawFeed2";
			sawFeed2.Size = new Size(73, 20);
			sawFeed2.TabIndex = 9;
			sawFeed2.TextChanged += new EventHandler(sawFeed2_TextChanged);
			// 
			// label31
			// 
			label31.AutoSize = true;
			label31.Location = new Point(6, 126);
			label31.Name = "label31";
			label31.Size = new Size(40, 13);
			label31.TabIndex = 8;
			label31.Text = "Feed 2";
			// 
			// sawFeed1
			// 
			sawFeed1.Location = new Point(127, 97);
			sawFeed1.Name = "sawFeed1";
			sawFeed1.Size = new Size(73, 20);
			sawFeed1.TabIndex = 7;
			sawFeed1.TextChanged += new EventHandler(sawFeed1_TextChanged);
			// 
			// label30
			// 
			label30.AutoSize = true;
			label30.Location = new Point(6, 100);
			label30.Name = "label30";
			label30.Size = new Size(40, 13);
			label30.TabIndex = 6;
			label30.Text = "Feed 1";
			// 
			// sawDia
			// 
			sawDia.Location = new Point(127, 71);
			sawDia.Name = "sawDia";
			sawDia.Size = new Size(73, 20);
			sawDia.TabIndex = 5;
			sawDia.TextChanged += new EventHandler(sawDia_TextChanged);
			// 
			// label32
			// 
			label32.AutoSize = true;
			label32.Location = new Point(6, 74);
			label32.Name = "label32";
			label32.Size = new Size(49, 13);
			label32.TabIndex = 4;
			label32.Text = "Diameter";
			// 
			// sawDist
			// 
			sawDist.Location = new Point(127, 45);
			sawDist.Name = "sawDist";
			sawDist.Size = new Size(73, 20);
			sawDist.TabIndex = 3;
			sawDist.TextChanged += new EventHandler(sawDist_TextChanged);
			// 
			// label33
			// 
			label33.AutoSize = true;
			label33.Location = new Point(6, 48);
			label33.Name = "label33";
			label33.Size = new Size(87, 13);
			label33.TabIndex = 2;
			label33.Text = "End cut distance";
			// 
			// sawCoeff
			// 
			sawCoeff.Location = new Point(127, 19);
			sawCoeff.Name = "sawCoeff";
			sawCoeff.Size = new Size(73, 20);
			sawCoeff.TabIndex = 1;
			sawCoeff.TextChanged += new EventHandler(sawCoeff_TextChanged);
			// 
			// label34
			// 
			label34.AutoSize = true;
			label34.Location = new Point(6, 22);
			label34.Name = "label34";
			label34.Size = new Size(57, 13);
			label34.TabIndex = 0;
			label34.Text = "Coefficient";
			// 
			// ppMark
			// 
			ppMark.AutoScroll = true;
			ppMark.Controls.Add(groupBox9);
			ppMark.ImageIndex = -1;
			ppMark.Name = "ppMark";
			ppMark.SelectedImageIndex = -1;
			ppMark.Text = "Marking";
			// 
			// groupBox9
			// 
			groupBox9.Controls.Add(markMin);
			groupBox9.Controls.Add(label37);
			groupBox9.Controls.Add(F13);
			groupBox9.Controls.Add(label39);
			groupBox9.Controls.Add(Q13);
			groupBox9.Controls.Add(label40);
			groupBox9.Controls.Add(markCoeff);
			groupBox9.Controls.Add(label41);
			groupBox9.Location = new Point(3, 3);
			groupBox9.Name = "groupBox9";
			groupBox9.Size = new Size(206, 129);
			groupBox9.TabIndex = 2;
			groupBox9.TabStop = false;
			groupBox9.Text = "Parameters";
			// 
			// markMin
			// 
			markMin.Location = new Point(127, 97);
			markMin.Name = "markMin";
			markMin.Size = new Size(73, 20);
			markMin.TabIndex = 7;
			markMin.TextChanged += new EventHandler(markMin_TextChanged);
			// 
			// label37
			// 
			label37.AutoSize = true;
			label37.Location = new Point(6, 100);
			label37.Name = "label37";
			label37.Size = new Size(48, 13);
			label37.TabIndex = 6;
			label37.Text = "Minimum";
			// 
			// F13
			// 
			F13.Location = new Point(127, 71);
			F13.Name = "F13";
			F13.Size = new Size(73, 20);
			F13.TabIndex = 5;
			F13.TextChanged += new EventHandler(F13_TextChanged);
			// 
			// label39
			// 
			label39.AutoSize = true;
			label39.Location = new Point(6, 74);
			label39.Name = "label39";
			label39.Size = new Size(25, 13);
			label39.TabIndex = 4;
			label39.Text = "F13";
			// 
			// Q13
			// 
			Q13.Location = new Point(127, 45);
			Q13.Name = "Q13";
			Q13.Size = new Size(73, 20);
			Q13.TabIndex = 3;
			Q13.TextChanged += new EventHandler(Q13_TextChanged);
			// 
			// label40
			// 
			label40.AutoSize = true;
			label40.Location = new Point(6, 48);
			label40.Name = "label40";
			label40.Size = new Size(27, 13);
			label40.TabIndex = 2;
			label40.Text = "Q13";
			// 
			// markCoeff
			// 
			markCoeff.Location = new Point(127, 19);
			markCoeff.Name = "markCoeff";
			markCoeff.Size = new Size(73, 20);
			markCoeff.TabIndex = 1;
			markCoeff.TextChanged += new EventHandler(markCoeff_TextChanged);
			// 
			// label41
			// 
			label41.AutoSize = true;
			label41.Location = new Point(6, 22);
			label41.Name = "label41";
			label41.Size = new Size(57, 13);
			label41.TabIndex = 0;
			label41.Text = "Coefficient";
			// 
			// ppHole
			// 
			ppHole.Controls.Add(groupBox1);
			ppHole.ImageIndex = -1;
			ppHole.Name = "ppHole";
			ppHole.SelectedImageIndex = -1;
			ppHole.Text = "Drilling";
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(corrY2);
			groupBox1.Controls.Add(corrY1);
			groupBox1.Controls.Add(label46);
			groupBox1.Controls.Add(label48);
			groupBox1.Controls.Add(corrY0);
			groupBox1.Controls.Add(label47);
			groupBox1.Location = new Point(3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(200, 144);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "Delta";
			// 
			// corrY2
			// 
			corrY2.Location = new Point(76, 71);
			corrY2.Name = "corrY2";
			corrY2.Size = new Size(73, 20);
			corrY2.TabIndex = 11;
			corrY2.TextChanged += new EventHandler(corrY2_TextChanged);
			// 
			// corrY1
			// 
			corrY1.Location = new Point(76, 19);
			corrY1.Name = "corrY1";
			corrY1.Size = new Size(73, 20);
			corrY1.TabIndex = 7;
			corrY1.TextChanged += new EventHandler(corrY1_TextChanged);
			// 
			// label46
			// 
			label46.AutoSize = true;
			label46.Location = new Point(6, 74);
			label46.Name = "label46";
			label46.Size = new Size(14, 13);
			label46.TabIndex = 10;
			label46.Text = "Z";
			// 
			// label48
			// 
			label48.AutoSize = true;
			label48.Location = new Point(6, 22);
			label48.Name = "label48";
			label48.Size = new Size(18, 13);
			label48.TabIndex = 6;
			label48.Text = "W";
			// 
			// corrY0
			// 
			corrY0.Location = new Point(76, 45);
			corrY0.Name = "corrY0";
			corrY0.Size = new Size(73, 20);
			corrY0.TabIndex = 9;
			corrY0.TextChanged += new EventHandler(corrY0_TextChanged);
			// 
			// label47
			// 
			label47.AutoSize = true;
			label47.Location = new Point(6, 48);
			label47.Name = "label47";
			label47.Size = new Size(14, 13);
			label47.TabIndex = 8;
			label47.Text = "Y";
			// 
			// Option
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(698, 466);
			Controls.Add(propertyTree1);
			Name = "Option";
			Text = "Options";
			((ISupportInitialize)propertyTree1).EndInit();
			propertyTree1.ResumeLayout(false);
			((ISupportInitialize)ppVitesse).EndInit();
			ppVitesse.ResumeLayout(false);
			ppVitesse.PerformLayout();
			((ISupportInitialize)dgvVitesse).EndInit();
			((ISupportInitialize)ppOffsets).EndInit();
			ppOffsets.ResumeLayout(false);
			groupBox13.ResumeLayout(false);
			gpCoeff.ResumeLayout(false);
			gpCoeff.PerformLayout();
			gpCornieres.ResumeLayout(false);
			gpCornieres.PerformLayout();
			gbZero3.ResumeLayout(false);
			gbZero3.PerformLayout();
			gbZero2.ResumeLayout(false);
			gbZero2.PerformLayout();
			gbZero1.ResumeLayout(false);
			gbZero1.PerformLayout();
			gpPresseur.ResumeLayout(false);
			gpPresseur.PerformLayout();
			gbEtau.ResumeLayout(false);
			gbEtau.PerformLayout();
			gpRouleaux.ResumeLayout(false);
			gpRouleaux.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((ISupportInitialize)ppScie).EndInit();
			ppScie.ResumeLayout(false);
			groupBox12.ResumeLayout(false);
			groupBox12.PerformLayout();
			gpCentre.ResumeLayout(false);
			gpCentre.PerformLayout();
			groupBox7.ResumeLayout(false);
			groupBox7.PerformLayout();
			((ISupportInitialize)ppMark).EndInit();
			ppMark.ResumeLayout(false);
			groupBox9.ResumeLayout(false);
			groupBox9.PerformLayout();
			((ISupportInitialize)ppHole).EndInit();
			ppHole.ResumeLayout(false);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			ResumeLayout(false);
		}
	}
}
