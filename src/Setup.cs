/*
 * Holds the machine and post-processor settings as static, mutable fields that start with built-in
 * defaults and are shared by any code that reads Setup. The Parametre property turns these
 * settings into a single XML string and back. Its getter writes a root/PPC element with one child
 * per setting, then a Vitesses list holding one Vitesse element per entry of the speed table. Its
 * setter clears the speed table and then overwrites each field whose element it finds inside PPC.
 * Fields whose element is missing keep their current value, so loading only partly replaces
 * earlier settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using System.IO;
using System.Text;

namespace ObmeNo
{
    /// <summary>
    /// Classe de paramètres du post-processeur PPC
    /// </summary>
    static class Setup
    {
        // ----------------------------------------------------------
        // Configuration de la machine !!!
        // ==========================================================

        #region Distance entre les uniforces (mm)

        /// <summary>
        /// Distance entre Tête A (M23) et Tête B (M22)
        /// </summary>
        public static double V1 = 20;

        #endregion

        #region Offsets dans le programme d'usinage (mm)

        /// <summary>
        /// Offset Y du groupe 1
        /// </summary>
        public static double offsetT1 = 0;

        /// <summary>
        /// Offset Z du groupe 1
        /// </summary>
        public static double offsetT2 = 150;

        /// <summary>
        /// Offset Z du groupe 2
        /// </summary>
        public static double offsetT3 = 300;

        /// <summary>
        /// Offset tête et couche  = -2200
        /// </summary>
        public static double offsetScie = -2200;

        /// <summary>
        /// Offset tête a marquer = 1500
        /// </summary>
        public static double offsetMark = 1500;

        #endregion

        #region Arceaux de protection (mm) mouvements ZERO

        /// <summary>
        /// Uniforce 1 = 1060
        /// </summary>
        public static double zero1 = 1060;

        /// <summary>
        /// Uniforce 2 = 880
        /// </summary>
        public static double zero2 = 880;

        #endregion

        #region Axes D

        /// <summary>
        /// Chariot avant = -470
        /// </summary>
        public static double M23 = -470;

        /// <summary>
        /// Chariot arrière
        /// </summary>
        public static double M22 = -220;

        /// <summary>
        /// Zero pièce avant
        /// </summary>
        public static double M25 = 500;

        /// <summary>
        /// Zero pièce arrière
        /// </summary>
        public static double M24 = 900;

        #endregion

        #region Positions de dégagement resp. des chariots 1 et 2

        /// <summary>
        /// The W/Y/Z values come in three groups with suffixes 1, 2 and 3. The getter saves each
        /// one under an element with exactly its own name, and the setter reads it back the same
        /// way, so renaming a field means changing both sides of Parametre.
        /// </summary>
        public static double W1 = 50;
        public static double  Y1 = 70;
        public static double  Z1 = 50;

        /// <summary>
        /// This is the second W/Y/Z group. Each value is written with the invariant culture, so a
        /// value such as 675 gives the text "675" on any system locale.
        /// </summary>
        public static double W2 = 210;
        public static double Y2 = 675;
        public static double Z2 = 210;

        /// <summary>
        /// This is the third W/Y/Z group. Defaults with a fraction, such as a future 503.5, are
        /// still written as "503.5" because the getter always formats with the invariant culture.
        /// </summary>
        public static double  W3 = 350;
        public static double Y3 = 503;
        public static double Z3 = 342;

        #endregion

        #region Position de repos de la mise en attente (D)

        /// <summary>
        /// These two values are saved under the elements M26 and M28 and parsed back as
        /// invariant-culture doubles.
        /// </summary>
        public static double M26 = 100;
        public static double M28 = 260;

        #endregion

        #region Paramètres de rotation de l'outil de coupe tunnel (R99) (Degrees)

        /// <summary>
        /// This setting has a fractional default. It shows why Parametre formats with
        /// CultureInfo.InvariantCulture: the text is always "10.357", never "10,357" as under a
        /// French locale, so the setter's invariant parse reads back the same number.
        /// </summary>
        public static double R99 = 10.357;

        #endregion

        #region Positions inclinaisons des 9 UF ?

        /// <summary>
        /// The S values default to a descending series from 180 down to 0. Each one is saved and
        /// reloaded independently under its own element name, and the code does not enforce that
        /// order.
        /// </summary>
        public static double S18 = 180;
        public static double S17 = 145;
        public static double S16 = 120;
        public static double S15 = 95;
        public static double S14 = 70;
        public static double S13 = 45;
        public static double S12 = 20;
        /// <summary>
        /// S11 is a double saved under the element "S11". It is kept separate from the boolean
        /// S11L, whose element name merely starts the same way.
        /// </summary>
        public static double S11 = 0;

        /// <summary>
        /// cas spéciaux maintien mur
        /// </summary>
        public static bool S11L = true;

        #endregion

        #region Réglages de la couche

        /// <summary>
        /// Coefficient: 6.8
        /// </summary>
        public static double sawCoeff = 6.8;

        /// <summary>
        /// Variation X
        /// </summary>
        public static double sawDist = 0;

        /// <summary>
        /// These settings are plain doubles with no range check. sawFeed1 defaults to a negative
        /// value, and the setter accepts any number, negative included, that parses under the
        /// invariant culture.
        /// </summary>
        public static double sawDia = 1000;
        public static double sawFeed1 = -20;
        public static double sawFeed2 = 10 ;
        public static double sawFeed3 =  20;

        /// <summary>
        /// Position X (MTB)
        /// </summary>
        public static double sawX = 613;

        /// <summary>
        /// Position Y (MTB)
        /// </summary>
        public static double sawY = 477;

        /// <summary>
        /// Vitesse lame - tengential speed mouvement in m/mn
        /// </summary>
        public static double sawSpeed = 0;

        #endregion

        #region Réglages du marquage

        /// <summary>
        /// Coefficient: 0.8854
        /// </summary>
        public static double markCoeff = 0.8854;

        /// <summary>
        /// Position X minimum de déclenchement du marquage
        /// </summary>
        public static double markXmin = 1100;

        #endregion

        #region Uniforce ?

        /// <summary>
        /// Saved as the elements Q13 and F13 and reloaded as invariant-culture doubles.
        /// </summary>
        public static double Q13 = 5.21;
        /// <summary>
        /// With the default of 4000, the getter writes "4000", not "4 000" or any other
        /// locale-specific grouping, because it uses the invariant culture.
        /// </summary>
        public static double F13 = 4000;

        #endregion

        #region Correction position Y departsaw

        /// <summary>
        /// This array always has exactly four slots, and all of them start at zero. Slot i is saved
        /// as the element "CorrY" followed by i (CorrY0 to CorrY3). The setter writes into the
        /// existing array by index, so a fifth element would need a new case on both sides and a
        /// larger array.
        /// </summary>
        public static double[] CorrectionY = new double[4];

        #endregion

        #region Table des vitesses

        /// <summary>
        /// This list starts null. Every call to the Parametre setter replaces it with a new list,
        /// even when the input is null or empty. The getter enumerates it, so it must hold a list
        /// by the time the getter runs.
        /// </summary>
        public static List<VitesseDef> Vitesses;
        
        #endregion

        // ----------------------------------------------------------
        // Configuration pour la pointeuse 
        // ==========================================================

        public static string W1_1;
        /// <summary>
        /// These fields are kept as raw strings, not numbers. The getter writes their text
        /// unchanged, and the setter copies the element text without parsing it, so any text comes
        /// back exactly as stored.
        /// </summary>
        public static string W1_2;
        public static string W1_3;

        /// <summary>
        /// A field that is still null or empty produces no text inside its element. On reload, the
        /// setter then sees no Text node for it and leaves the field as it was.
        /// </summary>
        public static string W2_1;
        public static string W2_2;
        public static string W2_3;

        /// <summary>
        /// The Y strings follow the same rules as the W strings: written and read verbatim, with no
        /// number conversion.
        /// </summary>
        public static string Y1_1;
        public static string Y1_2;
        public static string Y1_3;

        /// <summary>
        /// Each of these six groups is matched by exact element name in the setter's switch. A name
        /// written by the getter and missing from that switch would be silently ignored on load.
        /// </summary>
        public static string Y2_1;
        public static string Y2_2;
        public static string Y2_3;
        
        /// <summary>
        /// The Z strings are handled the same way: saved verbatim and reloaded verbatim.
        /// </summary>
        public static string Z1_1;
        public static string Z1_2;
        public static string Z1_3;

        /// <summary>
        /// This is the last group of strings. After it, the getter writes the tool sizes and flags.
        /// </summary>
        public static string Z2_1;
        public static string Z2_2;
        public static string Z2_3;

        // ==========================================================

        /// <summary>
        /// Numéro du programme
        /// </summary>
        public static int NumPrg = 1;

        /// <summary>
        /// Coupe du chant droit
        /// </summary>
        public static bool coupe = true;

        /// <summary>
        /// Coupe du chant arrière ?
        /// </summary>
        public static bool coupe_aile = false;

        /// <summary>
        /// Marquage des âmes
        /// </summary>
        public static bool marquage = true;

        /// <summary>
        /// Perage
        /// </summary>
        public static bool percage = true;

        /// <summary>
        /// Coupe simultanée
        /// </summary>
        public static bool simultane = false;

        /// <summary>
        /// Dégagement sécuritaire ?
        /// </summary>
        public static bool degage = true;

        /// <summary>
        /// Format de l'image tampon (mm)
        /// 0 = A4
        /// 1 = A0
        /// </summary>
        public static int Format = 0;

        /// <summary>
        /// Palpage de dégrugeage
        /// </summary>
        public static bool grugeage = false;

        /// <summary>
        /// Vitesses normales W3
        /// </summary>
        public static VitesseDef vNormal = new VitesseDef(0, 160, 850, 90);

        /// <summary>
        /// Vitesse sur ligne
        /// </summary>
        public static VitesseDef vSpecial = new VitesseDef(0, 150, 10, 10);

        /// <summary>
        /// Paramtres de palpage
        /// 0 = aucun, 1 = cadran direct, 2 = psup cadran, 3 = précis 10 microns
        /// </summary>
        public static int palpage;

        /// <summary>
        /// Largeur de la lame + maintien
        /// </summary>
        public static double toolW = 0;

        /// <summary>
        /// Longueur de la lame + maintien
        /// </summary>
        public static double toolY = 0;

        /// <summary>
        /// Longueur lame + maintien ?
        /// </summary>
        public static double toolZ = 0;

        /// <summary>
        /// Paramètres
        /// </summary>
        public static string Parametre
        {

            // Builds the XML in memory with an XmlTextWriter and returns it as a string. The
            // structure is root > PPC > one element per setting, followed by Vitesses > Vitesse
            // elements. No indentation or whitespace is emitted, and the setter does not depend on
            // any.
            get
            {
                // The writer fills this buffer. Its bytes are decoded into the returned string
                // once everything has been written and flushed.
                MemoryStream stream = new MemoryStream();
                // Passing a null encoding to XmlTextWriter makes it write UTF-8 and put no
                // encoding attribute on the output. This matches the UTF8 decoding further down.
                XmlTextWriter wr = new XmlTextWriter(stream, null);
                // The setter never checks the name of the outer "root" element. It looks only for
                // the "PPC" element, so that name must stay the same on both sides.
                wr.WriteStartElement("root");
                wr.WriteStartElement("PPC");

                // Integer settings such as NumPrg, Format and Palpage use the parameterless
                // ToString. The setter reads them back with Convert.ToInt32, also without an
                // explicit culture.
                wr.WriteStartElement("NumPrg");
                wr.WriteString(NumPrg.ToString());
                wr.WriteEndElement();

                wr.WriteStartElement("Format");
                wr.WriteString(Format.ToString());
                wr.WriteEndElement();

                wr.WriteStartElement("V1");
                // For doubles, the invariant culture always gives a dot decimal separator. With V1
                // = 20 the element is <V1>20</V1>, and a value of 20.5 would give "20.5".
                wr.WriteString(V1.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("offsetT1");
                wr.WriteString(offsetT1.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("offsetT2");
                wr.WriteString(offsetT2.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("offsetT3");
                wr.WriteString(offsetT3.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("offsetScie");
                wr.WriteString(offsetScie.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("offsetMark");
                wr.WriteString(offsetMark.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("zero1");
                wr.WriteString(zero1.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("zero2");
                wr.WriteString(zero2.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("M23");
                wr.WriteString(M23.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("M22");
                wr.WriteString(M22.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("M25");
                wr.WriteString(M25.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("M24");
                wr.WriteString(M24.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                // Each W/Y/Z value gets its own element named exactly like its field. The setter
                // has a matching case for every one of them.
                wr.WriteStartElement("W1");
                wr.WriteString(W1.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("Y1");
                wr.WriteString(Y1.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("Z1");
                wr.WriteString(Z1.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("W2");
                wr.WriteString(W2.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("Y2");
                wr.WriteString(Y2.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("Z2");
                wr.WriteString(Z2.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("W3");
                wr.WriteString(W3.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("Y3");
                wr.WriteString(Y3.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("Z3");
                wr.WriteString(Z3.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("M26");
                wr.WriteString(M26.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("M28");
                wr.WriteString(M28.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("R99");
                wr.WriteString(R99.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                // The S values are written from S18 down to S11. On load the setter matches them
                // by name, so the order of elements does not matter.
                wr.WriteStartElement("S18");
                wr.WriteString(S18.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("S17");
                wr.WriteString(S17.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("S16");
                wr.WriteString(S16.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("S15");
                wr.WriteString(S15.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("S14");
                wr.WriteString(S14.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("S13");
                wr.WriteString(S13.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("S12");
                wr.WriteString(S12.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("S11");
                wr.WriteString(S11.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                // Booleans are written with bool.ToString, which gives "True" or "False".
                // Convert.ToBoolean on the setter side accepts those same words.
                wr.WriteStartElement("S11L");
                wr.WriteString(S11L.ToString());
                wr.WriteEndElement();

                wr.WriteStartElement("sawCoeff");
                wr.WriteString(sawCoeff.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("sawDist");
                wr.WriteString(sawDist.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("sawDia");
                wr.WriteString(sawDia.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("sawFeed1");
                wr.WriteString(sawFeed1.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("sawFeed2");
                wr.WriteString(sawFeed2.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("sawFeed3");
                wr.WriteString(sawFeed3.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                // sawX, sawSpeed and sawY are written in this order, not grouped. This is harmless
                // because the setter matches each element by name, not by position.
                wr.WriteStartElement("sawX");
                wr.WriteString(sawX.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("sawSpeed");
                wr.WriteString(sawSpeed.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("sawY");
                wr.WriteString(sawY.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("markCoeff");
                wr.WriteString(markCoeff.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                // The element name here is "markXMin", with a capital M, while the field is
                // markXmin. The setter's case uses the same "markXMin" spelling, and the two must
                // stay identical or the value will not load.
                wr.WriteStartElement("markXMin");
                wr.WriteString(markXmin.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("Q13");
                wr.WriteString(Q13.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("F13");
                wr.WriteString(F13.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                // WriteString with a null or empty string writes no text. The element is then
                // empty, and on reload the setter leaves W1_1 unchanged instead of clearing it.
                wr.WriteStartElement("W1_1");
                wr.WriteString(W1_1);
                wr.WriteEndElement();

                wr.WriteStartElement("W1_2");
                wr.WriteString(W1_2);
                wr.WriteEndElement();

                wr.WriteStartElement("W1_3");
                wr.WriteString(W1_3);
                wr.WriteEndElement();

                wr.WriteStartElement("W2_1");
                wr.WriteString(W2_1);
                wr.WriteEndElement();

                wr.WriteStartElement("W2_2");
                wr.WriteString(W2_2);
                wr.WriteEndElement();

                wr.WriteStartElement("W2_3");
                wr.WriteString(W2_3);
                wr.WriteEndElement();

                wr.WriteStartElement("Y1_1");
                wr.WriteString(Y1_1);
                wr.WriteEndElement();

                wr.WriteStartElement("Y1_2");
                wr.WriteString(Y1_2);
                wr.WriteEndElement();

                wr.WriteStartElement("Y1_3");
                wr.WriteString(Y1_3);
                wr.WriteEndElement();

                wr.WriteStartElement("Y2_1");
                wr.WriteString(Y2_1);
                wr.WriteEndElement();

                wr.WriteStartElement("Y2_2");
                wr.WriteString(Y2_2);
                wr.WriteEndElement();

                wr.WriteStartElement("Y2_3");
                wr.WriteString(Y2_3);
                wr.WriteEndElement();

                wr.WriteStartElement("Z1_1");
                wr.WriteString(Z1_1);
                wr.WriteEndElement();

                wr.WriteStartElement("Z1_2");
                wr.WriteString(Z1_2);
                wr.WriteEndElement();

                wr.WriteStartElement("Z1_3");
                wr.WriteString(Z1_3);
                wr.WriteEndElement();

                wr.WriteStartElement("Z2_1");
                wr.WriteString(Z2_1);
                wr.WriteEndElement();

                wr.WriteStartElement("Z2_2");
                wr.WriteString(Z2_2);
                wr.WriteEndElement();

                wr.WriteStartElement("Z2_3");
                wr.WriteString(Z2_3);
                wr.WriteEndElement();

                // The tool sizes are written under the capitalized names ToolW, ToolY and ToolZ.
                // The setter's cases use these capitalized names, not the field names.
                wr.WriteStartElement("ToolW");
                wr.WriteString(toolW.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("ToolY");
                wr.WriteString(toolY.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("ToolZ");
                wr.WriteString(toolZ.ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                // Palpage is an int and is written with the parameterless ToString. The doc
                // comment on palpage lists the codes it may hold.
                wr.WriteStartElement("Palpage");
                wr.WriteString(palpage.ToString());
                wr.WriteEndElement();

                // The option flags that follow are written as "True" or "False" under element
                // names that differ from the field names. For example, coupe_aile is saved as
                // "CoupeAile".
                wr.WriteStartElement("Coupe");
                wr.WriteString(coupe.ToString());
                wr.WriteEndElement();

                wr.WriteStartElement("CoupeAile");
                wr.WriteString(coupe_aile.ToString());
                wr.WriteEndElement();

                wr.WriteStartElement("Marquage");
                wr.WriteString(marquage.ToString());
                wr.WriteEndElement();

                wr.WriteStartElement("Percage");
                wr.WriteString(percage.ToString());
                wr.WriteEndElement();

                wr.WriteStartElement("Simultane");
                wr.WriteString(simultane.ToString());
                wr.WriteEndElement();

                wr.WriteStartElement("Degage");
                wr.WriteString(degage.ToString());
                wr.WriteEndElement();

                // CorrectionY is saved one slot per element, indexes 0 to 3. The array always has
                // four slots, so these four writes cover it completely.
                wr.WriteStartElement("CorrY0");
                wr.WriteString(CorrectionY[0].ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("CorrY1");
                wr.WriteString(CorrectionY[1].ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("CorrY2");
                wr.WriteString(CorrectionY[2].ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                wr.WriteStartElement("CorrY3");
                wr.WriteString(CorrectionY[3].ToString(CultureInfo.InvariantCulture));
                wr.WriteEndElement();

                // This opens the container for the speed table. The container element holds no
                // text of its own, so the setter records its name and then ignores it.
                wr.WriteStartElement("Vitesses");
                // Vitesses is enumerated directly, so it must already hold a list. The Parametre
                // setter is the code here that assigns it.
                foreach (VitesseDef v in Vitesses)
                {
                    // Each entry becomes one Vitesse element with four attributes in a fixed
                    // order: Diametre, Vitesse, Avance, Travail. The setter reads them by position
                    // (0 to 3), not by name, so this order must not change.
                    wr.WriteStartElement("Vitesse");
                    wr.WriteStartAttribute("Diametre");
                    // For example, vNormal would be written as Diametre="0" Vitesse="160"
                    // Avance="850" Travail="90".
                    wr.WriteString(v.dia.ToString(CultureInfo.InvariantCulture));
                    wr.WriteEndAttribute();
                    wr.WriteStartAttribute("Vitesse");
                    wr.WriteString(v.vitesse.ToString(CultureInfo.InvariantCulture));
                    wr.WriteEndAttribute();
                    wr.WriteStartAttribute("Avance");
                    wr.WriteString(v.avance.ToString(CultureInfo.InvariantCulture));
                    wr.WriteEndAttribute();
                    wr.WriteStartAttribute("Travail");
                    wr.WriteString(v.travail.ToString(CultureInfo.InvariantCulture));
                    wr.WriteEndAttribute();
                    wr.WriteEndElement();

                }
                // This closes Vitesses. The two calls after it close PPC and then root, in that
                // order, so the document ends well-formed.
                wr.WriteEndElement();

                wr.WriteEndElement();
                wr.WriteEndElement();
                // Flush pushes any output still buffered in the writer into the MemoryStream.
                // Without it, ToArray could return a truncated document.
                wr.Flush();
                stream.Seek(0, SeekOrigin.Begin);
                // ToArray copies the whole buffer no matter where the stream position is. The
                // UTF-8 bytes are then decoded into the returned string.
                string s = new string(Encoding.UTF8.GetChars(stream.ToArray()));
                // The string is captured before the writer is closed. Closing the writer also
                // closes the underlying MemoryStream.
                wr.Close();

                return s;
            }
            // Loads settings from an XML string shaped like the getter's output. Only nodes inside
            // the first PPC element are looked at, and values are assigned as they are parsed. A
            // failure partway through therefore leaves the earlier fields updated and the later
            // ones unchanged.
            set
            {
                // The speed table is emptied before anything else. Entries from a previous load
                // therefore never survive, even when the input is null, empty or invalid.
                Vitesses = new List<VitesseDef>();
                // Null or empty input leaves the speed table empty and every other field at its
                // current value. No message is shown in this case.
                if (value == null || value.Length == 0)
                    return;

                try
                {
                    // The string is parsed with XmlTextReader as document content, with no parser
                    // context.
                    XmlTextReader rd = new XmlTextReader(value, XmlNodeType.Document, null);
                    // Setting XmlResolver to null stops the reader from fetching external
                    // resources, such as a referenced DTD, while it parses.
                    rd.XmlResolver = null;
                    // The outer loop skips every node until it reaches one named "PPC". Nodes
                    // before that element and outside it are ignored.
                    while (rd.Read())
                    {
                        // name holds the most recent element name. It decides which field the next
                        // Text node belongs to.
                        string name = "";
                        if (rd.Name != "PPC") continue;

                        // The inner loop runs until it reaches the closing </PPC> tag or the end
                        // of the input. After that, the outer loop keeps reading but finds no
                        // further PPC element in the getter's output.
                        while (rd.Read() && (rd.NodeType != XmlNodeType.EndElement || rd.Name != "PPC"))
                        {
                            switch (rd.NodeType)
                            {
                                // Each start element updates name. Container elements such as
                                // Vitesses, and unknown names, only change name and never assign
                                // anything.
                                case XmlNodeType.Element:
                                    name = rd.Name;
                                    // A Vitesse element carries its data in attributes, not in
                                    // text, so it is read as soon as the element itself is met.
                                    if (name == "Vitesse")
                                    {
                                        VitesseDef v = new VitesseDef();
                                        // The attributes are read by index. If an element has
                                        // fewer than four attributes, MoveToAttribute throws, the
                                        // generic catch reports an error, and the entries read so
                                        // far stay in the list.
                                        rd.MoveToAttribute(0);
                                        // With Diametre="0" Vitesse="160" Avance="850"
                                        // Travail="90", the entry becomes dia 0, vitesse 160,
                                        // avance 850, travail 90. Values are parsed with the
                                        // invariant culture to match the getter.
                                        v.dia = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                        rd.MoveToAttribute(1);
                                        v.vitesse = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                        rd.MoveToAttribute(2);
                                        v.avance = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                        rd.MoveToAttribute(3);
                                        v.travail = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                        // Entries are added in the order they appear in the
                                        // document, and duplicates are kept. Nothing here sorts
                                        // the list or removes repeats.
                                        Vitesses.Add(v);
                                    }
                                    break;
                                // A Text node is routed to the field named by the last element
                                // seen. For <V1>20</V1>, name is "V1" and V1 becomes 20. If the
                                // same element appears twice, the later value wins.
                                case XmlNodeType.Text:
                                    switch (name)
                                    {
                                        // Names not listed in this switch are ignored, so an
                                        // element the getter does not write has no effect.
                                        case "NumPrg":
                                            // Convert.ToInt32 throws FormatException on text such
                                            // as "1.5" or "abc". That exception is caught by the
                                            // generic handler below.
                                            NumPrg = Convert.ToInt32(rd.Value);
                                            break;

                                        case "Format":
                                            Format = Convert.ToInt32(rd.Value);
                                            break;

                                        case "V1":
                                            // Text that does not parse, such as "20,5", throws a
                                            // FormatException here. Every field parsed before this
                                            // point keeps its new value, and every field after it
                                            // keeps its old one.
                                            V1 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "offsetT1":
                                            offsetT1 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "offsetT2":
                                            offsetT2 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "offsetT3":
                                            offsetT3 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "offsetScie":
                                            offsetScie = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "offsetMark":
                                            offsetMark = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "zero1":
                                            zero1 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "zero2":
                                            zero2 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "M23":
                                            M23 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "M22":
                                            M22 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "M25":
                                            M25 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "M24":
                                            M24 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "W1":
                                            W1 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "Y1":
                                            Y1 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "Z1":
                                            Z1 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "W2":
                                            W2 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "Y2":
                                            Y2 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "Z2":
                                            Z2 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "W3":
                                            W3 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "Y3":
                                            Y3 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "Z3":
                                            Z3 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "M26":
                                            M26 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "M28":
                                            M28 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "R99":
                                            R99 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "S18":
                                            S18 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "S17":
                                            S17 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "S16":
                                            S16 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "S15":
                                            S15 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "S14":
                                            S14 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "S13":
                                            S13 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "S12":
                                            S12 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "S11":
                                            S11 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "S11L":
                                            // Convert.ToBoolean accepts "True" or "False" in any
                                            // letter case. Any other text, such as "1", throws and
                                            // ends the load through the generic catch.
                                            S11L = Convert.ToBoolean(rd.Value);
                                            break;

                                        case "sawCoeff":
                                            sawCoeff = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "sawDist":
                                            sawDist = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "sawDia":
                                            sawDia = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "sawFeed1":
                                            sawFeed1 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                                                                
                                        case "sawFeed2":
                                            sawFeed2 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "sawFeed3":
                                            sawFeed3 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "sawX":
                                            sawX = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "sawY":
                                            sawY = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "sawSpeed":
                                            sawSpeed = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "markCoeff":
                                            markCoeff = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        // This case must keep the "markXMin" spelling, with a
                                        // capital M, that the getter writes.
                                        case "markXMin":
                                            markXmin = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "Q13":
                                            Q13 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;
                                        
                                        case "F13":
                                            F13 = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "W1_1":
                                            // String settings are copied as they are, with no
                                            // parsing, so no text can make this step fail.
                                            W1_1 = rd.Value;
                                            break;
                                        
                                        case "W1_2":
                                            W1_2 = rd.Value;
                                            break;
                                        
                                        case "W1_3":
                                            W1_3 = rd.Value;
                                            break;
                                        
                                        case "W2_1":
                                            W2_1 = rd.Value;
                                            break;
                                        
                                        case "W2_2":
                                            W2_2 = rd.Value;
                                            break;
                                        
                                        case "W2_3":
                                            W2_3 = rd.Value;
                                            break;
                                        
                                        case "Y1_1":
                                            Y1_1 = rd.Value;
                                            break;
                                        
                                        case "Y1_2":
                                            Y1_2 = rd.Value;
                                            break;
                                        
                                        case "Y1_3":
                                            Y1_3 = rd.Value;
                                            break;
                                        
                                        case "Y2_1":
                                            Y2_1 = rd.Value;
                                            break;
                                        
                                        case "Y2_2":
                                            Y2_2 = rd.Value;
                                            break;
                                        
                                        case "Y2_3":
                                            Y2_3 = rd.Value;
                                            break;
                                        
                                        case "Z1_1":
                                            Z1_1 = rd.Value;
                                            break;
                                        
                                        case "Z1_2":
                                            Z1_2 = rd.Value;
                                            break;
                                        
                                        case "Z1_3":
                                            Z1_3 = rd.Value;
                                            break;
                                        
                                        case "Z2_1":
                                            Z2_1 = rd.Value;
                                            break;
                                        
                                        case "Z2_2":
                                            Z2_2 = rd.Value;
                                            break;
                                        
                                        case "Z2_3":
                                            Z2_3 = rd.Value;
                                            break;

                                        // These cases use the capitalized element names written by
                                        // the getter, not the lowercase field names.
                                        case "ToolW":
                                            toolW = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "ToolY":
                                            toolY = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "ToolZ":
                                            toolZ = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "Palpage":
                                            // Palpage is read as an int. The code does not check
                                            // whether the value is one of the codes listed in the
                                            // field's doc comment.
                                            palpage = Convert.ToInt32(rd.Value);
                                            break;

                                        case "Coupe":
                                            coupe = Convert.ToBoolean(rd.Value);
                                            break;

                                        case "CoupeAile":
                                            coupe_aile = Convert.ToBoolean(rd.Value);
                                            break;

                                        case "Marquage":
                                            marquage = Convert.ToBoolean(rd.Value);
                                            break;

                                        case "Percage":
                                            percage = Convert.ToBoolean(rd.Value);
                                            break;

                                        case "Simultane":
                                            simultane = Convert.ToBoolean(rd.Value);
                                            break;

                                        case "Degage":
                                            degage = Convert.ToBoolean(rd.Value);
                                            break;

                                        case "CorrY0":
                                            // The value is written into the existing four-slot
                                            // array at a fixed index. A CorrY element that is
                                            // absent leaves its slot at the previous value, which
                                            // is zero on first use.
                                            CorrectionY[0] = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "CorrY1":
                                            CorrectionY[1] = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "CorrY2":
                                            CorrectionY[2] = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                        case "CorrY3":
                                            CorrectionY[3] = Convert.ToDouble(rd.Value, CultureInfo.InvariantCulture);
                                            break;

                                    }
                                    // This ends the Text case. Node types other than Element and
                                    // Text, such as whitespace or comments, fall through the outer
                                    // switch and change nothing.
                                    break;
                            }
                        }
                    }
                }
                catch (XmlException ex)
                {
                    // An XML syntax error is reported to the user with the parser's own message.
                    // Settings assigned before the error stay in place.
                    MessageBox.Show(ex.Message);
                }
                catch
                {
                    // Any other exception, such as a number that does not parse or a Vitesse
                    // element with missing attributes, is reported with a generic message box. The
                    // load stops at that point.
                    MessageBox.Show("Error PPC Reading Xml Parameter !!!");
                }
            }
        }

    }
}
