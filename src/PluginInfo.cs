/*
 * Turns a CAM description of a piece or a bar into CNC program text, in the dialect chosen by
 * Setup.Format (the code has branches for 0 to 6), plus a tab-separated listing of the operations.
 * PPC and PPCBar load the CAM and parameter XML into a new PostCam, read header values, show a
 * SetupCN dialog and call ExecutePPC only on OK. ExecutePPC sizes the section through
 * InitialiseProfil, picks a feed from the weight and writes a header. It then walks dlg.Lignes
 * once per pass for holes, markings and cuts, and writes a trailer. Every helper writes through
 * EcrireLigne into one MemoryStream and shares instance fields, so the helpers only work inside an
 * ExecutePPC run that follows ChangeCulture.
 */
using System;
using System.Text;
using System.Globalization;
using System.Reflection;

using Adat.PpcInterface;
using Adat.Cam;

using System.IO;
using System.Windows.Forms;
using System.Resources;

namespace ObmeNo
{
    /// <summary>
    /// The host calls the properties to describe the plugin and calls PPC or PPCBar to get a
    /// program. Generation state lives in instance fields that ExecutePPC resets and its helpers
    /// read and update. Two generations running on one instance at the same time would mix that
    /// state.
    /// </summary>
    public class PluginInfo : IPpcPluginInfo
    {
        /// <summary>
        /// dlgOption and option both create this lazily on first access, so the form and its
        /// property tree always come from the same Option instance.
        /// </summary>
        public Option _option = null;

        /// <summary>
        /// A new PostCam replaces this on every PPC or PPCBar call. ExecutePPC and all helpers read
        /// headers, Shape, Items, sym_x, sym_y, sl and mark_lgcar from it.
        /// </summary>
        PostCam m_Cam;

        /// <summary>
        /// Backing store for m_OutCam. At the end of ExecutePPC it is rewound and read in full into
        /// the Prg out string.
        /// </summary>
        MemoryStream m_flux;

        /// <summary>
        /// Backing store for m_Info, which receives one formatted line per Coupe, Marquage or
        /// Percage operation. It is returned as the Info out string.
        /// </summary>
        MemoryStream m_fluxInfo;
        /// <summary>
        /// Most program lines go through EcrireLigne, which adds line numbers. Some header lines in
        /// Formats 1 and 3 and the Format 1 cut messages call WriteLine directly, so they carry no
        /// N number and do not advance m_iLig.
        /// </summary>
        StreamWriter m_OutCam;
        StreamWriter m_Info;
        /// <summary>
        /// Axis letter for each face index: niv 0 gives Y, 1 gives W and 2 gives Z. The same index
        /// selects the registre, palp and OldPos entries. The loops over three faces reach it only
        /// through ordre.
        /// </summary>
        char[] face = new char[] { 'Y', 'W', 'Z', 'Y' };
        /// <summary>
        /// Suffix appended to Format 3 face positioning. It is indexed by niv when Setup.palpage is
        /// above 0, otherwise by 3, which is the empty entry.
        /// </summary>
        string[] palp = new string[] { "+R63", "+R78", "+R79", "" };
        /// <summary>
        /// Register names for the Format 5 and 6 IF tests, indexed by face like face. The
        /// three-register loop-back lines use entries 0, 1 and 2.
        /// </summary>
        string[] registre = new string[] { "R11", "R13", "R12", "R11" };
        /// <summary>
        /// Order in which the faces are visited when several holes share one X. ExecutePPC resets
        /// it to this value on every run, and Formats 1 and 6 replace it with 0, 2, 1.
        /// </summary>
        int[] ordre = new int[] { 1, 0, 2, 3 };
        /// <summary>
        /// Head numbers per face for Format 6 tool changes, with -1 meaning none. EcrireToolChange
        /// compares tete with oldTete and writes _TC only when they differ. Both arrays are reset
        /// to -1 at the start of each run, so the first real change is always written.
        /// </summary>
        int[] tete = new int[] { -1, -1, -1 };
        int[] oldTete = new int[] { -1, -1, -1 };

        /// <summary>
        /// Resource lookup for the operator messages Ppc1 to Ppc13. It is created in ChangeCulture,
        /// so ExecutePPC and EcrireCoupe need ChangeCulture to have run first.
        /// </summary>
        ResourceManager rm;

        /// <summary>
        /// Set by PPC or PPCBar. ExecutePPC reads Lignes, NbPassage, NbPasseCut, NumPasse, Zero,
        /// barre, tec, len, prg and R90 from it after the dialog closes.
        /// </summary>
        SetupCN dlg;

        /// <summary>
        /// Quantity, profile name and total weight, read from the PCE_ or BAR_ headers. The weight
        /// selects the feed and fills in Shape.pds when that is zero.
        /// </summary>
        int m_qty;
        string m_sPrf;
        double m_poids;
        /// <summary>
        /// Number of the next numbered line. EcrireLigne uses it and increments it only in Formats
        /// 1 and 3 to 6. Jump targets such as m_iLig + 3 are therefore computed relative to the
        /// line being written.
        /// </summary>
        int m_iLig;

        /// <summary>
        /// Length the angled trim cut adds along X: sa times the tangent of the absolute angle. For
        /// example sa 300 at 45 degrees gives 300. When dlg.Zero is false it is added to Setup.M24
        /// to form pos_M24.
        /// </summary>
        double deltaM24;
        /// <summary>
        /// Section category set by InitialiseProfil: 'I', 'U', 'L', 'P' or 'T'. It steers the feed
        /// divisor, probing, the marking and saw sequences and top_ame.
        /// </summary>
        char cat;
        /// <summary>
        /// sa and sb are the two section sizes after the R90 swap, and ta and tb are thicknesses
        /// taken from the shape. top_ame is derived per category and used as the depth reference on
        /// face 0 and in probing. ra is set only for shape types B and C and is otherwise 0.
        /// </summary>
        double sa, ta, sb, tb, sbb, tbb, top_ame, ra;
        /// <summary>
        /// Final value is 11 plus an index, written into the Format 0, 2, 3 and 4 headers. It is
        /// computed by InitialiseProfil.
        /// </summary>
        int S11;
        /// <summary>
        /// These are fields, not locals, because un_palpage reads m24. Both flags record which on
        /// code was written last: m24 after M24 or M52, m26 after M26 or M54.
        /// </summary>
        bool m24, m26;
        /// <summary>
        /// lastX is the last X sent through PositionX, after any nudge. curX is the X of the last
        /// cut minus Setup.offsetScie, and lastCut is that cut's angle. vitesse is the feed chosen
        /// from the weight.
        /// </summary>
        double lastX = 0, lastCut = 0, curX, vitesse;
        /// <summary>
        /// Counts the EcrireCoupe calls in one run. Format 0 uses it to number its N labels.
        /// </summary>
        int num_coupe = 0;
        /// <summary>
        /// Set by every EcrirePercage call. Formats 3 and 4 write spindle stop codes before a cut,
        /// at a pass change and in the trailer when it is set, and clear it at each cut.
        /// </summary>
        bool arret_foret;
        /// <summary>
        /// Line text built up for Formats 1 and 4. EcrirePercage appends tool and spindle words to
        /// it, and the caller writes it out after the hole.
        /// </summary>
        string Format1;
        //*****  Module CAM

        /// <summary>
        /// indique le module Cam dont dépend le plugin
        /// </summary>
        /// <value>numéro du module : 0 --> pas de module, 1 --> Ados, 2 --> Hermes, 3 --> Meta, 4 --> Nestier, 5 --> Polycut</value>
        public int Module { get { return 27; } }

        public string name
        {
            // The display name includes the executing assembly's version, so it changes with each
            // build of the plugin.
            get { return "PRIROVEX for PEDDINGHAUS Machine (" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + ")"; }
        }

        public string parametre
        {
            // Passes straight through to the shared Setup.Parametre, so options set here are seen
            // by every later generation.
            get { return Setup.Parametre; }
            set { Setup.Parametre = value; }
        }

        //*****  Module MEB

        /// <summary>
        /// indique si la machine de marquage est intégré au module ou si elle est indépendante
        /// </summary>
        /// <value>true si le marquage est intégré dans le module</value>
        public bool meb { get { return true; } }

        /// <summary>
        /// indique si le CN supporte le marquage
        /// </summary>
        /// <value>true si le marquage est supporté</value>
        public bool mark { get { return true; } }

        /// <summary>
        /// Returns false: this plugin does not report handling pieces and bars together.
        /// </summary>
        public bool pieceAndBarre { get { return false; } }


        //***  GENERAL

        /// <summary>
        /// permet d'afficher la fenêtre d'options de la DLL
        /// </summary>
        /// <value>la fenêtre des options de la dll</value>
        public Form dlgOption
        {
            get
            {
                // Lazy creation shared with option, so the dialog and the property tree are the
                // same object.
                if (_option == null)
                    _option = new Option();

                return _option;
            }
        }

        public WRM.Windows.Forms.PropertyTree option
        {
            get
            {
                if (_option == null)
                    _option = new Option();

                // Exposes the property tree that sits inside the lazily created Option form.
                return _option.propertyTree1;
            }
        }

        /// <summary>
        /// indique l'extension type des fichiers de programmation  
        /// </summary>
        /// <value>l'extension sous forme ".ext"</value>
        public string Extension
        {
            get { return ".Mpf"; }
        }

        /// <summary>
        /// Folder de la base PLM
        /// </summary>
        public string PlmBaseFolder { get; set; }


        /// <summary>
        /// Ppc
        /// </summary>
        public bool PPC(string XmlCam, string XmlPar, int Num, int Total, out string Prg, out string Info)
        {
            // Each call builds a fresh PostCam. Parameters are loaded before initialise_postcam,
            // and a failed initialisation returns false with empty outputs.
            m_Cam = new PostCam() { Xml = XmlCam };
            m_Cam.LireParametres(XmlPar);

            // The out strings must be assigned before any early return, which is why both are
            // cleared here.
            Prg = "";
            Info = "";

            if (m_Cam.initialise_postcam() == false)
                return false;

           // Must run before ExecutePPC, because it creates rm. It also makes the following parses
           // culture-neutral for this thread.
           ChangeCulture();

            dlg = new SetupCN();
            dlg.Cam.Xml = XmlCam;
            dlg.XmlPar = XmlPar;
            // Length and weight are parsed with the invariant culture explicitly. PCE_QTY goes
            // through Convert.ToInt32 under the thread culture, which ChangeCulture has just made
            // invariant.
            dlg.len = Convert.ToDouble(m_Cam.Heads["PCE_LEN"], CultureInfo.InvariantCulture);
            m_qty = Convert.ToInt32(m_Cam.Heads["PCE_QTY"]);
            m_sPrf = m_Cam.Heads["PCE_PRF"];
            // The program name is the running counter Setup.NumPrg, which ExecutePPC increments
            // after a successful run.
            dlg.prg = Convert.ToString(Setup.NumPrg);
            m_poids = Convert.ToDouble(m_Cam.Heads["PCE_WGH"], CultureInfo.InvariantCulture);
            // Only the piece path calls Shape.Calcul before the dialog. PPCBar does not.
            m_Cam.Shape.Calcul();

            // The using block disposes the dialog when it returns. Cancel, or any result other
            // than OK, returns false and produces no program.
            using (dlg)
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;

            return ExecutePPC(out Prg, out Info);
        }

        /// <summary>
        /// Same flow as PPC but for a bar. It reads BAR_ headers, sets dlg.barre and the offcut
        /// chu, and builds the name from BAR_BON and BAR_IDT. For example BON "12" and IDT "3" give
        /// "12-3".
        /// </summary>
        public bool PPCBar(string XmlCam, string XmlPar, out string Prg, out string Info)
        {
            m_Cam = new PostCam() { Xml = XmlCam };
            m_Cam.LireParametres(XmlPar);

            Prg = "";
            Info = "";

            if (m_Cam.initialise_postcam() == false)
                return false;

            ChangeCulture();

            dlg = new SetupCN();
            dlg.Cam.Xml = XmlCam;
            dlg.XmlPar = XmlPar;
            dlg.barre = true;
            dlg.len = Convert.ToDouble(m_Cam.Heads["BAR_LEN"], CultureInfo.InvariantCulture);
            dlg.chu = Convert.ToDouble(m_Cam.Heads["BAR_CHU"], CultureInfo.InvariantCulture);

            m_qty = Convert.ToInt32(m_Cam.Heads["BAR_QTY"]);
            m_sPrf = m_Cam.Heads["BAR_PRO"];
            dlg.prg = m_Cam.Heads["BAR_BON"] + "-" + m_Cam.Heads["BAR_IDT"];
            m_poids = Convert.ToDouble(m_Cam.Heads["BAR_WGH"], CultureInfo.InvariantCulture);

            using (dlg)
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;

            return ExecutePPC(out Prg, out Info);
        }

        /// <summary>
        /// The culture change stays on the calling thread after generation ends. The resource
        /// manager is bound to the assembly that called this method.
        /// </summary>
        void ChangeCulture()
        {
            // The program is written with a decimal point whatever the Windows locale.
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            rm = new ResourceManager("ObmeNo.Properties.Resources", Assembly.GetCallingAssembly());
        }

		/// <summary>
		/// Builds the whole program in fixed steps: section data, feed, info listing, state reset,
		/// header per format, an optional leading trim cut, a zero-point block, the per-pass walk
		/// over dlg.Lignes, bar cuts, clamp release and trailer. It then reads both streams back.
		/// The on codes written depend on X crossing Setup thresholds in order, which is why the
		/// lines are visited in list order.
		/// </summary>
		bool ExecutePPC(out string Prg, out string Info)
		{
            Prg = "";
            Info = "";

            // Must come first: everything below reads sa, sb, ta, tb, cat, top_ame and S11.
            InitialiseProfil(dlg.R90 != 0);

            // In Format 3 sections under 120 mm high are never drilled simultaneously; the shared
            // Setup.simultane is left as set for later calls.
            bool simultane = Setup.simultane;
            if (Setup.Format == 3)
                if (sa < 120)
                    simultane = false;

            // Feed chosen from the weight band. A weight of 0 gives 20000, up to 600 gives 40000
            // (32000 in Format 2), up to 1000 gives 30000, up to 2500 gives 20000, up to 4000
            // gives 10000, and anything above gives 5000. For example 800 gives 30000.
            if (m_poids == 0)
                vitesse = 20000;
            else if (m_poids <= 600)
            {
                if (Setup.Format == 2)
                    vitesse = 32000;
                else
                    vitesse = 40000;
            }
            else if (m_poids <= 1000)
                vitesse = 30000;
            else if (m_poids <= 2500)
                vitesse = 20000;
            else if (m_poids <= 4000)
                vitesse = 10000;
            else
                vitesse = 5000;

            // Format 3 slows 'L' and 'P' sections. A 500 'L' piece goes from 40000 to about 26667,
            // and a 'P' piece from 40000 to 20000.
            if (Setup.Format == 3)
            {
                if (cat == 'L')
                    vitesse /= 1.5;
                if (cat == 'P')
                    vitesse /= 2;
            }

            // When the shape gives no weight per length, it is derived from the total weight:
            // m_poids / len * 1000. For example 120 over a length of 6000 gives 20.
            if (m_Cam.Shape.pds == 0)
                m_Cam.Shape.pds = m_poids / dlg.len * 1000;

            // Fresh streams on every run, so nothing from an earlier program leaks into this one.
            m_flux = new MemoryStream();
            m_OutCam = new StreamWriter(m_flux);

            m_fluxInfo = new MemoryStream();
            m_Info = new StreamWriter(m_fluxInfo);
            
            // Each operation type writes its own columns, with the name translated through
            // Dictionnaire: a Percage line shows the hole attribute, Y and diameter, a Coupe line
            // shows the angle and affranch flag. Types not listed write nothing.
            for (int iz = 0; iz < dlg.Lignes.Count; iz++)
            {
                switch (dlg.Lignes[iz].typ)
                {
                    case Operation.Coupe :
                        m_Info.WriteLine("{0,-20}\t{1,10}\t{2,10}\t{3,10}\t{4,10}", Dictionnaire.Traduction(dlg.Lignes[iz].typ.ToString()),
                            dlg.Lignes[iz].niv,
                            dlg.Lignes[iz].x,
                            dlg.Lignes[iz].ang,
                            dlg.Lignes[iz].affranch);
                        break;
                    case Operation.Marquage :
                        m_Info.WriteLine("{0,-20}\t{1,10}\t{2,10}\t{3,10}",
                            Dictionnaire.Traduction(dlg.Lignes[iz].typ.ToString()),
                            dlg.Lignes[iz].niv,
                            dlg.Lignes[iz].x,
                            dlg.Lignes[iz].lib);
                        break;
                    case Operation.Percage:
                        m_Info.WriteLine("{0,-20}\t{1,10}\t{2,10}\t{3,10}\t{4,10}",
                            Dictionnaire.Traduction(dlg.Lignes[iz].per.attr.ToString()),
                            dlg.Lignes[iz].niv,
                            dlg.Lignes[iz].x,
                            dlg.Lignes[iz].y,
                            dlg.Lignes[iz].per.dia);
                        break;
                }
			}

			// Format 6 numbering starts at N0 and the others at N1. The resets below make a second
			// run on the same instance start clean.
			m_iLig = (Setup.Format == 6) ? 0 : 1;
            num_coupe = 0;
            arret_foret = false;
            lastX = lastCut = curX = 0;
            // Resetting both arrays to -1 means the first EcrireToolChange always writes a _TC
            // line.
            tete[0] = tete[1] = tete[2] = oldTete[0] = oldTete[1] = oldTete[2] = -1;
            m26 = false;
            m24 = false;
            // m28 and m23 are locals, unlike m24 and m26. m23 starts true and is cleared when X
            // first reaches len + Setup.M23, where M23 or M51 is written.
            bool m28 = false;
            bool m23 = true;
            deltaM24 = 0;

            //*** ENTETE

            double dec = 0;

            // X of the last hole group. Marking resets it to 0, so the next hole always
            // repositions.
            double lastPos = 0;

            // True until the first probe point has been passed. It lets EcrirePalpage run at most
            // once through the paths that test it.
            bool palp21 = true;
            // Per-face counters for the Format 5 and 6 IF register checks. Each POSA line
            // increments its face's counter after the value is printed.
            int[] o = new int[3];

            // ordre des faces à percer
            ordre = new int[] { 1, 0, 2, 3 };

            // Entete
            if (Setup.Format == 0)
            {
                EcrireLigne("%{0}", dlg.prg);
            	EcrireLigne("G71 G05 G01 S1={0}", S11);
                EcrireLigne("M13");
                EcrireLigne("L92");
                EcrireLigne("M14");
                EcrireLigne("M15");
                EcrireLigne("G92 Y{0:F1} Z{1:F1} W{2:F1}", Setup.Y1, Setup.Z1, Setup.W1);
                EcrireLigne("M12");
                EcrireLigne("L89");
                // Format 0 offset: R99 times ta for 'L' sections without Setup.S11L, otherwise R99
                // times sa, with a floor of 230. For example R99 1.5 and sa 100 give 150, which is
                // raised to 230. The same value returns in the trailer's G92.
                if (cat == 'L' && !Setup.S11L)
                    dec = Setup.R99 * ta;
                else
                    dec = Setup.R99 * sa;
                if (dec < 230)
                    dec = 230;

                EcrireLigne("R99={0:F1}", dec);
                EcrireLigne("L91");
                EcrireLigne("F1=25000 X R99");
                EcrireLigne("Y{0:F2}", sa / 2);
            }

            if (Setup.Format == 1)
            {
                // Format 1 replaces dlg.prg with the counter padded to six digits, for example 42
                // becomes 000042. Its header lines bypass EcrireLigne, so they are unnumbered.
                dlg.prg = Setup.NumPrg.ToString("000000");
                m_OutCam.WriteLine("%{0}", dlg.prg);
                if (string.IsNullOrEmpty(m_Cam.Heads["BAR_BON"]))
                    m_OutCam.WriteLine("%Repere_{0},MX", m_Cam.Heads["PCE_NAM"]);
                else
                    m_OutCam.WriteLine("%Barre_{0},MX", m_Cam.Heads["BAR_ORD"]+"_"+m_Cam.Heads["BAR_BON"]);

                // Parameter block: quantity, sa written twice, sb, ta, tb, a fixed 0 and the total
                // weight. The next block holds the weight per length and lg_fao.
                m_OutCam.WriteLine("(P140={0},P141={1:F2},P142={2:F2},P143={3:F2},P144={4:F2},P145={5:F2},P146={6:F1},P147={7:F2})",
                    m_qty, sa, sa, sb, ta, tb, 0, m_poids);
                m_OutCam.WriteLine("(P149={0:F2},P150={1:F2},P151={2},P152={3},P153={4},P154={5:F2})",
                    m_Cam.Shape.pds, m_Cam.Shape.lg_fao, 1, 0, 0, 1);
                // Format 1 visits the faces in the order 0, 2, 1.
                ordre = new int[] { 0, 2, 1, 3 };
            }

            if (Setup.Format == 2)
            {
                EcrireLigne("%MPF{0}", dlg.prg);
                // Format 2 writes these values in hundredths with no decimals. For example a zero1
                // of 450.5 prints K45050.
                EcrireLigne("@400K2400K{0:F0}", dlg.Zero ? Setup.zero2 * 100 : Setup.zero1 * 100);
                EcrireLigne("@714");
                EcrireLigne("@482K1K138K6K1");

                EcrireLigne("@400K2401K{0:F0}", Setup.Y1 * 100);
                EcrireLigne("@714");
                EcrireLigne("@482K1K138K6K1");

                EcrireLigne("@400K2402K{0:F0}", Setup.Z1 * 100);
                EcrireLigne("@714");
                EcrireLigne("@482K1K138K6K1");

                EcrireLigne("@400K2403K{0:F0}", Setup.W1 * 100);
                EcrireLigne("@714");
                EcrireLigne("@482K1K138K6K1");

                // S11 + 1 is concatenated after M8. For example S11 = 13 prints M814.
                EcrireLigne("G00 M8{0}", S11 + 1);
                EcrireLigne("L7");
                EcrireLigne("L3");
                EcrireLigne("L5");
                EcrireLigne("L9");
                // The saw block is written only when Setup.coupe is set.
                if (Setup.coupe)
                {
                    EcrireLigne("L11");
                    EcrireLigne("F300 G01 V0");
                    EcrireLigne("L10");
                    EcrireLigne("F{0:F0} G01 U0", Setup.sawSpeed);
                }
                EcrireLigne("L12");

                EcrireLigne("G01 Q{0:F2} F3000", sa);
                EcrireLigne("G90 G00 Y{0:F2}", sa / 2);
            }

            if (Setup.Format == 3)
            {
                // The name line is written directly, so numbering starts on the next line.
                m_OutCam.WriteLine(";P{0}", dlg.prg);
                EcrireLigne("G71G90");
                EcrireLigne("M23");
                EcrireLigne("M25");
                EcrireLigne("M27");
                EcrireLigne("M29");
                EcrireLigne("R41={0:F1}", S11);
                EcrireLigne("M81");
                EcrireLigne("H{0}", m_qty);
                EcrireLigne(dlg.Zero ? "M90" : "M91");
                // Y1 is centred on the section at sa / 2, and Q1 is set 20 above sa.
                EcrireLigne("G00Y1={0:F0}Z1={1:F0}W1={2:F0}Q1={3:F1}U1=0",
                    sa / 2, Setup.Z1, Setup.W1, sa + 20);
            }

            if (Setup.Format == 4)
            {
                m_OutCam.WriteLine("%{0}", dlg.prg);
                // For a bar the name lists the first item's aff, then every item's rs joined with
                // '_'. For example items (A, r1) and (A, r2) give %Barre_A_r1_r2.
                if (!string.IsNullOrEmpty(m_Cam.Heads["BAR_BON"]))
                {
                    string strHead = "%Barre_";
                    for (int i = 0; i < m_Cam.Items.Count; i++)
                    {
                        if (i == 0)
                            strHead += m_Cam.Items[i].aff;

                        strHead += ("_" + m_Cam.Items[i].rs);
                    }
                    m_OutCam.WriteLine(strHead);
                }
                else
                    m_OutCam.WriteLine("%Repere_{0}_{1}", m_Cam.Heads["COM_NAM"], m_Cam.Heads["PCE_NAM"]);

                EcrireLigne("G71G01");
                EcrireLigne("G90");
                EcrireLigne("G53");
                EcrireLigne("M23 M25");
                EcrireLigne("M33 M34");
                EcrireLigne("M13");
                EcrireLigne("P136={0}", S11 - 10);
                EcrireLigne("M36 M37");
                // The target is computed while m_iLig still holds this line's number n. G74
                // becomes n+1 and P120=1 becomes n+2, so the jump lands on the ':G00' line at n+3
                // and skips the homing.
                EcrireLigne("$IF P120==1 $GOTO N{0}", m_iLig + 3);
                EcrireLigne("G74 Y1 Z1 W1 A1 B1 C1");
                EcrireLigne("P120=1");
                EcrireLigne(":G00Y{0:F2} Z{1:F2} W{2:F2}", Setup.Y1, Setup.Z1, Setup.W1);
                EcrireLigne("G00 B0.00");
                EcrireLigne("G00 C{0:F2}", sa);
                EcrireLigne("G00 Y{0:F2}", sa / 2);
            }

            if (Setup.Format == 5)
            {
                EcrireLigne(";OPERATOR SETUP INFORMATION");
                double goX;

                if (!string.IsNullOrEmpty(m_Cam.Heads["BAR_BON"]))
                {
                    EcrireLigne(";{0}", m_Cam.Heads["BAR_BON"] + "_" + m_Cam.Heads["BAR_ORD"]);
                    string strHead = ";Bar_";
                    for (int i = 0; i < m_Cam.Items.Count; i++)
                    {
                        if (i == 0)
                            strHead += m_Cam.Items[i].aff;

                        strHead += ("_" + m_Cam.Items[i].rs);
                    }
                    EcrireLigne(strHead);
                }
                else
                {
                    EcrireLigne(";{0}", dlg.prg);
                    EcrireLigne(";Contract {0}", m_Cam.Heads["COM_NAM"]);
                    EcrireLigne(";Part     {0}", m_Cam.Heads["PCE_NAM"]);
                }
                EcrireLigne(";{0}    {1}", "Shape", m_Cam.Heads["PCE_PRF"]);
                EcrireLigne(";{0}   {1}", "Length", m_Cam.Heads["PCE_LEN"]);
                EcrireLigne(";{0}", "Tooling");
                EcrireLigne(";        Y      Z      W");
                // Each row shows the configured size for tool 1, 2 or 3 on the Y, Z and W faces,
                // or 0 when dlg.ToolUsed reports it unused. The second argument follows the face
                // index, so 0 is Y, 2 is Z and 1 is W. The first argument is the pass.
                EcrireLigne(";#{0} {1,6:F1} {2,6:F1} {3,6:F1}    ", 1,
                    dlg.ToolUsed(0, 0, 1) ? Convert.ToDouble(Setup.Y1_1) : 0,
                    dlg.ToolUsed(0, 2, 1) ? Convert.ToDouble(Setup.Z1_1) : 0,
                    dlg.ToolUsed(0, 1, 1) ? Convert.ToDouble(Setup.W1_1) : 0);
                EcrireLigne(";#{0} {1,6:F1} {2,6:F1} {3,6:F1}    ", 2,
                    dlg.ToolUsed(0, 0, 2) ? Convert.ToDouble(Setup.Y1_2) : 0,
                    dlg.ToolUsed(0, 2, 2) ? Convert.ToDouble(Setup.Z1_2) : 0,
                    dlg.ToolUsed(0, 1, 2) ? Convert.ToDouble(Setup.W1_2) : 0);
                EcrireLigne(";#{0} {1,6:F1} {2,6:F1} {3,6:F1}    ", 3,
                    dlg.ToolUsed(0, 0, 3) ? Convert.ToDouble(Setup.Y1_3) : 0,
                    dlg.ToolUsed(0, 2, 3) ? Convert.ToDouble(Setup.Z1_3) : 0,
                    dlg.ToolUsed(0, 1, 3) ? Convert.ToDouble(Setup.W1_3) : 0);

				// When there is more than one pass, the second pass's tools are listed, numbered 1
				// to 3 again.
				if (dlg.NbPassage > 1)
				{
					EcrireLigne(";#{0} {1,6:F1} {2,6:F1} {3,6:F1}    ", 1,
						dlg.ToolUsed(1, 0, 1) ? Convert.ToDouble(Setup.Y2_1) : 0,
						dlg.ToolUsed(1, 2, 1) ? Convert.ToDouble(Setup.Z2_1) : 0,
						dlg.ToolUsed(1, 1, 1) ? Convert.ToDouble(Setup.W2_1) : 0);
					EcrireLigne(";#{0} {1,6:F1} {2,6:F1} {3,6:F1}    ", 2,
						dlg.ToolUsed(1, 0, 2) ? Convert.ToDouble(Setup.Y2_2) : 0,
						dlg.ToolUsed(1, 2, 2) ? Convert.ToDouble(Setup.Z2_2) : 0,
						dlg.ToolUsed(1, 1, 2) ? Convert.ToDouble(Setup.W2_2) : 0);
					EcrireLigne(";#{0} {1,6:F1} {2,6:F1} {3,6:F1}    ", 3,
						dlg.ToolUsed(1, 0, 3) ? Convert.ToDouble(Setup.Y2_3) : 0,
						dlg.ToolUsed(1, 2, 3) ? Convert.ToDouble(Setup.Z2_3) : 0,
						dlg.ToolUsed(1, 1, 3) ? Convert.ToDouble(Setup.W2_3) : 0);
				}

                EcrireLigne("G710");
                EcrireLigne("G90");
                EcrireLigne("_ZTR");
                // 'P' sections use the fixed 320.67. Otherwise the value is 304.8 plus half of sb,
                // for example sb 200 gives 404.80.
                if (cat == 'P')
                    goX = 320.67;
                else
                    goX = 304.8 + sb / 2;
                EcrireLigne("G0W{0:F2}M19", goX);
                EcrireLigne("M18");

                EcrireLigne("_ZT({0:F1})", sa + 25);
				EcrireLigne("G00Y{0:F0}Z{1:F0}W{2:F0}", sa / 2, Setup.Z1, Setup.W1);

				EcrireLigne("H1={0:F2}", m_Cam.Shape.pds);
				EcrireLigne("H2={0:F2}", sa);
				EcrireLigne("H7={0:F2}", sb);
				// The thickness registers are written only when positive, so a shape with tb 0
				// gets no H12 line.
				if (ta > 0)
					EcrireLigne("H11={0:F2}", ta);
				if (tb > 0)
					EcrireLigne("H12={0:F2}", tb);

                // Speed and feed for each used tool come from GetSpeed with the normal attribute.
                // Y tools take slots 1 to 3, Z tools 4 to 6 and W tools 7 to 9.
                if (dlg.ToolUsed(0, 0, 1))
                {
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Y1_1), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 1, v.vitesse, v.avance);
                }
                if (dlg.ToolUsed(0, 0, 2))
                {
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Y1_2), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 2, v.vitesse, v.avance);
                }
                if (dlg.ToolUsed(0, 0, 3))
                {
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Y1_3), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 3, v.vitesse, v.avance);
                }

                if (dlg.ToolUsed(0, 2, 1))
                {
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Z1_1), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 4, v.vitesse, v.avance);
                }
                if (dlg.ToolUsed(0, 2, 2))
                {
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Z1_2), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 5, v.vitesse, v.avance);
                }
                if (dlg.ToolUsed(0, 2, 3))
                {
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Z1_3), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 6, v.vitesse, v.avance);
                }

                if (dlg.ToolUsed(0, 1, 1))
                {
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.W1_1), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 7, v.vitesse, v.avance);
                }
                if (dlg.ToolUsed(0, 1, 2))
                {
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.W1_2), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 8, v.vitesse, v.avance);
                }
                if (dlg.ToolUsed(0, 1, 3))
                {
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.W1_3), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 9, v.vitesse, v.avance);
                }
            }

			if (Setup.Format == 6)
			{
				// ordre des faces à percer
				// Pour le 227 ce n'est pas le même qu'habituellement
				ordre = new int[] { 0, 2, 1, 3 };

				EcrireLigne(";OPERATOR SETUP INFORMATION");
				if (!string.IsNullOrEmpty(m_Cam.Heads["BAR_BON"]))
				{
					EcrireLigne(";{0}", m_Cam.Heads["BAR_BON"] + "_" + m_Cam.Heads["BAR_ORD"]);
					string strHead = ";Bar_";
					for (int i = 0; i < m_Cam.Items.Count; i++)
					{
						if (i == 0)
							strHead += m_Cam.Items[i].aff;

						strHead += ("_" + m_Cam.Items[i].rs);
					}
					EcrireLigne(strHead);
				}
				else
				{
					EcrireLigne(";{0}", dlg.prg);
					EcrireLigne(";Contract {0}", m_Cam.Heads["COM_NAM"]);
					EcrireLigne(";Part     {0}", m_Cam.Heads["PCE_NAM"]);
				}
				EcrireLigne(";{0}    {1}", "Shape", m_Cam.Heads["PCE_PRF"]);
				EcrireLigne(";{0}   {1}", "Length", m_Cam.Heads["PCE_LEN"]);
				EcrireLigne(";{0}", "Tooling");
				EcrireLigne(";        Y      Z      W");
				// Format 6 lists five tools per face and prints the configured strings as they
				// are, with "0.0" for unused tools. The extra true argument is passed to every
				// ToolUsed call here.
				EcrireLigne(";#{0} {1,6} {2,6} {3,6}    ", 1,
					dlg.ToolUsed(0, 0, 1, true) ? Setup.Y1_1 : "0.0",
					dlg.ToolUsed(0, 2, 1, true) ? Setup.Z1_1 : "0.0",
					dlg.ToolUsed(0, 1, 1, true) ? Setup.W1_1 : "0.0");
				EcrireLigne(";#{0} {1,6} {2,6} {3,6}    ", 2,
					dlg.ToolUsed(0, 0, 2, true) ? Setup.Y1_2 : "0.0",
					dlg.ToolUsed(0, 2, 2, true) ? Setup.Z1_2 : "0.0",
					dlg.ToolUsed(0, 1, 2, true) ? Setup.W1_2 : "0.0");
				EcrireLigne(";#{0} {1,6} {2,6} {3,6}    ", 3,
					dlg.ToolUsed(0, 0, 3, true) ? Setup.Y1_3 : "0.0",
					dlg.ToolUsed(0, 2, 3, true) ? Setup.Z1_3 : "0.0",
					dlg.ToolUsed(0, 1, 3, true) ? Setup.W1_3 : "0.0");
				EcrireLigne(";#{0} {1,6} {2,6} {3,6}    ", 4,
					dlg.ToolUsed(0, 0, 4, true) ? Setup.Y2_1 : "0.0",
					dlg.ToolUsed(0, 2, 4, true) ? Setup.Z2_1 : "0.0",
					dlg.ToolUsed(0, 1, 4, true) ? Setup.W2_1 : "0.0");
				EcrireLigne(";#{0} {1,6} {2,6} {3,6}    ", 5,
					dlg.ToolUsed(0, 0, 5, true) ? Setup.Y2_2 : "0.0",
					dlg.ToolUsed(0, 2, 5, true) ? Setup.Z2_2 : "0.0",
					dlg.ToolUsed(0, 1, 5, true) ? Setup.W2_2 : "0.0");

				EcrireLigne("G710");
				EcrireLigne("G90");

				// '^' binds tighter than '&&', so a 'U' section with exactly one of sym_x and
				// sym_y set gets 15. Otherwise 'I' and 'T' get sb / 2 and the rest get sb - ta /
				// 2; for example sb 100 and ta 10 give 95.
				if (cat == 'U' && m_Cam.sym_x ^ m_Cam.sym_y)
					EcrireLigne("H13=15");
				else
					EcrireLigne("H13={0}", cat == 'I' || cat == 'T' ? sb / 2 : sb - ta / 2);
				EcrireLigne("G0Y{0:F0}Z{1:F0}W{2:F0}", sa / 2, Setup.Z1, Setup.W1);

				EcrireLigne("H2={0:F2}", sa);
				EcrireLigne("M72");
				EcrireLigne("H7={0:F2}", sb);
				EcrireLigne("H1={0:F2}", m_Cam.Shape.pds);
				if (ta > 0)
					EcrireLigne("H11={0:F2}", ta);
				if (tb > 0)
					EcrireLigne("H12={0:F2}", tb);

				// Slot numbers are fixed per tool: 11 to 15 for Y, 21 to 25 for Z, and 31, 32, 33,
				// 42, 53 for W.
				if (dlg.ToolUsed(0, 0, 1))
				{
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Y1_1), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 11, v.vitesse, v.avance);
				}
				if (dlg.ToolUsed(0, 0, 2))
				{
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Y1_2), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 12, v.vitesse, v.avance);
				}
				if (dlg.ToolUsed(0, 0, 3))
				{
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Y1_3), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 13, v.vitesse, v.avance);
				}
				if (dlg.ToolUsed(0, 0, 4))
				{
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Y2_1), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 14, v.vitesse, v.avance);
				}
				if (dlg.ToolUsed(0, 0, 5))
				{
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Y2_2), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 15, v.vitesse, v.avance);
				}

				if (dlg.ToolUsed(0, 2, 1))
				{
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Z1_1), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 21, v.vitesse, v.avance);
				}
				if (dlg.ToolUsed(0, 2, 2))
				{
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Z1_2), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 22, v.vitesse, v.avance);
				}
				if (dlg.ToolUsed(0, 2, 3))
				{
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Z1_3), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 23, v.vitesse, v.avance);
				}
				if (dlg.ToolUsed(0, 2, 4))
				{
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Z2_1), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 24, v.vitesse, v.avance);
				}
				if (dlg.ToolUsed(0, 2, 5))
				{
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.Z2_2), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 25, v.vitesse, v.avance);
				}

				if (dlg.ToolUsed(0, 1, 1))
				{
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.W1_1), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 31, v.vitesse, v.avance);
				}
				if (dlg.ToolUsed(0, 1, 2))
				{
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.W1_2), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 32, v.vitesse, v.avance);
				}
				if (dlg.ToolUsed(0, 1, 3))
				{
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.W1_3), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 33, v.vitesse, v.avance);
				}
				if (dlg.ToolUsed(0, 1, 4))
				{
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.W2_1), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 42, v.vitesse, v.avance);
				}
				if (dlg.ToolUsed(0, 1, 5))
				{
					VitesseDef v = GetSpeed(Convert.ToDouble(Setup.W2_2), HoleType.normal);
					EcrireLigne("S{0}={1:F0}F{2:F0}", 53, v.vitesse, v.avance);
				}
			}
            //*** DEBUT COMMUN

            if (!dlg.barre || !dlg.tec)
            {
                // For a piece, or a bar without tec, only the first Coupe line is examined, and
                // the loop stops there whatever that line is. If it is an affranch trim it is cut
                // here, before any other motion, and deltaM24 is taken from its angle.
                if (dlg.NbPasseCut == 1 || dlg.NumPasse == 0)
	                for (int iz = 0; iz < dlg.Lignes.Count; iz++)
	                {
	                    if (dlg.Lignes[iz].typ == Operation.Coupe)
	                    {
	                        if (dlg.Lignes[iz].affranch)
	                        {
	                            EcrireCoupe(dlg.NumPasse, dlg.Lignes[iz]);
	                            // For example sa 200 at -30 degrees gives 200 * tan(30) ≈ 115.5.
	                            deltaM24 = sa * Math.Tan(Math.Abs(dlg.Lignes[iz].ang * Math.PI / 180));
	                        }
	                        // On a later cut pass curX becomes -1. Unless a cut resets it, the
	                        // trailer then treats it as below 1 and falls back to dlg.len.
	                        if (dlg.NumPasse > 0)
	                            curX = -1;
	                        break;
	                    }
	                }
            }

            // With the second zero selected, Formats 2, 3 and 5 add an operator stop with message
            // Ppc7. The other formats handle it below or not at all.
            if (dlg.Zero)
            {
                if (Setup.Format == 2)
                    EcrireLigne("M01 {0}", rm.GetString("Ppc7"));

                if (Setup.Format == 3)
                {
                    EcrireLigne("MSG(\"{0}\")", rm.GetString("Ppc7"));
                    EcrireLigne("M01");
                    EcrireLigne("MSG(\"\")");
                }

                if (Setup.Format == 5)
                    EcrireLigne("M01;(\"{0}\")", rm.GetString("Ppc7"));
            }

            if (Setup.Format == 0)
            {
                EcrireLigne("M00 ({0})", rm.GetString("Ppc6"));
                EcrireLigne("M11");
                EcrireLigne("M22");
                EcrireLigne("F1=32000");
                EcrireLigne("G92X0");
                // Format 0 moves 450 short of the chosen zero, then sets lastX directly to the
                // zero instead of going through PositionX, so the next PositionX compares against
                // it.
                EcrireLigne("X{0:F1}", dlg.Zero ? Setup.zero2 - 450 : Setup.zero1 - 450);
                
                if (!dlg.Zero)
            	{
            		EcrireLigne("L81");
            		lastX = Setup.zero1;
            	}
            	else
            	{
            		EcrireLigne("M00 ({0})", rm.GetString("Ppc7"));
            		EcrireLigne("L90");
            		lastX = Setup.zero2;
            	}
            	EcrireLigne("G92 X{0:F2}", lastX);
            	EcrireLigne("F1=32000");
            }

            if (Setup.Format == 1)
            {
                m_OutCam.WriteLine();
                // Tool sizes are converted from their strings and written with no decimals.
                m_OutCam.WriteLine("(P111={0:F0},P112={1:F0},P113={2:F0})", Convert.ToDouble(Setup.W1_1), Convert.ToDouble(Setup.W1_2), Convert.ToDouble(Setup.W1_3));
                m_OutCam.WriteLine("(P121={0:F0},P122={1:F0},P123={2:F0})", Convert.ToDouble(Setup.Y1_1), Convert.ToDouble(Setup.Y1_2), Convert.ToDouble(Setup.Y1_3));
                m_OutCam.WriteLine("(P131={0:F0},P132={1:F0},P133={2:F0})", Convert.ToDouble(Setup.Z1_1), Convert.ToDouble(Setup.Z1_2), Convert.ToDouble(Setup.Z1_3));
                m_OutCam.WriteLine();

                EcrireLigne("M10");
                m_OutCam.WriteLine();
            }

            if (Setup.Format == 2)
            {
                EcrireLigne("M00 ({0})", rm.GetString("Ppc6"));
            	EcrireLigne("M22");
            	EcrireLigne("@360 R10 K1");
            	EcrireLigne("G00 G90 X=R10");
            	EcrireLigne("G91 F{0:F0}", vitesse);
                // This move runs under G91, so it is written as a relative distance. G90 follows
                // once the subroutine call is done.
                PositionX(dlg.Zero ? Setup.zero2 - 450 : Setup.zero1 - 450);
            	if (!dlg.Zero)
            		EcrireLigne("L1");
            	else
            		EcrireLigne("L2");
            	EcrireLigne("G90 F{0:F0}", vitesse);
            }

            if (Setup.Format == 3)
            {
                EcrireLigne("MSG(\"{0}\")", rm.GetString("Ppc6"));
                EcrireLigne("M00");
                EcrireLigne("MSG(\"\")");

                // The Format 3 measuring block runs only when Setup.palpage is above 1.
                if (Setup.palpage > 1)
                {
                    EcrireLigne("M22");
                    EcrireLigne("G04F2");
                    EcrireLigne("M23");
                    EcrireLigne("G04F2");
                    EcrireLigne("R61={0:F1}", sa);
                    EcrireLigne("PH_MESSEN");
                }

                EcrireLigne("M22");
                EcrireLigne("L25");
                EcrireLigne("G91");
                // Format 3 moves 100 short of the chosen zero, then passes the zero itself to L74.
                PositionX(dlg.Zero ? Setup.zero2 - 100 : Setup.zero1 - 100);
                EcrireLigne("G90");
                EcrireLigne("L74({0:F1})", dlg.Zero ? Setup.zero2 : Setup.zero1);
            }

            if (Setup.Format == 4)
            {
                EcrireLigne(":(MSG \"{0}\")", rm.GetString("Ppc6"));
                EcrireLigne("M00");
                EcrireLigne("(MSG \"\")");
                EcrireLigne("F{0}", vitesse);
                EcrireLigne("M22");
                EcrireLigne("G92 X0");
                EcrireLigne("X750");
                EcrireLigne("M10");
                EcrireLigne("G74 X1");
                EcrireLigne("G92 X{0:F1}", dlg.Zero ? Setup.zero2 : Setup.zero1);
                EcrireLigne("M24");
                EcrireLigne("G04 K2");
                // Format 4 turns M24 on in its header, so the first line below pos_M24 will write
                // M25.
                m24 = true;
            }

            if (Setup.Format == 5)
            {
                EcrireLigne("M00;(\"{0}\")", rm.GetString("Ppc6"));
                EcrireLigne("$P_UIFR[1,Y,TR]=0 $P_UIFR[1,Z,TR]=0 $P_UIFR[1,W,TR]=0");
                EcrireLigne("G500");
                EcrireLigne("M50");
                EcrireLigne("_XREF(0,{0:F2},{1:F2})", sb / 2, ta);

                // M58 is written only for 'I' sections taller than 160.
                if (cat == 'I' && sa > 160)
                    EcrireLigne("M58");

                EcrireLigne("G90");
                EcrireLigne("ACC[X]=100");
                EcrireLigne("G01F{0}", vitesse);
            }

            if (Setup.Format == 6)
            {
                EcrireLigne("M00;(\"{0}\")", rm.GetString("Ppc6"));
                EcrireLigne("M50");
                EcrireLigne("$P_UIFR[1,Y,TR]=0 $P_UIFR[1,Z,TR]=0 $P_UIFR[1,W,TR]=0");
                EcrireLigne("G500");
                
                // A 'U' section with no saw offset gets its Y frame shift from input 3 divided by
                // 10, then G54.
                if (cat == 'U' && Setup.offsetScie == 0)
                {
                    EcrireLigne("$P_UIFR[1, Y, TR] = ($A_INA[3] / 10)");
                    EcrireLigne("G54");
                }

                EcrireLigne("_XREF(0,{0:F2},{1:F2})", sb / 2 + Setup.W1, ta);
                EcrireLigne("G90");
                EcrireLigne("ACC[X]=80");
                EcrireLigne("G01F{0}", vitesse);
            }

            // Threshold for M24. It equals Setup.M24 plus deltaM24 when dlg.Zero is false, and
            // plus sb when it is true. For example M24 1000 and deltaM24 115.5 give 1115.5.
            double pos_M24 = Setup.M24;
            if (!dlg.Zero)
                pos_M24 += deltaM24;
            else
                pos_M24 += sb;

            // One walk over all lines per pass. OldPos keeps the last position per face so
            // unchanged faces are not repositioned. palpPos starts far away (99999) so the first
            // Format 5 or 6 probe passes its distance test.
            for (int pass = 0; pass < dlg.NbPassage; pass++)
            {
                int iz = 0;
                double[] OldPos = new double[4];
                double[] palpPos = new double[] { 0, 99999, 99999 };

                    for (; iz < dlg.Lignes.Count; iz++)
                    {
                        // With several passes, a stop message carrying the pass number is written
                        // at the start of every pass, including the first. Formats 2, 3 and 5 and
                        // above also re-enable M22 or M50 if m23 was cleared.
                        if (dlg.NbPassage > 1 && iz == 0)
                        {
                            if (Setup.Format == 0)
                                EcrireLigne("M00 (" + rm.GetString("Ppc10") + ")", pass + 1);

                            if (Setup.Format == 1)
                                EcrireLigne("MSG (\"" + rm.GetString("Ppc10") + "\")", pass + 1);

                            if (Setup.Format == 2)
                            {
                                EcrireLigne("G00 Z{0:F0} W{1:F0}", sb + 100, sb + 100);
                                EcrireLigne("M00 (" + rm.GetString("Ppc10") + ")", pass + 1);

                                if (!m23)
                                {
                                    PositionX(lastPos + Setup.M22);
                                    EcrireLigne("M22");
                                    m23 = true;
                                }
                            }

                            if (Setup.Format == 3)
                            {
                                EcrireLigne("G00Y1={0:F0}Z1={1:F0}W1={2:F0}", sa / 2, sb + 100, sb + 100);
                                // Format 3 moves to the first line's X only on later passes. The
                                // first pass starts from the zero block.
                                if (pass > 0)
                                    PositionX(dlg.Lignes[iz].x);
                                EcrireLigne("M1=5M2=5M3=5");
                                EcrireLigne("MSG(\"" + rm.GetString("Ppc10") + "\")", pass + 1);
                                EcrireLigne("M00");
                                EcrireLigne("MSG(\"\")");

                                if (!m23)
                                {
                                    PositionX(dlg.len + Setup.M23);
                                    EcrireLigne("M22");
                                    EcrireLigne("L25");
                                    m23 = true;
                                }
                            }

                            if (Setup.Format == 4)
                            {
                                if (arret_foret)
                                {
                                    EcrireLigne("M5.S2");
                                    EcrireLigne("M5.S3");
                                    EcrireLigne("M5.S4");
                                }

                                EcrireLigne("G00 Y{0:F2} Z{1:F2} W{2:F2}", sa / 2, Setup.Z1, Setup.W1);
                                EcrireLigne("(MSG \"" + rm.GetString("Ppc10") + "\")", pass + 1);
                                EcrireLigne("M00");
                                EcrireLigne("(MSG \"\")");
                            }

							if (Setup.Format >= 5)
							{
								EcrireLigne("G00Y{0:F0}Z{1:F0}W{2:F0}", sa / 2, sb + 100, sb + 100);
								EcrireLigne("M00;(\"" + rm.GetString("Ppc10") + "\")", pass + 1);
								if (!m23)
								{
									PositionX(dlg.len + Setup.M23);
									EcrireLigne("M50");
									m23 = true;
								}
							}

                        }

                        // '&&' binds tighter than '||', so this block applies to every Percage and
                        // Marquage line, and to Coupe lines only when they are not affranch and
                        // belong to a piece or a single-item, single-quantity bar without tec.
                        if (dlg.Lignes[iz].typ == Operation.Percage || dlg.Lignes[iz].typ == Operation.Marquage ||
                           dlg.Lignes[iz].typ == Operation.Coupe && (!dlg.barre || m_Cam.Items.Count == 1 && m_Cam.Items[0].qte == 1 && !dlg.tec) && !dlg.Lignes[iz].affranch)
                        {

                            // Holes take part only in their own pass. Markings and cuts update the
                            // clamp states in every pass.
                            if (dlg.Lignes[iz].passe == pass || dlg.Lignes[iz].typ != Operation.Percage)
                            {
                                // Going back below pos_M24 while M24 is on turns it off (M25, or
                                // M53 in Formats 5 and 6, plus L25 in Format 3). X is moved there
                                // first only if some X has already been output.
                                if (dlg.Lignes[iz].x <= pos_M24 && m24 && Setup.Format != 1)
                                {
                                    m24 = false;
                                    if (lastX != 0)
                                        PositionX(pos_M24);
                                    if (Setup.Format == 3)
                                        EcrireLigne("L25");

                                    if (Setup.Format >= 5)
                                        EcrireLigne("M53");
                                    else
                                        EcrireLigne("M25");
                                }

                                // Formats 0, 2, 3, 5 and 6 also turn M28 and M26 off when X drops
                                // below their thresholds. Formats 5 and 6 write only the off code,
                                // without a move.
                                if (Setup.Format != 1 && Setup.Format != 4)
                                {
                                    if (dlg.Lignes[iz].x <= Setup.M28 & m28)
                                    {
                                        m28 = false;
                                        if (Setup.Format >= 5)
                                            EcrireLigne("M57");
                                        else
                                        {
                                            PositionX(Setup.M28);
                                            EcrireLigne("M29");
                                        }
                                    }

                                    if (dlg.Lignes[iz].x <= Setup.M26 && m26)
                                    {
                                        m26 = false;
                                        if (Setup.Format >= 5)
                                            EcrireLigne("M55");
                                        else
                                        {
                                            PositionX(Setup.M26);
                                            EcrireLigne("M27");
                                        }
                                    }
                                }

                                // The first line beyond the zero plus 10, with nothing yet
                                // switched on, triggers the start-up sequence outside Format 6:
                                // move to zero + 10, probe once, switch on M26 and M28 where the
                                // format has them, and switch on M24 when the zero lies beyond
                                // pos_M24.
                                if (dlg.Lignes[iz].x > Setup.zero1 + 10 && !dlg.Zero ||
                                    dlg.Lignes[iz].x > Setup.zero2 + 10 && dlg.Zero)
                                {
                                    if (!m26 && !m28 && !m24 && Setup.Format != 6)
                                    {
                                        PositionX(dlg.Zero ? Setup.zero2 + 10 : Setup.zero1 + 10);
                                        if (Setup.palpage > 0 && palp21)
                                            EcrirePalpage();

                                        if (Setup.Format != 1 && Setup.Format != 4 && Setup.Format != 6)
                                        {
                                            if (Setup.Format >= 5)
                                                EcrireLigne("M54");
                                            else
                                                EcrireLigne("M26");
                                            m26 = true;

                                            if (Setup.Format >= 5)
                                                EcrireLigne("M56");
                                            else
                                                EcrireLigne("M28");
                                            m28 = true;
                                        }

                                        if ((dlg.Zero ? Setup.zero2 : Setup.zero1) > pos_M24)
                                        {
                                            if (Setup.Format >= 5)
                                                EcrireLigne("M52");
                                            else if (Setup.Format != 1)
                                                EcrireLigne("M24");

                                            if (Setup.Format == 3)
                                                EcrireLigne("L24");

                                            m24 = true;
                                        }

                                        palp21 = false;
                                    }
                                }

                                if (Setup.Format != 1 && Setup.Format != 4 && Setup.Format != 6)
                                {
                                    // Rising past Setup.M26 with nothing on switches the states on
                                    // in order just before the line. M26 comes first, then M28 and
                                    // M24 if X is already past their thresholds. The first probe
                                    // happens here if it has not been done yet.
                                    if (dlg.Lignes[iz].x >= Setup.M26 && !m26 && !m24 && !m28)
                                    {
                                        PositionX(dlg.Lignes[iz].x - 1);
                                        if (Setup.palpage > 0 && palp21)
                                            EcrirePalpage();

                                        if (Setup.Format >= 5)
                                            EcrireLigne("M54");
                                        else
                                            EcrireLigne("M26");
                                        m26 = true;
                                        palp21 = false;

                                        if (dlg.Lignes[iz].x >= Setup.M28 && !m28)
                                        {
                                            m28 = true;
                                            if (Setup.Format >= 5)
                                                EcrireLigne("M56");
                                            else
                                                EcrireLigne("M28");
                                        }

                                        if (dlg.Lignes[iz].x >= pos_M24 && !m24)
                                        {
                                            m24 = true;
                                            if (Setup.Format >= 5)
                                                EcrireLigne("M52");
                                            else
                                                EcrireLigne("M24");

                                            if (Setup.Format == 3)
                                                EcrireLigne("L24");
                                        }
                                    }

                                    if (dlg.Lignes[iz].x >= Setup.M28 && !m28 && !m24)
                                    {
                                        m28 = true;
                                        if (Setup.Format >= 5)
                                            EcrireLigne("M56");
                                        else
                                        {
                                            PositionX(Setup.M28);
                                            EcrireLigne("M28");
                                        }
                                    }
                                }

                                if (Setup.Format != 1)
                                {
                                    // M24 turns on when X crosses pos_M24, and M23 turns off once
                                    // X reaches len + Setup.M23. For example a length of 6000 with
                                    // M23 of -200 turns it off at 5800.
                                    if (dlg.Lignes[iz].x >= pos_M24 && !m24)
                                    {
                                        m24 = true;
                                        PositionX(pos_M24);
                                        if (Setup.Format >= 5)
                                            EcrireLigne("M52");
                                        else
                                            EcrireLigne("M24");

                                        if (Setup.Format == 3)
                                            EcrireLigne("L24");
                                    }

                                    if (dlg.Lignes[iz].x >= dlg.len + Setup.M23 & m23)
                                    {
                                        m23 = false;
                                        PositionX(dlg.len + Setup.M23);
                                        if (Setup.Format >= 5)
                                            EcrireLigne("M51");
                                        else
                                            EcrireLigne("M23");
                                    }
                                }

                                if (Setup.Format != 1 && Setup.Format != 4 && Setup.Format != 6)
                                {
                                    // Near the far end, M26 and M28 turn off at len plus their
                                    // offsets. Formats 0, 2 and 3 move there first; Formats 5 and
                                    // 6 write only the code.
                                    if (dlg.Lignes[iz].x >= dlg.len + Setup.M26 && m26)
                                    {
                                        m26 = false;
                                        if (Setup.Format >= 5)
                                            EcrireLigne("M55");
                                        else
                                        {
                                            PositionX(dlg.len + Setup.M26);
                                            EcrireLigne("M27");
                                        }
                                    }

                                    if (dlg.Lignes[iz].x >= dlg.len + Setup.M28 & m28)
                                    {
                                        m28 = false;
                                        if (Setup.Format >= 5)
                                            EcrireLigne("M57");
                                        else
                                        {
                                            PositionX(dlg.len + Setup.M28);
                                            EcrireLigne("M29");
                                        }
                                    }
                                }

                                // If nothing has probed yet and M26 is off, the first line at X ≥
                                // 0 probes just before itself, at x - 1.
                                if (palp21 && !m26 && dlg.Lignes[iz].x >= 0 && Setup.Format != 1 && Setup.Format != 4 && Setup.Format != 6)
                                {
                                    PositionX(dlg.Lignes[iz].x - 1);
                                    if (Setup.palpage > 0 && palp21)
                                        EcrirePalpage();
                                    palp21 = false;
                                }
                            }
                        }

                        switch (dlg.Lignes[iz].typ)
                        {
                            case Operation.Percage:
                                if (dlg.Lignes[iz].passe != pass)
                                    break;

                                // X is output only when the hole position changes. lastPos tracks
                                // it across the switch.
                                if (dlg.Lignes[iz].x != lastPos)
                                {
                                    PositionX(dlg.Lignes[iz].x);
                                    lastPos = dlg.Lignes[iz].x;
                                }

                                if (simultane && dlg.NumPasse == 0)
                                {
                                    LigneCollection[] ligUsinages = new LigneCollection[4];
                                    bool[] bNormals = new bool[] { true, true, true, true };
                                    int tet;

                                    for (tet = 0; tet < 4; tet++)
                                        ligUsinages[tet] = new LigneCollection();

                                    // Collects every consecutive hole at the same X and pass into
                                    // one list per niv. A face is marked non-normal as soon as any
                                    // of its holes is not absolu. The loop stops one line past the
                                    // group, so iz-- lets the outer iz++ resume on the first
                                    // unused line.
                                    for (; iz < dlg.Lignes.Count &&
                                        lastPos == dlg.Lignes[iz].x &&
                                        dlg.Lignes[iz].typ == Operation.Percage &&
                                        dlg.Lignes[iz].passe == pass; iz++)
                                    {
                                        ligUsinages[dlg.Lignes[iz].niv].Insert(ligUsinages[dlg.Lignes[iz].niv].Count, dlg.Lignes[iz]);
                                        if (dlg.Lignes[iz].per.attr != HoleType.absolu)
                                            bNormals[dlg.Lignes[iz].niv] = false;
                                    }
                                    iz--;

                                    if (Setup.Format >= 5)
                                    {
                                        bool pal;

                                        pal = false;
                                        // Formats 5 and 6 probe face 1 of an 'I' section when it
                                        // has non-absolu holes and X has moved more than zero1
                                        // since its last probe. The probe needs remaining length
                                        // above 200 plus the head offsets: for head 1 with
                                        // offsetT2 50 and offsetT3 -30 that is 280, so lastPos
                                        // 5800 on a length of 6000 skips it.
                                        if (Setup.palpage > 0 && cat == 'I' && !bNormals[1] && ligUsinages[1].Count > 0 && Math.Abs(lastPos - palpPos[1]) > Setup.zero1)
                                        {
                                            double dist = 200;
                                            tet = ligUsinages[1][0].tete;
                                            if (tet == 0)
                                                dist += Math.Abs(Setup.offsetT1) + Math.Abs(Setup.offsetT2) + Math.Abs(Setup.offsetT3);
                                            if (tet == 1)
                                                dist += Math.Abs(Setup.offsetT2) + Math.Abs(Setup.offsetT3);
                                            if (dlg.len - lastPos > dist)
                                            {
                                                EcrireLigne("G500");
                                                pal = true;
                                                un_palpage(2);
                                                palpPos[1] = lastPos;
                                            }
                                        }

                                        // Same test for face 2, probed through un_palpage(3). G500
                                        // is written only if face 1 did not already write it.
                                        if (Setup.palpage > 0 && cat == 'I' && !bNormals[2] && ligUsinages[2].Count > 0 && Math.Abs(lastPos - palpPos[2]) > Setup.zero1)
                                        {
                                            double dist = 200;
                                            tet = ligUsinages[2][0].tete;
                                            if (tet == 0)
                                                dist += Math.Abs(Setup.offsetT1) + Math.Abs(Setup.offsetT2) + Math.Abs(Setup.offsetT3);
                                            if (tet == 1)
                                                dist += Math.Abs(Setup.offsetT2) + Math.Abs(Setup.offsetT3);
                                            if (dlg.len - lastPos > dist)
                                            {
                                                if (!pal) EcrireLigne("G500");
                                                pal = true;
                                                un_palpage(3);
                                                palpPos[2] = lastPos;
                                            }
                                        }

                                        // After probing, Y returns to centre when face 0 has no
                                        // holes, or always in Format 6, and G54 restores the
                                        // frame.
                                        if (pal)
                                        {
                                            if (ligUsinages[0].Count == 0 || Setup.Format == 6)
                                                EcrireLigne("G00Y{0:F2}", sa / 2);
                                            EcrireLigne("G54");
                                        }
                                    }

                                    if (Setup.Format == 6)
                                    {
                                        // Format 6 takes each face's head from its first hole and
                                        // turns M54 and M56 on when M23 and M24 are on. It turns
                                        // M55 off once the remaining length is under Setup.M26,
                                        // then writes any head change.
                                        if (ligUsinages[0].Count > 0) tete[0] = ligUsinages[0][0].tete + 1;
                                        if (ligUsinages[1].Count > 0) tete[1] = ligUsinages[1][0].tete + 1;
                                        if (ligUsinages[2].Count > 0) tete[2] = ligUsinages[2][0].tete + 1;

                                        if (!m26 && m23)
                                        {
                                            EcrireLigne("M54");
                                            m26 = true;
                                        }

                                        if (!m28 && m24)
                                        {
                                            EcrireLigne("M56");
                                            m28 = true;
                                        }

                                        if (m26 && dlg.len - lastPos < Setup.M26)
                                        {
                                            EcrireLigne("M55");
                                            m26 = false;
                                        }
                                        EcrireToolChange();
                                    }

                                    // Line number at the start of the group, used below as the
                                    // GOTOB target that repeats the Format 5 or 6 check block.
                                    int iLig = m_iLig;
                                    // Each round takes the first remaining hole on every face. It
                                    // positions only the faces whose Y differs from OldPos, then
                                    // drills them. For example two Y holes and one W hole take two
                                    // rounds, and only Y moves in the second.
                                    while (ligUsinages[0].Count + ligUsinages[1].Count + ligUsinages[2].Count > 0)
                                    {
                                        string strLig = "";

                                        Format1 = "";
                                        if (Setup.Format == 1)
                                            Format1 = string.Format("X{0:F2}", lastX);

                                        for (int i = 0; i < 3; i++)
                                            if (ligUsinages[ordre[i]].Count > 0 && ligUsinages[ordre[i]][0].y != OldPos[ordre[i]])
                                            {
                                                if (strLig.Length > 0 && Setup.Format == 0)
                                                    strLig += " ";
                                                if (strLig.Length == 0)
                                                    if (Setup.Format == 2 || Setup.Format == 3 || Setup.Format == 4)
                                                        strLig += "G00 ";
                                                if (Setup.Format == 0 || Setup.Format == 2 || Setup.Format == 4)
                                                    strLig += string.Format("{0}{1:F0}", face[ordre[i]], ligUsinages[ordre[i]][0].y);
                                                if (Setup.Format == 3)
                                                    strLig += string.Format("{0}1={1:F1}{2}",
                                                                            face[ordre[i]],
                                                                            ligUsinages[ordre[i]][0].y,
                                                                            palp[Setup.palpage > 0 ? ligUsinages[ordre[i]][0].niv : 3]);
                                                if (Setup.Format == 1)
                                                    Format1 += string.Format(" {0}{1:F2}", face[ordre[i]], ligUsinages[ordre[i]][0].y);
                                                OldPos[ordre[i]] = ligUsinages[ordre[i]][0].y;
                                            }
                                        if (strLig.Length > 0)
                                            EcrireLigne(strLig);

                                        for (int i = 0; i < 3; i++)
                                            if (ligUsinages[ordre[i]].Count > 0)
                                            {
                                                if (Setup.Format >= 5)
                                                {
                                                    // At formatting time m_iLig is this IF line's
                                                    // number, so N(m_iLig+2) skips the POSA line. The
                                                    // face counter is printed and then incremented.
                                                    EcrireLigne("IF {0}<>{1} GOTOF N{2}", registre[ordre[i]], o[ordre[i]]++, m_iLig + 2);
                                                    EcrireLigne("POSA[{0}]={1:F2}M{2}", face[ordre[i]], ligUsinages[ordre[i]][0].y, ligUsinages[ordre[i]][0].tool);
                                                }
                                                else
                                                    EcrirePercage(ligUsinages[ordre[i]][0]);
                                                ligUsinages[ordre[i]].RemoveAt(0);
                                            }

                                        // Formats 1 and 4 write the line accumulated in Format1
                                        // once the holes of the round are added.
                                        if (Setup.Format == 1 || Setup.Format == 4)
                                            EcrireLigne(Format1);

                                        if (Setup.Format == 5)
                                        {
                                            EcrireLigne("STOPRE");
                                            // Format 5 loops back after every round. Format 6 does
                                            // it once after all rounds, just below.
                                            EcrireLigne("IF ({0}<{1}) or ({2}<{3}) or ({4}<{5}) GOTOB N{6}", registre[0], o[0], registre[1], o[1], registre[2], o[2], iLig);
                                        }
                                    }
                                    if (Setup.Format == 6)
                                    {
                                        EcrireLigne("STOPRE");
                                        EcrireLigne("IF ({0}<{1}) or ({2}<{3}) or ({4}<{5}) GOTOB N{6}", registre[0], o[0], registre[1], o[1], registre[2], o[2], iLig);
                                    }

                                    if (Setup.Format == 4)
                                    {
                                        // Format 4 moves the first face in ordre with a positive
                                        // last position one unit further and records it, so an
                                        // equal Y next time is repositioned.
                                        for (int i = 0; i < 3; i++)
                                            if (OldPos[ordre[i]] > 0)
                                            {
                                                OldPos[ordre[i]]++;
                                                EcrireLigne("G00 {0}{1:F0}", face[ordre[i]], OldPos[ordre[i]]);
                                                break;
                                            }
                                    }
                                    // Leaves the switch. iz already points at the group's last
                                    // hole.
                                    break;
                                }

                                Format1 = "";
                                // Single-hole path: the face is positioned only when its Y
                                // changed. Format 1 folds X and the face value into Format1
                                // instead of writing a line.
                                if (dlg.Lignes[iz].y != OldPos[dlg.Lignes[iz].niv])
                                {
                                    if (Setup.Format == 0)
                                        EcrireLigne("{0}{1:F0}", face[dlg.Lignes[iz].niv], dlg.Lignes[iz].y);
                                    if (Setup.Format == 1)
                                        Format1 = string.Format("X{0:F2} {1}{2:F2}", lastX, face[dlg.Lignes[iz].niv], dlg.Lignes[iz].y);
                                    if (Setup.Format == 2 || Setup.Format == 4)
                                        EcrireLigne("G00 {0}{1:F0}", face[dlg.Lignes[iz].niv], dlg.Lignes[iz].y);
                                    if (Setup.Format == 3)
                                        EcrireLigne("G00 {0}1={1:F1}{2}",
                                                    face[dlg.Lignes[iz].niv], dlg.Lignes[iz].y,
                                                    palp[Setup.palpage > 0 ? dlg.Lignes[iz].niv : 3]);

                                    OldPos[dlg.Lignes[iz].niv] = dlg.Lignes[iz].y;
                                }
                                else if (Setup.Format == 1)
                                    Format1 = string.Format("X{0:F2}", lastX);

                                if (Setup.Format == 6)
                                {
                                    tete[dlg.Lignes[iz].niv] = dlg.Lignes[iz].tete + 1;
                                    EcrireToolChange();
                                    if (!m26 && m23)
                                    {
                                        EcrireLigne("M54");
                                        m26 = true;
                                    }

                                    if (!m28 && m24)
                                    {
                                        EcrireLigne("M56");
                                        m28 = true;
                                    }

                                    if (m26 && dlg.len - lastPos < Setup.M26)
                                    {
                                        EcrireLigne("M55");
                                        m26 = false;
                                    }
                                }

                                if (Setup.Format >= 5)
                                {
                                    // The IF, POSA and STOPRE lines take numbers k, k+1 and k+2.
                                    // When the last IF is formatted m_iLig is k+3, so m_iLig - 3
                                    // jumps back to the first IF.
                                    EcrireLigne("IF {0}<>{1} GOTOF N{2}", registre[dlg.Lignes[iz].niv], o[dlg.Lignes[iz].niv]++, m_iLig + 2);
                                    EcrireLigne("POSA[{0}]={1:F2}M{2}", face[dlg.Lignes[iz].niv], dlg.Lignes[iz].y, dlg.Lignes[iz].tool);
                                    EcrireLigne("STOPRE");
                                    EcrireLigne("IF ({0}<{1}) or ({2}<{3}) or ({4}<{5}) GOTOB N{6}",
                                        registre[0], o[0],
                                        registre[1], o[1],
                                        registre[2], o[2], m_iLig - 3);
                                }
                                else
                                    EcrirePercage(dlg.Lignes[iz]);

                                if (Setup.Format == 1 || Setup.Format == 4)
                                    EcrireLigne(Format1);

                                if (Setup.Format == 4)
                                {
                                    for (int i = 0; i < 3; i++)
                                        if (OldPos[ordre[i]] > 0)
                                        {
                                            OldPos[ordre[i]]++;
                                            EcrireLigne("G00 {0}{1:F0}", face[ordre[i]], OldPos[ordre[i]]);
                                            break;
                                        }
                                }
                                break;
                            case Operation.Marquage:
                                // Markings are written only on the last pass, and only when the
                                // cut is done in a single cut pass.
                                if (pass + 1 != dlg.NbPassage || dlg.NbPasseCut > 1)
                                    break;

                                lastPos = 0;
                                PositionX(dlg.Lignes[iz].x);

                                // Formats 5 and 6 (Format 6 only with offsetMark 0) draw each
                                // character from macro files. M23 turns off first when the text
                                // end reaches len + M23: x 5900 with two characters of width 10
                                // ends at 5920, which passes a limit of 5800.
                                if (Setup.Format == 5 || (Setup.Format == 6 && Setup.offsetMark == 0))
                                {
									if (m23 && dlg.Lignes[iz].typ == Operation.Marquage && dlg.Lignes[iz].x + dlg.Lignes[iz].lib.Length * m_Cam.mark_lgcar >= dlg.len + Setup.M23 & m23)
									{
										m23 = false;
										EcrireLigne("M51");
									}

									GenereSignoScript(dlg.Lignes[iz]);
                                }
                                else
                                {
                                    // Other formats mark only the first character, as a number
                                    // from its character code. Format 1 gives 'A' 1 and '0' 29,
                                    // with 38 moved to 39. The others give '0' to '9' as 0 to 9
                                    // and 'A' as 10.
                                    int car = dlg.Lignes[iz].lib[0];

                                    if (Setup.Format == 1)
                                    {
                                        if (car < 60)
                                            car -= 19;
                                        else
                                            car -= 64;
                                        if (car == 38)
                                            car += 1;
                                    }
                                    else
                                    {
                                        if (car < 60)
                                            car -= 48;
                                        else
                                            car -= 55;
                                    }

                                    // With markCoeff 0 the code goes to POS CDC(car + 1).
                                    // Otherwise it becomes a position of car times markCoeff, for
                                    // example 10 * 3.6 = 36.00.
                                    if (Setup.markCoeff == 0)
                                    {
                                        EcrireLigne("POS[A1]=CDC({0}) FA[A1]={1}", car + 1, Setup.F13);
                                        EcrireLigne("M145");
                                    }
                                    else
                                    {
                                        if (Setup.Format == 0)
                                        {
                                            if (iz == 0 || dlg.Lignes[iz - 1].typ != Operation.Marquage)
                                                EcrireLigne("F13={0:F0}", Setup.F13);
                                            EcrireLigne("Q13={0:F2}", car * Setup.markCoeff);
                                        }
                                        if (Setup.Format == 2 || Setup.Format == 3)
                                        {
                                            EcrireLigne("G01 F{0:F0} A{1:F2}", Setup.F13, car * Setup.markCoeff);
                                            EcrireLigne("({0})", dlg.Lignes[iz].lib[0]);
                                        }
                                        if (Setup.Format == 4)
                                        {
                                            if (iz == 0 || dlg.Lignes[iz - 1].typ != Operation.Marquage)
                                                EcrireLigne("M20");
                                            EcrireLigne("G00 A{0:F2} F{1:F0}", car * Setup.markCoeff, Setup.F13);
                                        }

                                        if (Setup.Format == 5)
                                            EcrireLigne("A=DC{0:F2}", car * Setup.markCoeff);

                                        if (Setup.Format == 6)
                                            EcrireLigne("A=DC({0:F2})", car * Setup.markCoeff);
                                    }

                                    switch (Setup.Format)
                                    {
                                        case 1:
                                            EcrireLigne("X{0:F2} S{1:00} M80", lastX, car);
                                            break;
                                        case 4:
                                            EcrireLigne("M18");
                                            break;
                                        case 5:
                                        case 6:
                                            EcrireLigne("M40");
                                            break;
                                        default:
                                            EcrireLigne("M45");
                                            break;
                                    }

                                    // The closing codes are written only after the last line of a
                                    // run of consecutive markings.
                                    if (iz + 1 == dlg.Lignes.Count || dlg.Lignes[iz + 1].typ != Operation.Marquage)
                                    {
                                        if (Setup.Format == 0)
                                        {
                                            EcrireLigne("M46");
                                            EcrireLigne("Q13={0:F2}", Setup.Q13);
                                        }
                                        if (Setup.Format == 2 || Setup.Format == 3)
                                        {
                                            EcrireLigne("G01 F{0:F0} A8", Setup.F13);
                                            EcrireLigne("M46");
                                            EcrireLigne("F{0:F0}", vitesse);
                                        }
                                        if (Setup.Format == 4)
                                        {
                                            EcrireLigne("M21");
                                            EcrireLigne("G00 A0 F{0:F0}", Setup.F13);
                                        }
                                    }
                                }
                                break;
                            case Operation.Coupe:
                                // Coupe lines are written only on the last pass and, in Format 6,
                                // only with a saw offset. They are skipped on the first of several
                                // cut passes and for multi-piece, multi-quantity or tec bars,
                                // which are cut after the loop. Trims and negative X are skipped.
                                if (Setup.Format != 6 || Setup.offsetScie != 0)
                                {
                                    if (pass + 1 == dlg.NbPassage)
                                    {
                                        if (dlg.NbPasseCut > 1 && dlg.NumPasse == 0)
                                            break;

                                        if (dlg.barre && (m_Cam.Items.Count > 1 ||
                                                          m_Cam.Items[0].qte > 1 || dlg.tec))
                                            break;

                                        if (!dlg.Lignes[iz].affranch && dlg.Lignes[iz].x >= 0)
                                        {
                                            EcrireCoupe(dlg.NumPasse, dlg.Lignes[iz]);
                                            if (dlg.barre)
                                                dlg.len = m_Cam.Items[0].lg;
                                        }
                                    }
                                }
                                break;
                        }
                    }
            }

            // For multi-piece bars with a saw outside Format 5, whenever M23 is off the states are
            // switched back on at their len offsets before the bar cuts, in Formats 0, 2 and 3 M28
            // and M26 first.
            if (!m23 && dlg.barre)
                if ((m_Cam.Items.Count > 1 || m_Cam.Items[0].qte > 1 || dlg.tec))
                    if (Setup.coupe && Setup.Format != 5)
                    {
                        if (Setup.Format != 1 && Setup.Format != 4 && Setup.Format != 6)
                        {
                            if (!m28)
                            {
                                m28 = true;
                                PositionX(dlg.len + Setup.M28);
                                EcrireLigne("M28");
                            }

                            if (!m26)
                            {
                                m26 = true;
                                PositionX(dlg.len + Setup.M26);
                                EcrireLigne("M26");
                            }
                        }

                        PositionX(dlg.len + Setup.M23);
                        if (Setup.Format >= 5)
                            EcrireLigne("M50");
                        else
                            EcrireLigne("M22");

                        m23 = true;
                    }

            if (dlg.barre)
                if ((m_Cam.Items.Count > 1 || m_Cam.Items[0].qte > 1 || dlg.tec))
                    if (dlg.NbPasseCut == 1 || dlg.NumPasse == 1)
                        for (int iz = dlg.Lignes.Count - 1; iz >= 0; iz--)
                        {
                            if (dlg.tec && iz == 0)
                                dlg.Lignes[iz].x -= m_Cam.sl;
                            if (dlg.Lignes[iz].typ == Operation.Coupe)
                            {
                                if (dlg.tec || (!dlg.tec && !dlg.Lignes[iz].affranch))
                                    if (dlg.Lignes[iz].x >= 0)
                                    {
                                        // As X moves back, each state turns off below its
                                        // threshold, then M24 turns on again at or above pos_M24,
                                        // before each cut.
                                        if (dlg.Lignes[iz].x <= pos_M24 && m24 && Setup.Format != 1)
                                        {
                                            m24 = false;
                                            PositionX(pos_M24);
                                            if (Setup.Format == 3)
                                                EcrireLigne("L25");
                                            if (Setup.Format >= 5)
                                                EcrireLigne("M53");
                                            else
                                                EcrireLigne("M25");
                                        }

                                        if (Setup.Format != 1 && Setup.Format != 4)
                                        {
                                            if (dlg.Lignes[iz].x <= Setup.M28 & m28)
                                            {
                                                m28 = false;
                                                if (Setup.Format >= 5)
                                                    EcrireLigne("M57");
                                                else
                                                {
                                                    PositionX(Setup.M28);
                                                    EcrireLigne("M29");
                                                }
                                            }

                                            if (dlg.Lignes[iz].x <= Setup.M26 && m26)
                                            {
                                                m26 = false;
                                                if (Setup.Format >= 5)
                                                    EcrireLigne("M55");
                                                else
                                                {
                                                    PositionX(Setup.M26);
                                                    EcrireLigne("M27");
                                                }
                                            }
                                        }

                                        if (dlg.Lignes[iz].x >= pos_M24 && !m24 && Setup.Format != 1)
                                        {
                                            m24 = true;
                                            PositionX(pos_M24);
                                            if (Setup.Format >= 5)
                                                EcrireLigne("M52");
                                            else
                                                EcrireLigne("M24");

                                            if (Setup.Format == 3)
                                                EcrireLigne("L24");
                                        }

                                        EcrireCoupe(dlg.NumPasse, dlg.Lignes[iz]);
                                    }
                            }
                        }

            if (Setup.Format == 2)
                EcrireLigne("G00 Y{0:F2} Z{1:F2} W{2:F2}", Setup.Y1, Setup.Z1, Setup.W1);

            if (Setup.Format == 3)
                EcrireLigne("G00Y1={0:F0}Z1={1:F0}W1={2:F0}Q1={3:F0}U1=0",
							sa / 2, Setup.Z1, Setup.W1, sa + 20);

            if (Setup.Format != 6)
            {
                // For a bar without Setup.degage, everything still on turns off on the way back,
                // and M23 turns off at X 50.
                if (dlg.barre && !Setup.degage)
                {
                    if (m24 && Setup.Format != 1)
                    {
                        m24 = false;
                        PositionX(pos_M24);
                        if (Setup.Format == 3)
                            EcrireLigne("L25");
                        if (Setup.Format >= 5)
                            EcrireLigne("M53");
                        else
                            EcrireLigne("M25");
                    }

                    if (Setup.Format != 1 && Setup.Format != 4)
                    {
                        if (m28)
                        {
                            m28 = false;
                            if (Setup.Format >= 5)
                                EcrireLigne("M57");
                            else
                            {
                                PositionX(Setup.M28);
                                EcrireLigne("M29");
                            }
                        }

                        if (m26)
                        {
                            m26 = false;
                            if (Setup.Format >= 5)
                                EcrireLigne("M55");
                            else
                            {
                                PositionX(Setup.M26);
                                EcrireLigne("M27");
                            }
                        }
                    }

                    if (m23 && Setup.Format != 1)
                    {
                        m23 = false;
                        PositionX(50);
                        if (Setup.Format >= 5)
                            EcrireLigne("M51");
                        else
                            EcrireLigne("M23");
                    }
                }
                else
                {
                    // Otherwise the end position is the last cut minus the overhang of its angle
                    // across sa. For example curX 6000, lastCut 30 and sa 200 give 6000 - 115.47 =
                    // 5884.53. Below 1, or in Format 5 or above, curX falls back to len.
                    if (lastCut > 0)
                        curX -= Math.Abs(sa * Math.Tan(lastCut * Math.PI / 180));
                    if (curX < 1 || Setup.Format >= 5)
                        curX = dlg.len;

                    // The end sequence puts M24 on at pos_M24, then turns M23, M26, M28 and
                    // finally M24 off at curX plus each offset.
                    if (!m24 && Setup.Format != 1)
                    {
                        m24 = true;
                        PositionX(pos_M24);
                        if (Setup.Format >= 5)
                            EcrireLigne("M52");
                        else
                            EcrireLigne("M24");

                        if (Setup.Format == 3)
                            EcrireLigne("L24");
                    }

                    if (m23 && Setup.Format != 1)
                    {
                        m23 = false;
                        PositionX(curX + Setup.M23);
                        if (Setup.Format >= 5)
                            EcrireLigne("M51");
                        else
                            EcrireLigne("M23");
                    }

                    if (Setup.Format != 1 && Setup.Format != 4 && Setup.Format != 6)
                    {
                        if (m26)
                        {
                            m26 = false;
                            if (Setup.Format >= 5)
                                EcrireLigne("M55");
                            else
                            {
                                PositionX(curX + Setup.M26);
                                EcrireLigne("M27");
                            }
                        }

                        if (m28)
                        {
                            m28 = false;
                            if (Setup.Format >= 5)
                                EcrireLigne("M57");
                            else
                            {
                                PositionX(curX + Setup.M28);
                                EcrireLigne("M29");
                            }
                        }
                    }

                    if (m24 && Setup.Format != 1)
                    {
                        m24 = false;
                        PositionX(curX + Setup.M25);
                        if (Setup.Format >= 5)
                            EcrireLigne("M53");
                        else
                            EcrireLigne("M25");
                    }
                }
            }

            if (Setup.Format == 0)
            {
                EcrireLigne("R254=0");
            	EcrireLigne("L92");
            	EcrireLigne("M12");
            	// Restores the X reference to the dec value computed in the Format 0 header.
            	EcrireLigne("G92 X{0:F1}", dec);
            	EcrireLigne("H31");
            }

            if (Setup.Format == 3)
            {
                if (arret_foret)
                    EcrireLigne("M1=5M2=5M3=5");
                if (Setup.markCoeff == 0)
                    EcrireLigne("M146");
                EcrireLigne("MSG(\"\")");
                EcrireLigne("M999");
            }

            if (Setup.Format == 4)
            {
                EcrireLigne("M33");
                EcrireLigne("M34");
                if (arret_foret)
                {
                    EcrireLigne("M5.S2");
                    EcrireLigne("M5.S3");
                    EcrireLigne("M5.S4");
                }
                EcrireLigne("G00 Y{0:F2} Z{1:F2} W{2:F2}", sa / 2, Setup.Z1, Setup.W1);
                EcrireLigne("G00 B0");
                EcrireLigne("G00 C{0}", sa + 30);
            }

            if (Setup.Format == 5)
            {
                EcrireLigne("G00Y{0:F0}Z{1:F0}W{2:F0}", sa / 2, Setup.Z1, Setup.W1);
                EcrireLigne("_ZT({0:F2})", sa + 40);
            }

            if (Setup.Format == 6)
            {
                // Format 6 writes the M23 and M24 off codes unconditionally, and the M26 and M28
                // ones only if still on.
                EcrireLigne("M51");
                EcrireLigne("M53");
                if (m26)
                    EcrireLigne("M55");
                if (m28)
                    EcrireLigne("M57");
                EcrireLigne("G00Y{0:F1}Z150W150",sa / 2);
            }

            EcrireLigne("M30");

            // Flush before rewinding, or buffered lines would be missing from Prg. Disposing the
            // reader also closes the MemoryStream.
            m_OutCam.Flush();
            m_flux.Seek(0, SeekOrigin.Begin);
            StreamReader r = new StreamReader(m_flux);
            Prg = r.ReadToEnd();
            r.Dispose();
            m_OutCam.Dispose();

            m_Info.Flush();
            m_fluxInfo.Seek(0, SeekOrigin.Begin);
            StreamReader ri = new StreamReader(m_fluxInfo);
            Info = ri.ReadToEnd();
            ri.Dispose();
            m_Info.Dispose();

            // The counter runs from 1 to 999: 999 becomes 1000, which wraps to 1.
            if (++Setup.NumPrg >= 1000)
                Setup.NumPrg = 1;

            return true;
        }

        /// <summary>
        /// Maps Shape.typ to a category and fills sa, ta, sb, tb, sbb and tbb from the shape's
        /// fields. It then applies the R90 swap, derives top_ame and turns S11 into its final
        /// value. A typ not listed leaves the earlier values in place.
        /// </summary>
        void InitialiseProfil(bool R90)
        {
            S11 = 0;
            ra = 0;

            switch (m_Cam.Shape.typ)
            {
                case 'B':
                case 'C':
                    cat = 'I';
                    sa = m_Cam.Shape.h;
                    ta = m_Cam.Shape.a;
                    sb = m_Cam.Shape.b;
                    tb = m_Cam.Shape.e;
                    sbb = m_Cam.Shape.b;
                    tbb = m_Cam.Shape.e;
                    ra = m_Cam.Shape.r;
                    // S11 = -1 means the value is taken from the sb table below.
                    if (!R90)
                        S11 = -1;
                    break;
                case 'P':
                    cat = 'I';
                    sa = m_Cam.Shape.h;
                    ta = m_Cam.Shape.a;
                    sb = m_Cam.Shape.b;
                    tb = m_Cam.Shape.e1;
                    sbb = m_Cam.Shape.c1;
                    tbb = m_Cam.Shape.e;
                    if (!R90)
                        S11 = -1;
                    break;
                case 'A':
                case 'T':
                    cat = 'U';
                    sa = m_Cam.Shape.h;
                    ta = m_Cam.Shape.a;
                    sb = m_Cam.Shape.b;
                    tb = m_Cam.Shape.e;
                    sbb = m_Cam.Shape.b;
                    tbb = m_Cam.Shape.e;
                    break;
                case 'M':
                case 'N':
                    cat = 'U';
                    sa = m_Cam.Shape.h;
                    ta = m_Cam.Shape.a;
                    sb = m_Cam.Shape.b;
                    tb = m_Cam.Shape.a;
                    sbb = m_Cam.Shape.b;
                    tbb = m_Cam.Shape.a;
                    break;
                case 'D':
                case 'L':
                    cat = 'L';
                    sa = m_Cam.Shape.h;
                    ta = m_Cam.Shape.a;
                    sb = m_Cam.Shape.b;
                    tb = m_Cam.Shape.a;
                    sbb = m_Cam.Shape.a;
                    tbb = 0;
                    if (!Setup.S11L)
                        S11 = -1;
                    break;

                case 'R':
                case 'Y':
                    // For 'R' the width is copied into Shape.h on the shared shape itself, so
                    // later readers of m_Cam.Shape see the change.
                    if (m_Cam.Shape.typ == 'R')
                        m_Cam.Shape.h = m_Cam.Shape.larg;
                    cat = 'P';
                    sa = m_Cam.Shape.h;
                    ta = m_Cam.Shape.a;
                    sb = m_Cam.Shape.b;
                    tb = 0;
                    sbb = m_Cam.Shape.a;
                    tbb = 0;
                    if (R90)
                        S11 = -1;
                    break;
                case 'E':
                    cat = 'T';
                    sa = m_Cam.Shape.h;
                    ta = m_Cam.Shape.a;
                    sb = m_Cam.Shape.b;
                    tb = m_Cam.Shape.e;
                    sbb = m_Cam.Shape.b;
                    tbb = m_Cam.Shape.e;
                    // 'E' sections with ta of at least 6 get a fixed 1, which gives 12 after the
                    // final offset.
                    if (ta >= 6)
                        S11 = 1;
                    break;
                case 'F':
                    cat = 'T';
                    sa = m_Cam.Shape.h;
                    ta = m_Cam.Shape.a;
                    sb = m_Cam.Shape.h;
                    tb = m_Cam.Shape.a;
                    sbb = m_Cam.Shape.h;
                    tbb = m_Cam.Shape.a;
                    S11 = -1;
                    break;
            }

            if (R90)
            {
                double dbl = sa;
                sa = sb;
                sb = dbl;
            }

            // top_ame: 'I' uses (sb + ta) / 2, 'U' and 'T' use sb, 'L' and 'P' use ta. It is
            // computed after the swap, so it follows the rotated sizes.
            switch (cat)
            {
                case 'I':
                    top_ame = (sb + ta) / 2;
                    break;
                case 'U':
                    top_ame = sb;
                    break;
                case 'L':
                case 'P':
                    top_ame = ta;
                    break;
                case 'T':
                    top_ame = sb;
                    break;
            }

            // Each threshold that sb / 2 reaches overwrites the result, so the last one reached
            // wins. For example sb 200, S12 50, S13 80 and S14 120 give 2, and 13 after the
            // offset. If none is reached it stays -1, giving 10.
            if (S11 < 0)
            {
                if (sb / 2 >= Setup.S12)
                    S11 = 1;
                if (sb / 2 >= Setup.S13)
                    S11 = 2;
                if (sb / 2 >= Setup.S14)
                    S11 = 3;
                if (sb / 2 >= Setup.S15)
                    S11 = 4;
                if (sb / 2 >= Setup.S16)
                    S11 = 5;
                if (sb / 2 >= Setup.S17)
                    S11 = 6;
                if (sb / 2 >= Setup.S18)
                    S11 = 7;
            }

            S11 += 11;
        }

        void EcrireToolChange()
        {
            // _TC takes the heads in the order Y, Z, W (indices 0, 2, 1). It is written only when
            // one of them changed, and the copy makes the next call compare against this state.
            if (oldTete[0] != tete[0] || oldTete[1] != tete[1] || oldTete[2] != tete[2])
                EcrireLigne("_TC({0},{1},{2})", tete[0], tete[2], tete[1]);
            oldTete[0] = tete[0];
            oldTete[1] = tete[1];
            oldTete[2] = tete[2];
        }

        /// <summary>
        /// écrit une ligne dans le OutCam et ajoute le numero de ligne
        /// </summary>
        /// <param name="fmt">format string</param>
        /// <param name="args">arguments</param>
		void EcrireLigne(string fmt, params object[] args)
		{
			// A format string with no args is still passed through string.Format, so literal
			// braces in a message would need doubling.
			string Line = string.Format(fmt, args);

			// Numbered formats prefix N and the current count, multiplied by 10 in Format 1: count
			// 5 prints "N50 ". Formats 0 and 2 leave m_iLig unchanged.
			if (Setup.Format == 1 || Setup.Format == 3 || Setup.Format == 4 || Setup.Format == 5 || Setup.Format == 6)
				m_OutCam.Write("N{0} ", (Setup.Format == 1 ? 10 : 1) * m_iLig++);
			m_OutCam.WriteLine(Line);
		}

        /// <summary>
        /// Outputs an X move in the current format. A repeat of the previous X is nudged by 0.05 so
        /// a move line is still written, and lastX keeps the nudged value.
        /// </summary>
        void PositionX(double x)
        {
            int minus = 1;
            // Format 0 writes a backward move as a negative magnitude.
            if (Setup.Format == 0)
                if (x < lastX)
                    minus = -1;

            if (x == lastX)
                x += 0.05;
            lastX = x;

            if (Setup.Format == 0)
            {
                // For a piece in Format 0, a negative X is moved by 45000 plus Setup.sawSpeed. For
                // example -100 with sawSpeed 2000 becomes 46900.
                if (x < 0 && !dlg.barre)
                    x += 45000 + Setup.sawSpeed;

                EcrireLigne("X{0:F2}", minus * Math.Abs(x));
            }

            if (Setup.Format == 2)
            {
                // Formats 2, 3 and 4 take the absolute value, so a negative X is written as
                // positive.
                EcrireLigne("G01 X{0:F2}", minus * Math.Abs(x));
            }

            if (Setup.Format == 3)
            {
                EcrireLigne("G01F{0:F0} X1={1:F2}", vitesse, minus * Math.Abs(x));
            }

            if (Setup.Format == 4)
            {
                EcrireLigne("M33 M34");
                EcrireLigne("G01 X{1:F2} F{0:F0}", vitesse, minus * Math.Abs(x));
                EcrireLigne("M26 M27");
            }

            // PowerHead
            if (Setup.Format >= 5)
                EcrireLigne("X{0:F2}", x);
        }

        /// <summary>
        /// Writes one saw cut. a is where the blade reaches the section and b is where it has
        /// passed the cut length across the other side; the feed steps are taken from them. With
        /// diameter 1000, sawY 300, sawX 600 and h 100, acos(0.4) gives a ≈ 141.7. With h 200 at 0
        /// degrees, b = 200 + 600 - 400 = 400.
        /// </summary>
        void EcrireCoupe(int passe, Ligne usi)
        {
            num_coupe++;

            double a, b, h, angle;
            if (usi.niv > 0) h = sa; else h = sb;
            // (sawY - h) must lie within the blade radius for Math.Acos to give a real angle.
            angle = Math.Acos((Setup.sawY - h) / (Setup.sawDia / 2));
            a = Setup.sawX - Setup.sawDia / 2 * Math.Sin(angle);

            if (usi.niv > 0) h = sb; else h = sa;
            // The cut length grows with the angle: h / |cos(ang)|, so 200 at 60 degrees is 400.
            double m = h / Math.Abs(Math.Cos(usi.ang * Math.PI / 180));
            angle = Math.Asin(Setup.sawY / (Setup.sawDia / 2));
            b = m + (Setup.sawX - Setup.sawDia / 2 * Math.Cos(angle));

            // A trim cut writes an operator stop with the angle first, using message Ppc13 when
            // niv > 0 and Ppc1 otherwise. Most formats print the angle negated; Format 1 prints it
            // as is.
            if (usi.affranch)
            {
                string aff = rm.GetString("Ppc1");
                if (usi.niv > 0)
                    aff = rm.GetString("Ppc13");
                if (Setup.Format == 0)
                {
                    EcrireLigne("M00 (" + aff + ")", -usi.ang);
                    EcrireLigne("H33");
                }
                if (Setup.Format == 1)
                {
                    m_OutCam.WriteLine();
                    m_OutCam.WriteLine("; " + aff, usi.ang);
                }
                if (Setup.Format == 2)
                    EcrireLigne("M01 (" + aff + ")", -usi.ang);
                if (Setup.Format == 3)
                {
                    EcrireLigne("MSG(\"" + aff + "\")", -usi.ang);
                    EcrireLigne("M01");
                    EcrireLigne("MSG(\"\")");
                }
                if (Setup.Format == 4)
                {
                    EcrireLigne("M00;(" + aff + ")", -usi.ang);
                    EcrireLigne("#FLUSH");
                    // At formatting time this line is n. The seven lines that follow, up to M5.S1
                    // M39 at n+6, are skipped when P121 is 1.
                    EcrireLigne("$IF P121==1 $GOTO N{0}", m_iLig + 7);
                    EcrireLigne("G00 B{0:F2} {1}", -usi.ang, (usi.ang > 0 ? "M82" : "M83"));
                    EcrireLigne("P132={0:F2}", sa);
                    EcrireLigne("M32");
                    EcrireLigne("#FLUSH");
                    EcrireLigne("S1={0} M3.S1 M38", Setup.sawSpeed);
                    EcrireLigne("M5.S1 M39");
                }
                if (Setup.Format == 5)
                    EcrireLigne("M00;(\"" + aff + "\")", -usi.ang);
                if (Setup.Format == 6 && Setup.offsetScie != 0)
                    EcrireLigne("M00;(\"" + aff + "\")", -usi.ang);
            }
            else
            {
                // Format 6 stops before positioning, then moves to the cut X.
                if (Setup.Format == 6)
                    EcrireLigne("M00");

                PositionX(usi.x);

                if (Setup.Format == 0)
                {
                    EcrireLigne("(" + rm.GetString("Ppc2") + ")", -usi.ang);
                    EcrireLigne("H40");
                }

                if (Setup.Format == 1)
                {
                    m_OutCam.WriteLine("(MSG\"" + rm.GetString("Ppc2") + "\")", usi.ang);
                    EcrireLigne("X{0:F2} M81", lastX);
                }

                if (Setup.Format == 2)
                    EcrireLigne("(" + rm.GetString("Ppc2") + ")", -usi.ang);

                if (Setup.Format == 3)
                {
                    if (arret_foret)
                        EcrireLigne("M1=5M2=5M3=5");
                    arret_foret = false;
                    EcrireLigne("MSG(\"" + rm.GetString("Ppc2") + "\")", -usi.ang);
                }

                if (Setup.Format == 4)
                {
                    if (arret_foret)
                    {
                        EcrireLigne("M5.S2");
                        EcrireLigne("M5.S3");
                        EcrireLigne("M5.S4");
                    }
                    arret_foret = false;
                    EcrireLigne("(MSG \"" + rm.GetString("Ppc2") + "\")", -usi.ang);

                    EcrireLigne("#FLUSH");
                    // Same jump as the trim case: when P122 is 1 it skips the saw block to line
                    // n+7.
                    EcrireLigne("$IF P122==1 $GOTO N{0}", m_iLig + 7);
                    EcrireLigne("G00 B{0:F2} {1}", -usi.ang, (usi.ang >= 0 ? "M82" : "M83"));
                    EcrireLigne("P132={0:F2}", sa);
                    EcrireLigne("M32");
                    EcrireLigne("#FLUSH");
                    EcrireLigne("S1={0} M3.S1 M38", Setup.sawSpeed);
                    EcrireLigne("M5.S1 M39");
                }

                if (Setup.Format == 5)
                    EcrireLigne("H8={0:F2}", -usi.ang * Setup.sawCoeff);

                if (Setup.Format == 6 && Setup.offsetScie != 0)
                {
                    EcrireLigne("M00;(\"" + rm.GetString("Ppc2") + "\")", -usi.ang);
                    EcrireLigne("ACC[X]=80");
                    EcrireLigne("G01F{0}", vitesse);
                }
            }

            // The position after the cut, minus the saw offset. A negative result falls back to
            // len, and the trailer reads it.
            curX = usi.x - Setup.offsetScie;
            lastCut = usi.ang;
            if (curX < 0)
                curX = dlg.len;

            if (Setup.Format == 0)
            {
                EcrireLigne("N N{0} P3", num_coupe);
            }

            if (Setup.Format == 2)
            {
                EcrireLigne("@714");
                EcrireLigne("@382 R3 K1 K43 K7");
                // Format 2 counts the lines the cut will write, for the @122 target. A straight
                // piece cut gives 7, a bar cut 8, an angled trim 11.
                int nb = 6;
                if (usi.ang != 0)
                    nb += 2;
                if (usi.affranch)
                {
                    nb += 2;
                    if (usi.ang != 0)
                        nb += 1;
                }
                else
                {
                    nb += 1;
                    if (dlg.barre)
                        nb += 1;
                }

                EcrireLigne("@122 R3 K1 K{0}", m_iLig + nb);
            }

            // An angled cut tilts by the negated angle times sawCoeff before sawing, and the tilt
            // is reset to 0 further down.
            if (usi.ang != 0)
            {
                if (Setup.Format == 0)
                {
                    EcrireLigne("F12=800");
                    EcrireLigne("Q12={0:F2}", -usi.ang * Setup.sawCoeff);
                }
                if (Setup.Format == 2)
                    EcrireLigne("{0:F0} G01 U{1:F2}", Setup.sawSpeed, -usi.ang * Setup.sawCoeff);
                if (Setup.Format == 3)
                    EcrireLigne("G00U1={0:F2}", -usi.ang * Setup.sawCoeff);
                if (Setup.Format == 5)
                    EcrireLigne("H8={0:F2}", -usi.ang * Setup.sawCoeff);
            }

            if (usi.affranch)
            {
                if (Setup.Format == 0 || Setup.Format == 2)
                    EcrireLigne("M00 ({0})", rm.GetString("Ppc3"));
                if (Setup.Format == 3)
                {
                    EcrireLigne("MSG(\"{0}\")", rm.GetString("Ppc3"));
                    EcrireLigne("M00");
                    EcrireLigne("MSG(\"\")");
                    EcrireLigne("M41");
                }
                if (Setup.Format == 5)
                    EcrireLigne("M48");
            }
            else
            {
                if (Setup.Format == 3)
                    EcrireLigne("M43");
                if (Setup.Format == 5)
                    EcrireLigne("M49");
            }

            // Format 0 approaches to a + sawFeed1, slows to a + sawFeed2, saws to b + sawFeed3,
            // then returns to 0.
            if (Setup.Format == 0)
            {
            	EcrireLigne("M40");
            	EcrireLigne("F11=300");
            	EcrireLigne("Q11={0:F0}", a + Setup.sawFeed1);
            	EcrireLigne("F11=20");
            	EcrireLigne("Q11={0:F0}", a + Setup.sawFeed2);
            	EcrireLigne("F11=40");
            	EcrireLigne("Q11={0:F0}", b + Setup.sawFeed3);
            	EcrireLigne("F11=300");
            	EcrireLigne("Q11=0.0");
            	EcrireLigne("M41");
            }

            if (Setup.Format == 2)
            {
            	EcrireLigne("M40");
            	EcrireLigne("F6000 G01 V{0:F0}", a + Setup.sawFeed1);
            	EcrireLigne("F150 V{0:F0}", a + Setup.sawFeed2);
            	EcrireLigne("F300 V{0:F0}", b + Setup.sawFeed3);
            	EcrireLigne("F6000 V0");
            	EcrireLigne("M42");
            }

            if (Setup.Format == 3)
            {
                EcrireLigne("M4=3S4={0:F2}", Setup.R99);
                EcrireLigne("G01V1={0:F0}F6000", a + Setup.sawFeed1);
                EcrireLigne("G01V1={0:F0}F300", a + Setup.sawFeed2);
                // 'I' and 'U' sections get an extra step to b - sawFeed2 before the final feed.
                // The other categories go straight to b + sawFeed3.
                if (cat == 'I' || cat == 'U')
                {
                    EcrireLigne("G01V1={0:F0}F440", b - Setup.sawFeed2);
                    EcrireLigne("G01V1={0:F0}F300", b + Setup.sawFeed3);
                }
                else
                {
                    EcrireLigne("G01V1={0:F0}F440", b + Setup.sawFeed3);
                }
                EcrireLigne("G01V1=0F6000");
                EcrireLigne("M4=5");
                EcrireLigne("M44");
            }

            if (usi.affranch)
            {
                if (usi.ang != 0)
                {
                    if (Setup.Format == 0 || Setup.Format == 2)
                        EcrireLigne("M00 ({0})", rm.GetString("Ppc4"));
                    if (Setup.Format == 3)
                    {
                        EcrireLigne("MSG(\"{0}\")", rm.GetString("Ppc4"));
                        EcrireLigne("M00");
                        EcrireLigne("MSG(\"\")");
                    }
                    if (Setup.Format == 5)
                        EcrireLigne("M00;({0})", rm.GetString("Ppc4"));
                }
            }
            else
            {
                // '&&' binds tighter than '||': the stop is written in Format 0 only for bars, and
                // always in Format 2.
                if (Setup.Format == 0 && dlg.barre || Setup.Format == 2)
                    EcrireLigne("M00 ({0})", rm.GetString("Ppc5"));
                if (Setup.Format == 3)
                {
                    EcrireLigne("MSG(\"{0}\")", rm.GetString("Ppc5"));
                    EcrireLigne("M00");
                    EcrireLigne("MSG(\"\")");
                }
                if (Setup.Format == 4)
                {
                    EcrireLigne(":(MSG \"{0}\")", rm.GetString("Ppc5"));
                    EcrireLigne("M00");
                    EcrireLigne("(MSG \"\")");
                }
                if (Setup.Format == 5 && dlg.barre)
                    EcrireLigne("M00;({0})", rm.GetString("Ppc5"));
            }

            if (usi.ang != 0)
            {
                if (Setup.Format == 0)
                {
                    EcrireLigne("F12=800");
                    EcrireLigne("Q12=0.0");
                }
                if (Setup.Format == 3)
                    EcrireLigne("G00U1=0");
                if (Setup.Format == 5)
                    EcrireLigne("H8=0");
            }

            // Format 0 ends the cut with the label numbered by num_coupe, with H34 after a trim
            // and H41 otherwise.
            if (Setup.Format == 0)
            {
                if (usi.affranch)
                    EcrireLigne("N{0} M41 H34", num_coupe);
                else
                    EcrireLigne("N{0} M41 H41", num_coupe);
            }

            if (Setup.Format == 2)
            {
                EcrireLigne("F{0:F0} G01 U0", Setup.sawSpeed);
            	EcrireLigne("F{0}", vitesse);
            }
        }

        /// <summary>
        /// Writes the probing sequence. palpage 1 probes both W and Z, 2 only W and 3 only Z.
        /// Format 0 follows the same switch, and Formats 2 and 3 test the same values.
        /// </summary>
        void EcrirePalpage()
        {
            if (Setup.Format == 0)
            {
                switch (Setup.palpage)
                {
                    case 1:
                        EcrireLigne("L82");
                        EcrireLigne("G92 W{0:F2}", Setup.W2 + ((sb - ta) / 2));
                        EcrireLigne("W{0:F1}", sb / 4);
                        EcrireLigne("G92 Z{0:F2}", Setup.Z2 + ((sb - ta) / 2));
                        EcrireLigne("Z{0:F1}", sb / 4);
                        break;
                    case 2:
                        EcrireLigne("L84");
                        EcrireLigne("G92 W{0:F2}", Setup.W2 + ((sb - ta) / 2));
                        EcrireLigne("W{0:F1}", sb / 4);
                        break;
                    case 3:
                        EcrireLigne("L83");
                        EcrireLigne("G92 Z{0:F2}", Setup.Z2 + ((sb - ta) / 2));
                        EcrireLigne("Z{0:F1}", sb / 4);
                        break;
                }
            }

            if (Setup.Format == 2)
            {
                if (Setup.palpage == 1 || Setup.palpage == 2)
                {
                    // 'I' sections shift the reference to the web by (sb - ta) / 2, less 50 when
                    // sb ≥ 300. W2 100, sb 300 and ta 10 give 195: G00W155.00, then K19500.
                    double pos;
                    pos = Setup.W2;
                    if (cat == 'I')
                    {
                        pos += ((sb - ta) / 2);
                        if (sb >= 300)
                            pos -= 50;
                    }
                    EcrireLigne("G00W{0:F2}", pos - 40);
                    EcrireLigne("@400K2403K{0:F0}", pos * 100);
                    EcrireLigne("@714");
                    EcrireLigne("@482K1K138K6K1");
                    EcrireLigne("L8");
                    EcrireLigne("G00W{0:F2}", pos - 40);
                }
                if (Setup.palpage == 1 || Setup.palpage == 3)
                {
                    double pos;
                    pos = Setup.Z2;
                    if (cat == 'I')
                    {
                        pos += ((sb - ta) / 2);
                        if (sb >= 300)
                            pos -= 50;
                    }
                    EcrireLigne("G00Z{0:F2}", pos - 40);
                    EcrireLigne("@400K2402K{0:F0}", pos * 100);
                    EcrireLigne("@714");
                    EcrireLigne("@482K1K138K6K1");
                    EcrireLigne("L6");
                    EcrireLigne("G00Z{0:F2}", pos - 40);
                }
            }

            if (Setup.Format == 3)
            {
                if (Setup.palpage == 1 || Setup.palpage == 2)
                {
                    EcrireLigne("R69={0:F2}", sb / 2);
                    EcrireLigne("R70=1");
                    EcrireLigne("S_MESSEN");
                    EcrireLigne("STOPRE");
                }
                if (Setup.palpage == 1 || Setup.palpage == 3)
                {
                    EcrireLigne("R69={0:F2}", sb / 2);
                    EcrireLigne("R70=2");
                    EcrireLigne("S_MESSEN");
                    EcrireLigne("STOPRE");
                }
            }
        }

        /// <summary>
        /// Formats 5 and 6 probe one face of an 'I' section. Face 2 sets the W frame and face 3 the
        /// Z frame from the input read divided by 10, minus top_ame.
        /// </summary>
        void un_palpage(int face)
        {
            switch (face)
            {
                case 2:
                    // Y is placed just off the flange: tb + ra + 20 for face 2, and sa - (tb + ra
                    // + 28) for face 3. tb 15, ra 20 and sa 300 give Y55.00 and Y237.00.
                    EcrireLigne("G00Y{0:F2}", (tb + ra + 20));
                    // Format 6 with M24 on uses M10 and input 2. Every other case uses M09 and
                    // input 1.
                    if (!m24 || Setup.Format != 6)
                        EcrireLigne("M09");
                    else
                        EcrireLigne("M10");
                    if (Setup.Format == 5 || Setup.Format == 6)
                        EcrireLigne("STOPRE");
                    EcrireLigne("R9=$A_INA[{0}]/10", m24 && Setup.Format == 6 ? 2 : 1);
                    EcrireLigne("R9=R9-{0:F3}", top_ame);
                    EcrireLigne("$P_UIFR[1,W,TR]=R9");
                    break;
                case 3:
                    {
                        double pos1;
                        pos1 = tb + ra + 28;
                        pos1 = sa - pos1;
                        EcrireLigne("G00Y{0:F2}", pos1);
                        if (!m24 || Setup.Format != 6)
                            EcrireLigne("M09");
                        else
                            EcrireLigne("M10");
                        if (Setup.Format == 5 || Setup.Format == 6)
                            EcrireLigne("STOPRE");
                        EcrireLigne("R9=$A_INA[{0}]/10", m24 && Setup.Format == 6 ? 2 : 1);
                        EcrireLigne("R9=R9-{0:F3}", top_ame);
                        EcrireLigne("$P_UIFR[1,Z,TR]=R9");
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes one hole. taraudage_r and taraudage_l take their depth and retract from the face
        /// reference (Y3, W3, Z3) minus the tool length and the GetSpeed feed; face 0 also
        /// subtracts top_ame. Other holes write per-format tool and spindle codes. The local
        /// vitesse hides the feed field of the same name.
        /// </summary>
        void EcrirePercage(Ligne ope)
        {
			double profondeur = 0;
			double degagement = 0;
            Adat.Cam.HoleType a;
            VitesseDef vitesse = null;

            // Arrondi pour PowerHead
            double[] fa = new double[] { 1.43, 1.0, 1.43 };

            a = ope.per.attr;
            if (a == HoleType.taraudage_r)
            {
                vitesse = GetSpeed(ope.per.dia, ope.per.attr);
                switch (ope.per.niv)
                {
                    case 0:
						profondeur = Setup.Y3 - Setup.toolY - vitesse.avance - top_ame;
						degagement = Setup.Y3 - Setup.toolY - top_ame + vitesse.travail + ta;
                        break;
                    case 1:
						profondeur = Setup.W3 - Setup.toolW - vitesse.avance;
						degagement = Setup.W3 - Setup.toolW + vitesse.travail + tb;
                        break;
                    case 2:
						profondeur = Setup.Z3 - Setup.toolZ - vitesse.avance;
						degagement = Setup.Z3 - Setup.toolZ + vitesse.travail + tb;
                        break;
                }
				EcrireLigne("GEWINDE_{0}({1:F1},{2:F1},{3},{4:F0})", face[ope.per.niv], profondeur, degagement, (int)ope.per.dia, vitesse.vitesse);
            }
            else if (a == HoleType.taraudage_l)
            {
                vitesse = GetSpeed(ope.per.dia, ope.per.attr);
                switch (ope.per.niv)
                {
                    case 0:
						profondeur = Setup.Y3 - Setup.toolY - vitesse.avance - top_ame;
						// The retract adds the hole's own v1 instead of the speed entry's travail
						// and thickness used for taraudage_r.
						degagement = Setup.Y3 - Setup.toolY - top_ame + ope.per.v1;
                        break;
                    case 1:
						profondeur = Setup.W3 - Setup.toolW - vitesse.avance;
						degagement = Setup.W3 - Setup.toolW + ope.per.v1;
                        break;
                    case 2:
						profondeur = Setup.Z3 - Setup.toolZ - vitesse.avance;
						degagement = Setup.Z3 - Setup.toolZ + ope.per.v1;
                        break;
                }
				EcrireLigne("F{0:F0}", vitesse.vitesse);
				EcrireLigne("SENKEN_{0}({1:F1},{2:F1},{3:F0},{4:F0})", face[ope.per.niv], profondeur, degagement, vitesse.travail, vitesse.vitesse);
            }
            else
            {
                if (Setup.Format == 0)
                    EcrireLigne("M{0}", ope.tool);
                // Format 1 adds the tool word to the pending Format1 line. The caller writes it.
                if (Setup.Format == 1)
                    Format1 = string.Format("{0} M{1}", Format1, ope.tool);
                if (Setup.Format == 2)
                {
                    vitesse = GetSpeed(ope.per.dia, ope.per.attr);
                    // The S index is tool / 10 - 4 in integer division, so tool 62 gives S2.
                    EcrireLigne("S{0}={1:F0} M{2}", ope.tool / 10 - 4, vitesse.vitesse, ope.tete);
                }
                if (Setup.Format == 3)
                {
                    vitesse = GetSpeed(ope.per.dia, ope.per.attr);
                    EcrireLigne("M{0}=3 S{1}={2:F0}", ope.tool / 10 - 4, ope.tool / 10 - 4, vitesse.vitesse / fa[ope.tete]);
                    EcrireLigne("M{0} M{1}={2:F0} M{3}={4}", ope.tool,
                                                        ope.tool / 10 - 4, vitesse.avance,
                                                        ope.tool / 10 - 4, vitesse.travail);
                }
				if (Setup.Format == 4)
				{
					// Spindle digit per face: niv 0 gives '2', 1 gives '4', 2 gives '3'.
					char[] broche = new char[] { '2', '4', '3', '2' };

					vitesse = GetSpeed(ope.per.dia, ope.per.attr);
					Format1 = string.Format("{0}S{1}={2} M3.S{1} M{3} ", Format1, broche[ope.niv], vitesse.vitesse, ope.tool);
				}
            }

            // Set for every hole, whatever its type, so the stop codes follow in Formats 3 and 4.
            arret_foret = true;
        }

        /// <summary>
        /// Entries are scanned in stored order. A diameter within 0.01 returns that entry. For
        /// aucun holes, the first larger entry after index 0 returns the one before it: with 18,
        /// 22, 26 and diameter 20, index 1 returns 18. Otherwise taraudage holes get vSpecial and
        /// the rest vNormal.
        /// </summary>
        VitesseDef GetSpeed(double dia, Adat.Cam.HoleType attr)
        {
            for (int i = 0; i < Setup.Vitesses.Count; i++)
                if (Math.Abs(Setup.Vitesses[i].dia - dia) < 0.01)
                    return Setup.Vitesses[i];
                else
                {
                    if (attr == HoleType.aucun)
                        if (Setup.Vitesses[i].dia > dia && i > 0)
                            return Setup.Vitesses[i - 1];
                }

            if (attr == Adat.Cam.HoleType.taraudage_r || attr == Adat.Cam.HoleType.taraudage_l)
                return Setup.vSpecial;
            return Setup.vNormal;
        }

        /// <summary>
        /// Draws each character from a macro file at x + index * mark_lgcar. LEAD lines are rapid
        /// moves that start a stroke and CUT lines are relative feed moves, both scaled by
        /// mark_lgcar / 100. The local lastX and lastY hide the fields, so PositionX's tracking
        /// does not change here.
        /// </summary>
        void GenereSignoScript(Ligne usi)
        {
            string fic = "";
            for (int x = 0; x < usi.lib.Length; x++)
            {
                double cx = usi.x + x * m_Cam.mark_lgcar;
                double cy = usi.y;
                bool primitiveActive = false;
                bool primitiveTermine = false;
                string toolCode = "";

                char c = usi.lib[x];
                // Only digits and uppercase letters map to their own file. Lowercase and other
                // unlisted characters use USCORE. A space opens no file but still advances by one
                // width.
                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z'))
                    fic = c.ToString();
                else
                    switch (c)
                    {
                        case '\'': fic = "APEX"; break;
                        case '"': fic = "DAPEX"; break;
                        case '/': fic = "SLASH"; break;
                        case '\\': fic = "BSLASH"; break;
                        case ',': fic = "COMMA"; break;
                        case '.': fic = "DOT"; break;
                        case '-': fic = "MINUS"; break;
                        case '+': fic = "PLUS"; break;
                        case '_': fic = "USCORE"; break;
                        case ' ': fic = ""; break;
                        default: fic = "USCORE"; break;
                    }

                StreamReader sr = null;
                if (fic != "")
                {
                    fic = Path.Combine(string.IsNullOrEmpty(PlmBaseFolder) ?
                                            Application.StartupPath :
                                            PlmBaseFolder, @"MACRO_MK\" + fic + ".MAC");
                    // The file is read from MACRO_MK under PlmBaseFolder, or the startup folder
                    // when that is empty. StreamReader throws if the file does not exist.
                    sr = new StreamReader(fic);
                }

                if (sr != null)
                {
                    double lastX = 0, lastY = 0;
                    // Format 5 flips Y. The other formats flip X for face 1.
                    int asx = Setup.Format == 5 ? 1 : usi.niv == 1 ? -1 : 1,
                        asy = Setup.Format == 5 ? -1 : 1;
                    string sLigne;
                    while ((sLigne = sr.ReadLine()) != null)
                    {
                        double dx = 0, dy = 0;
                        // Splitting on X and Y turns "LEAD:X12Y34" into "LEAD:", "12", "34". The
                        // numbers parse under the invariant thread culture, and with mark_lgcar
                        // 10, 12 becomes 1.2.
                        string[] s = sLigne.Split('X', 'Y', '\n');
                        if (sLigne.StartsWith("LEAD:"))
                        {
                            dx = double.Parse(s[1]) * m_Cam.mark_lgcar / 100;
                            dy = double.Parse(s[2]) * m_Cam.mark_lgcar / 100;
                            double x1 = cx + asx * dx;
                            double y1 = cy + asy * dy;
                            // After a CUT, the next LEAD writes the format's end code and moves
                            // relative to the last point. The first LEAD of a character is
                            // absolute.
                            if (primitiveActive)
                            {
                                if (Setup.Format == 5)
                                    EcrireLigne("G0M39M39");
                                if (Setup.Format == 6)
                                    EcrireLigne("G0M16");
                                EcrireLigne("G0X{0:F2}{1}{2:F2}", (x1 - lastX), face[usi.niv], (y1 - lastY));
                            }
                            else
                                EcrireLigne("G0X{0:F2}{1}{2:F2}", x1, face[usi.niv], y1);

							if (Setup.Format == 5)
								toolCode = "M38";

							// Format 6 selects the head for the face and its tool code, then
							// writes a head change only if it differs.
							if (Setup.Format == 6)
							{
								switch (usi.niv)
								{
									case 0:
										tete[0] = usi.tete + 1;
										toolCode = "M66";
                                        break;
									case 1:
										tete[1] = usi.tete + 1;
										toolCode = "M86";
										break;
									case 2:
										tete[2] = usi.tete + 1;
										toolCode = "M76";
										break;
								}
								EcrireToolChange();
							}

							EcrireLigne("G18");
                            EcrireLigne("G1G91F{0:F0}", Setup.F13);
                            primitiveTermine = true;
                            lastX = x1;
                            lastY = y1;
                            primitiveActive = false;
                        }
                        else if (sLigne.StartsWith("CUT:"))
                        {
                            dx = double.Parse(s[1]) * m_Cam.mark_lgcar / 100;
                            dy = double.Parse(s[2]) * m_Cam.mark_lgcar / 100;
                            double x1 = cx + asx * dx;
                            double y1 = cy + asy * dy;
                            // The tool code is added only to the first CUT after a LEAD.
                            EcrireLigne("X{0:F2}{1}{2:F2}{3}", x1 - lastX, face[usi.niv], y1 - lastY, primitiveActive ? "" : toolCode);
                            lastX = x1;
                            lastY = y1;
                            primitiveActive = true;
                        }
                    }
                    sr.Close();
                }

                // After a character that had a LEAD, the end code and G0G60G90 follow. Format 6
                // restores acceleration and feed after every character; Format 5 does it, with
                // M41, only after the last one.
                if (primitiveTermine)
                {
                    if (Setup.Format == 5)
                        EcrireLigne("G0M39M39");
                    if (Setup.Format == 6)
                        EcrireLigne("G0M16");
                    EcrireLigne("G0G60G90");
                    if (Setup.Format == 6 || x == usi.lib.Length - 1)
                    {
                        if (Setup.Format == 5) EcrireLigne("M41");
                        EcrireLigne("ACC[X]=80");
                        EcrireLigne("G01F{0}", vitesse);
                    }
                }
            }
        }

        /// <summary>
        /// Gère les opérations avant une Barre
        /// </summary>
        /// <param name="XmlCam">fichier xml cam</param>
        /// <param name="XmlPar">fichier xml des paramètres</param>
        public void BeginBar(string XmlCam, string XmlPar)
        {
        }

        /// <summary>
        /// Gère les opérations après une Barre
        /// </summary>
        public void EndBar()
        {
        }

        /// <summary>
        /// Appelé après l'import Cam pour affecter les outils en Simulation
        /// </summary>
        /// <param name="cam">Cam</param>
        public void AffecteOutils(ref object cam)
        {
        }
    }
}
