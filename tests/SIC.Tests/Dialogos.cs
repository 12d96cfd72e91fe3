using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SIC.Tests
{
    /// <summary>
    /// Runs an action on the test thread and closes every message box it opens, keeping their
    /// texts, so the program's own messages can be checked.
    /// </summary>
    public static class Dialogos
    {
        public static List<string> Capturar(Action accion)
        {
            List<string> textos = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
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
