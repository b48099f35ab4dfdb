/*
 * Helpers the tests share to drive the forms in-process. Most actions are followed by
 * Application.DoEvents, so their messages are handled before the test checks the result. Menus are
 * found by a path of captions and controls by name or type through a recursive search. Private
 * members, such as the file dialog and its FileOk handler, are reached by reflection. Data and
 * image paths hang off the startup folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace _3dInv.Tests
{
    /// <summary>
    /// Drives the forms as a user would: menus by their captions, controls by their names.
    /// </summary>
    static class Gui
    {
        public static string Data(string name)
        {
            return Path.Combine(Application.StartupPath, "data", name);
        }

        public static string Images
        {
            get { return Path.Combine(Application.StartupPath, "images"); }
        }

        public static frmMain StartMain()
        {
            frmMain main = new frmMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        public static ToolStripMenuItem MenuItem(Form form, params string[] captions)
        {
            // Uses the first MenuStrip found. Each caption descends one level, and First throws if
            // a caption is missing.
            ToolStripItemCollection items = All<MenuStrip>(form).First().Items;
            ToolStripMenuItem item = null;
            foreach (string caption in captions)
            {
                item = items.OfType<ToolStripMenuItem>().First(i => i.Text == caption);
                items = item.DropDownItems;
            }
            return item;
        }

        public static void ClickMenu(Form form, params string[] captions)
        {
            MenuItem(form, captions).PerformClick();
            Application.DoEvents();
        }

        public static string Status(Form form)
        {
            Application.DoEvents();
            return All<StatusStrip>(form).First().Items[0].Text;
        }

        /// <summary>
        /// Depth first over the control tree, yielding each control before its descendants.
        /// </summary>
        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T found in All<T>(child))
                    yield return found;
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Single throws unless exactly one control in the whole tree has that name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static Form[] Graphs(Form main)
        {
            // Only frmGraph children count; the input and 3D graph forms are left out.
            return main.MdiChildren.Where(f => f is frmGraph).ToArray();
        }

        /// <summary>
        /// A mouse click: the start button takes no focus, so PerformClick would not fire it.
        /// </summary>
        public static void Click(Control control)
        {
            // Calls the protected Control.OnClick by reflection, which raises Click as a real
            // click would.
            Call(control, typeof(Control), "OnClick", EventArgs.Empty);
            Application.DoEvents();
        }

        public static object Call(object target, Type type, string method, params object[] args)
        {
            return type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static object Field(object target, string name)
        {
            // Searches only the target's own type for a private instance field; a wrong name makes
            // GetField return null and the call throw.
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// What the main form's file dialog does once a file is chosen from the given filter.
        /// </summary>
        public static void ChooseFile(frmMain main, string filter, string file)
        {
            OpenFileDialog dialog = (OpenFileDialog)Field(main, "openFileDialog");
            dialog.Filter = filter;
            dialog.FileName = file;
            // Raises the dialog's handler directly with a fresh CancelEventArgs, so no dialog is
            // ever shown.
            Call(main, typeof(frmMain), "openFileDialog_FileOk", dialog, new System.ComponentModel.CancelEventArgs());
            Application.DoEvents();
        }

        /// <summary>
        /// Keeps the forms' messages flowing while the solver's worker thread invokes on them.
        /// </summary>
        public static void PumpUntil(Func<bool> done, int seconds)
        {
            // Polls every 20 ms between message pumps and throws once the wall clock passes the
            // limit; done is checked first, so a condition that is already true always passes.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("Still waiting after " + seconds + " s");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static void EmptyImages()
        {
            // Removes only the files directly in the images folder, which must already exist, so
            // that file counts start from zero.
            foreach (string file in Directory.GetFiles(Images))
                File.Delete(file);
        }
    }
}
