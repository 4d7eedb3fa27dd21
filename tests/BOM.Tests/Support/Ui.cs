using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BOM.Tests
{
    /// <summary>
    /// Drives the BOM program's forms in tests (under Xvfb): answers the modal dialogs and message boxes that a job
    /// opens, and records their texts, so that a job runs to its end without a person at the screen.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public readonly List<string> Seen = new List<string>();
        /// <summary>Called for each modal form that opens; returns true when it has closed or answered it.</summary>
        public Func<Form, bool> OnDialog;
        public DialogResult Answer = DialogResult.OK;
        private readonly Timer oTimer = new Timer { Interval = 50 };
        private readonly HashSet<Form> oHandled = new HashSet<Form>();

        public Ui()
        {
            oTimer.Tick += (s, e) => Sweep();
            oTimer.Start();
        }

        private void Sweep()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Modal || !f.Visible || oHandled.Contains(f)) continue;
                oHandled.Add(f);
                Seen.Add(f.Text + ": " + Text(f));
                if (OnDialog != null && OnDialog(f)) continue;
                f.DialogResult = f.GetType().Name == "MessageBoxForm" ? Answer : DialogResult.Cancel;
                f.Close();
            }
        }

        /// <summary>The message of a message box (Mono keeps it in a private field), else the form's labels.</summary>
        public static string Text(Form f)
        {
            var fields = f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f) as string).Where(x => !string.IsNullOrEmpty(x));
            return string.Join(" ", fields.Concat(f.Controls.OfType<Label>().Select(l => l.Text)));
        }

        /// <summary>Raises a nav bar item's LinkClicked as a click on its link does.</summary>
        public static void Click(DevExpress.XtraNavBar.NavBarItem oItem)
        {
            oItem.GetType().GetMethod("RaiseClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oItem, new object[] { null });
        }

        /// <summary>Answers Mono's open/save file dialog (its DialogForm) with the path and presses its button; false for any other form.
        /// A file to save to is written anew: an overwrite prompt would wait for this sweep. The dialog lists its folder on a thread
        /// and hands the list to its view through the message loop; then it draws the thumbnails of the folder's images on a thread
        /// that holds a lock while it waits for this thread (Invoke), and its button stops that thread by taking the lock. So the
        /// button is pressed once the folder is listed and this thread holds that lock.</summary>
        public static bool SaveAs(Form f, string sPath)
        {
            if (f.GetType().Name != "DialogForm") return false;
            object oDialog = f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Select(x => x.GetValue(f)).OfType<FileDialog>().First();
            if (oDialog is SaveFileDialog && System.IO.File.Exists(sPath)) System.IO.File.Delete(sPath);
            object oView = Field<object>(oDialog, "mwfFileView");
            System.Threading.Thread oLister = Field<System.Threading.Thread>(Field<object>(oView, "vfs"), "worker");
            while (oLister != null && oLister.IsAlive) Application.DoEvents();
            Application.DoEvents();
            object oThumbnails = Field<object>(oView, "thumbCreator");
            object oLock = oThumbnails == null ? new object() : Field<object>(oThumbnails, "lockobject");
            while (!System.Threading.Monitor.TryEnter(oLock, 10)) Application.DoEvents();
            try
            {
                Field<ComboBox>(oDialog, "fileNameComboBox").Text = sPath;
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oDialog, new object[] { null, EventArgs.Empty });
            }
            finally { System.Threading.Monitor.Exit(oLock); }
            return true;
        }

        /// <summary>Reads a private field of a form (its controls and state).</summary>
        public static T Field<T>(object o, string sName)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (fi != null) return (T)fi.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, sName);
        }

        /// <summary>Lets the message loop run (layout, timers, posted events).</summary>
        public static void Pump(int iMs = 100)
        {
            DateTime end = DateTime.Now.AddMilliseconds(iMs);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        public void Dispose() { oTimer.Stop(); oTimer.Dispose(); }
    }
}
