using System;
using System.IO;
using System.Windows.Forms;
using Adat.PpcInterface;

namespace Example
{
    /// <summary>
    /// Does what the CAM host does with the plug-in:
    ///   options [settings.xml]
    ///   piece &lt;cam.xml&gt; &lt;par.xml&gt; [settings.xml]
    ///   bar &lt;cam.xml&gt; &lt;par.xml&gt; [settings.xml]
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            string mode = args.Length > 0 ? args[0] : "";
            if (mode != "options" && mode != "piece" && mode != "bar" || mode != "options" && args.Length < 3)
            {
                Console.Error.WriteLine("usage: Example options [settings.xml] | piece|bar <cam.xml> <par.xml> [settings.xml]");
                return 2;
            }

            int iSettings = mode == "options" ? 1 : 3;
            string settings = args.Length > iSettings ? args[iSettings] : "settings.xml";
            IPpcPluginInfo plugin = new ObmeNo.PluginInfo();
            plugin.parametre = File.Exists(settings) ? File.ReadAllText(settings) : "";

            // The host's data (MACRO_MK) lies in stubs/, up from the program's folder.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !Directory.Exists(Path.Combine(dir, "stubs", "MACRO_MK")))
                dir = Path.GetDirectoryName(dir);
            plugin.PlmBaseFolder = dir == null ? "" : Path.Combine(dir, "stubs");

            if (mode == "options")
            {
                plugin.dlgOption.ShowDialog();
                File.WriteAllText(settings, plugin.parametre);
                return 0;
            }

            string prg, info;
            bool ok = mode == "piece" ? plugin.PPC(args[1], args[2], 1, 1, out prg, out info)
                                      : plugin.PPCBar(args[1], args[2], out prg, out info);
            if (!ok)
            {
                Console.WriteLine("Nothing was generated.");
                return 1;
            }
            Console.WriteLine(prg);
            Console.WriteLine(info);
            File.WriteAllText(settings, plugin.parametre);
            return 0;
        }
    }
}
