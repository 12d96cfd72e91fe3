using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SIC.Tests
{
    /// <summary>
    /// Runs an action on the test thread and closes every message box it opens, keeping their
    /// texts, so the program's own messages can be checked. A file dialog is answered with
    /// archivo as the user would: the name typed and its OK button pressed.
    /// </summary>
    public static class Dialogos
    {
        public static List<string> Capturar(Action accion, string archivo = null)
        {
            List<string> textos = new List<string>();
            HashSet<Form> respondidos = new HashSet<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                List<Form> abiertos = Application.OpenForms.Cast<Form>().ToList();
                respondidos.IntersectWith(abiertos.Where(f => f.Visible));
                foreach (Form f in abiertos)
                {
                    if (archivo != null && f.GetType().Name == "DialogForm" && f.Visible)
                    {
                        // The click goes through the message loop so that this timer can close a message the
                        // dialog shows; a dialog still open after its answer refused the name and is cancelled.
                        if (!respondidos.Add(f)) { f.BeginInvoke((Action)(() => ((Button)f.CancelButton).PerformClick())); continue; }
                        object dialogo = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                        Func<string, object> control = n => typeof(FileDialog).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialogo);
                        ((ComboBox)control("fileNameComboBox")).Text = archivo;
                        f.BeginInvoke((Action)(() => ((Button)control("openSaveButton")).PerformClick()));
                        continue;
                    }
                    if (f.GetType().Name != "MessageBoxForm") continue;
                    FieldInfo campo = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    textos.Add(f.Text + ": " + (campo == null ? "" : campo.GetValue(f)));
                    f.Close();
                }
            };
            timer.Start();
            try { accion(); }
            finally { timer.Stop(); timer.Dispose(); }
            return textos;
        }
    }
}
