using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Adat.PpcInterface;
using ObmeNo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObmeNo.Tests
{
    /// <summary>
    /// The jobs as the host runs them, through IPpcPluginInfo, on the example's sample files.
    /// </summary>
    public class PluginInfoTests
    {
        static readonly string Racine = TrouverRacine();
        static readonly string Exemple = Path.Combine(Racine, "example");

        /// <summary>Every setting, from the sample settings over the defaults, so each test starts alike.</summary>
        static readonly string Echantillon = new PluginInfo { parametre = File.ReadAllText(Path.Combine(Exemple, "settings.xml")) }.parametre;

        static string TrouverRacine()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "MACRO_MK")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>The plug-in with the sample settings, Format and extra elements replaced.</summary>
        static IPpcPluginInfo Plugin(int format, string extra = "")
        {
            string settings = Echantillon.Replace("<Format>5</Format>", "<Format>" + format + "</Format>").Replace("</PPC>", extra + "</PPC>");
            IPpcPluginInfo plugin = new PluginInfo();
            plugin.parametre = settings;
            plugin.PlmBaseFolder = Path.Combine(Racine, "stubs");
            return plugin;
        }

        /// <summary>Runs a call that shows SetupCN and answers it: OK or Cancel, after the choices.</summary>
        static bool Dialogue(Func<bool> appel, Action<Form> choix = null, bool ok = true)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form dlg = Application.OpenForms.OfType<SetupCN>().FirstOrDefault(f => f.Visible);
                if (dlg == null)
                    return;
                timer.Stop();
                if (choix != null)
                    choix(dlg);
                ((Button)(ok ? dlg.AcceptButton : dlg.CancelButton)).PerformClick();
            };
            timer.Start();
            try
            {
                return appel();
            }
            finally
            {
                timer.Dispose();
            }
        }

        static string Piece(IPpcPluginInfo plugin, out string info, Action<Form> choix = null, string cam = null)
        {
            string prg = null, inf = null;
            Assert.True(Dialogue(() => plugin.PPC(cam ?? Path.Combine(Exemple, "piece.xml"), Path.Combine(Exemple, "par.xml"), 1, 1, out prg, out inf), choix));
            info = inf;
            return prg;
        }

        static string Barre(IPpcPluginInfo plugin)
        {
            string prg = null, info = null;
            Assert.True(Dialogue(() => plugin.PPCBar(Path.Combine(Exemple, "bar.xml"), Path.Combine(Exemple, "par.xml"), out prg, out info)));
            return prg;
        }

        /// <summary>The program without line numbers, one \n between lines.</summary>
        static string Texte(string prg)
        {
            return Regex.Replace(prg.Replace("\r\n", "\n"), @"(?m)^N\d+ ", "");
        }

        #region Settings and options

        [Fact]
        public void Parametre_RelitChaqueValeurEcrite()
        {
            IPpcPluginInfo plugin = Plugin(1);
            // Every value written, changed by one (booleans flipped), must come back as set.
            string change = Regex.Replace(plugin.parametre, @"(?<=>|"")-?\d+(\.\d+)?(?=<|"")",
                m => (decimal.Parse(m.Value, System.Globalization.CultureInfo.InvariantCulture) + 1).ToString(System.Globalization.CultureInfo.InvariantCulture));
            change = change.Replace(">True<", ">X<").Replace(">False<", ">True<").Replace(">X<", ">False<");
            Assert.Contains("<Format>2</Format>", change);
            Assert.Contains("<Y2_1>21</Y2_1>", change);
            Assert.Contains("<Vitesse Diametre=\"21\" Vitesse=\"61\" Avance=\"41\" Travail=\"31\" />", change);
            plugin.parametre = change;
            Assert.Equal(change, plugin.parametre);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(5)]
        [InlineData(6)]
        public void Options_SOuvrentSurLeFormatAvecSesRegles(int format)
        {
            Form options = Plugin(format).dlgOption;
            options.Show();
            try
            {
                Func<string, Control> c = nom => options.Controls.Find(nom, true).Single();
                Assert.Equal(format.ToString(), c("cbFormat").Text);
                Assert.Equal(format == 0, c("V1").Enabled);
                Assert.Equal(format >= 3, c("dgvVitesse").Enabled);
                Assert.Equal(format != 1 && format != 6, c("zero1").Enabled);
                Assert.Equal(format != 1, c("W1").Enabled);
                Assert.Equal(format != 1 && format != 6, c("Y1").Enabled);
                Assert.Equal(format != 1 && format != 6, c("M28").Enabled);
                Assert.Equal(format == 3, c("W3").Enabled);
                Assert.Equal(format != 6, c("offsetT1").Enabled);
                Assert.Equal(format != 1 && format != 5, c("markCoeff").Enabled);
                Assert.Equal(format == 0 || format == 2 || format == 3, c("sawDia").Enabled);
                Assert.Equal(format >= 5 ? "M50" : "M22", c("labelM22").Text);
                Assert.Equal("22", c("dgvVitesse") is DataGridView g ? g[0, 3].Value.ToString() : null);
                // Leaving Format 6 gives zero point 1's Y and Z back.
                ((ComboBox)c("cbFormat")).SelectedIndex = 6;
                ((ComboBox)c("cbFormat")).SelectedIndex = format;
                Assert.Equal(format != 1 && format != 6, c("Y1").Enabled && c("Z1").Enabled);
            }
            finally
            {
                options.Close();
            }
        }

        #endregion

        #region Piece and bar

        [Theory]
        [InlineData(0, "X3150.00\nY150\nM52", "X6200.00\nW75\nM63", "M00 (Pass 2)", "GEWINDE_Y(")]
        [InlineData(1, "X3150.00 Y150.00 M52", "X6200.00 W75.00 M63", "MSG (\"Pass 2\")", "GEWINDE_Y(")]
        [InlineData(2, "X3150.00\nG00 Y150\nS1=160 M1", "X6200.00\nG00 W75\nS2=130 M2", "M00 (Pass 2)", "GEWINDE_Y(")]
        [InlineData(3, "M24\nL24\n", "X1=3150.00\nG00 Y1=150.0\nM1=3 S1=160\nM52", "X1=6200.00\nG00 W1=75.0\nM2=3 S2=91\nM63", "MSG(\"Pass 2\")", "GEWINDE_Y(")]
        [InlineData(4, "X3150.00 F40000\nM26 M27\nG00 Y150\nS2=160 M3.S2 M52", "G00 W75\nS4=130 M3.S4 M63", "(MSG \"Pass 2\")", "GEWINDE_Y(")]
        [InlineData(5, "X3150.00\nIF R11<>2", "POSA[Y]=150.00M52", "X6200.00\nIF R13<>2", "POSA[W]=75.00M63", "M00;(\"Pass 2\")")]
        [InlineData(6, "X3000.00\n_TC(2,1,1)", "POSA[Y]=150.00M52", "X5900.00", "POSA[W]=75.00M63", "_TC(4,1,1)")]
        public void Piece_EcritLeProgrammeDuFormat(int format, params string[] attendu)
        {
            string info;
            string prg = Texte(Piece(Plugin(format), out info));
            foreach (string s in attendu)
                Assert.Contains(s, prg);
            // Format 6 drills everything from its one magazine, in one pass.
            Assert.Equal(format != 6, prg.Contains("Pass 2"));
            Assert.Contains("Squaring cut at 0 degrees", prg);
            Assert.Contains("3800.00", prg);
            Assert.Equal(13, info.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length);
        }

        [Theory]
        [InlineData(6, false)]
        [InlineData(3, true)]
        public void Piece_NeGardeRienDuProgrammePrecedent(int format, bool sansCoupe)
        {
            string cam = Path.Combine(Exemple, "piece.xml");
            if (sansCoupe)
            {
                string xml = Regex.Replace(File.ReadAllText(cam), "<cut .*\n", "");
                cam = Path.Combine(Path.GetTempPath(), "sans-coupe.xml");
                File.WriteAllText(cam, xml);
            }
            IPpcPluginInfo apres = Plugin(format);
            string info;
            Piece(apres, out info);
            // The settings are shared: set them again, program number included.
            Plugin(format);
            string suite = Piece(apres, out info, null, cam);
            Assert.Equal(Piece(Plugin(format), out info, null, cam), suite);
        }

        [Fact]
        public void Piece_PointDecimalSousUneLangueAVirgule()
        {
            System.Globalization.CultureInfo langue = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
            try
            {
                string info;
                Assert.Contains("X1=3150.00\n", Texte(Piece(Plugin(3), out info)));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = langue;
            }
        }

        [Fact]
        public void Barre_CoupeLesPiecesDepuisLeBout()
        {
            IPpcPluginInfo plugin = Plugin(5);
            string prg = Texte(Barre(plugin));
            Assert.Contains(";B42_3\n;Bar_C2026_P12_P13\n", prg);
            Assert.Contains("POSA[W]=110.00M61", prg);
            int bout = prg.IndexOf("X8804.00\n");
            Assert.True(bout > prg.IndexOf("POSA[W]=110.00M61"));
            Assert.True(prg.IndexOf("X3800.00\n", bout) > bout);
            Assert.Contains("<NumPrg>2</NumPrg>", plugin.parametre);
        }

        [Theory]
        [InlineData(5, "X0.00Y-10.00M38")]
        [InlineData(6, "X0.00Y10.00M66")]
        public void Marquage_TraceLesCaracteresParLesMacros(int format, string trait)
        {
            string info;
            // No marking offset: the mark at 500 starts at markXmin.
            string prg = Texte(Piece(Plugin(format, "<offsetMark>0</offsetMark>"), out info));
            Assert.Contains("G0X1100.00Y150.00\n", prg);
            Assert.Contains(trait, prg);
            // P, 1 and 2 take four strokes.
            Assert.Equal(4, Regex.Matches(prg, "^G18$", RegexOptions.Multiline).Count);
            Assert.DoesNotContain("A=DC", prg);
        }

        #endregion

        #region Dialog and errors

        [Fact]
        public void Annuler_NeDonneRien()
        {
            string prg = "x", info = "x";
            Assert.False(Dialogue(() => Plugin(5).PPC(Path.Combine(Exemple, "piece.xml"), Path.Combine(Exemple, "par.xml"), 1, 1, out prg, out info), null, false));
            Assert.Equal("", prg);
            Assert.Equal("", info);
        }

        [Fact]
        public void FichierCamAbsent_NeDonneRien()
        {
            string prg, info;
            Assert.False(Plugin(5).PPC(Path.Combine(Exemple, "absent.xml"), Path.Combine(Exemple, "par.xml"), 1, 1, out prg, out info));
            Assert.Equal("", prg);
        }

        [Fact]
        public void Dialogue_QuartDeTourEtSecondZero()
        {
            string info;
            string prg = Texte(Piece(Plugin(5), out info, dlg =>
            {
                ((CheckBox)dlg.Controls["cbR90"]).Checked = true;
                ((CheckBox)dlg.Controls["cbZero"]).Checked = true;
            }));
            Assert.Contains("H2=150.00\n", prg);
            Assert.Contains("M01;(\"Use the second zero point\")", prg);
        }

        [Fact]
        public void Dialogue_SecondZeroSerreM24ASaPlace()
        {
            string info;
            // Past the second zero (880 + 10) M24 waits for its own point, 900 + 150.
            string prg = Texte(Piece(Plugin(4), out info, dlg => ((CheckBox)dlg.Controls["cbZero"]).Checked = true));
            Assert.Contains("G01 X1050.00 F40000\nM26 M27\nM24\n", prg);
        }

        [Theory]
        [InlineData(0, true, false)]
        [InlineData(1, false, true)]
        public void Dialogue_CoupeEnDeuxPasses(int passe, bool affranchi, bool coupe)
        {
            string info;
            string prg = Piece(Plugin(5), out info, dlg =>
            {
                ((CheckBox)dlg.Controls["cbPasseCut"]).Checked = true;
                ((ComboBox)dlg.Controls["cbNumPasse"]).SelectedIndex = passe;
            });
            Assert.Equal(affranchi, prg.Contains("Squaring cut"));
            Assert.Equal(coupe, prg.Contains("X3800.00"));
            // No marking when the cut is split.
            Assert.DoesNotContain("G18", prg);
        }

        [Fact]
        public void Percage_CorrectionEtOutilDeLaFace()
        {
            string info;
            // 18 leaves the W tables, so the W holes get no tool; the Z holes keep theirs.
            string prg = Texte(Piece(Plugin(5, "<CorrY1>2.5</CorrY1><W1_1>99</W1_1>"), out info));
            Assert.Contains("POSA[W]=42.50M0\n", prg);
            Assert.Contains("POSA[Z]=40.00M71\n", prg);
            Assert.Contains("POSA[Y]=100.00M51\n", prg);
        }

        #endregion
    }
}
