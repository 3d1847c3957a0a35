// Stand-in for the host's window-state helper (Adat.Config.FormState): a form's position and
// size are kept when it closes and given back when a form of the same class opens again in the
// same run.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Adat.Config
{
    public class FormState
    {
        static readonly Dictionary<string, Rectangle> etats = new Dictionary<string, Rectangle>();

        readonly Form form;

        public FormState(Form form)
        {
            this.form = form;
            form.Load += new EventHandler(form_Load);
            form.FormClosed += new FormClosedEventHandler(form_FormClosed);
        }

        void form_Load(object sender, EventArgs e)
        {
            Rectangle bounds;
            if (etats.TryGetValue(form.GetType().FullName, out bounds))
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Bounds = bounds;
            }
        }

        void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            etats[form.GetType().FullName] = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
        }
    }
}
