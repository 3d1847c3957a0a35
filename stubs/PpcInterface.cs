// Stand-in for the CAM host's plug-in interface (Adat.PpcInterface): the members through which
// the host drives a post-processor, as PluginInfo implements them.
using System.Windows.Forms;

namespace Adat.PpcInterface
{
    /// <summary>
    /// Interface d'un post-processeur chargé par l'hôte CAM
    /// </summary>
    public interface IPpcPluginInfo
    {
        int Module { get; }
        string name { get; }
        string parametre { get; set; }
        bool meb { get; }
        bool mark { get; }
        bool pieceAndBarre { get; }
        Form dlgOption { get; }
        WRM.Windows.Forms.PropertyTree option { get; }
        string Extension { get; }
        string PlmBaseFolder { get; set; }
        bool PPC(string XmlCam, string XmlPar, int Num, int Total, out string Prg, out string Info);
        bool PPCBar(string XmlCam, string XmlPar, out string Prg, out string Info);
        void BeginBar(string XmlCam, string XmlPar);
        void EndBar();
        void AffecteOutils(ref object cam);
    }
}
