#region Using directives

using System.Resources;
using System.Windows.Forms;

#endregion

namespace ObmeNo
{
	/// <summary>Traduction des textes par les ressources du plug-in
	/// </summary>
	static class Dictionnaire
	{
		static readonly ResourceManager rm = new ResourceManager("ObmeNo.Properties.Resources", typeof(Dictionnaire).Assembly);

		/// <summary>Texte rangé sous la clé, ou la clé elle-même
		/// </summary>
		public static string Traduction(string cle)
		{
			if (string.IsNullOrEmpty(cle)) return cle;
			return rm.GetString(cle) ?? cle;
		}

		/// <summary>Traduction du Text du contrôle et de ses enfants
		/// </summary>
		public static void Traduction(Control ctl)
		{
			string texte = Traduction(ctl.Text);
			if (texte != ctl.Text) ctl.Text = texte;
			foreach (Control enfant in ctl.Controls)
				Traduction(enfant);
		}
	}
}
