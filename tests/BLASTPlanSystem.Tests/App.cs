// The program, started once for all tests behind the licence check, and the means to use it as its user does:
// typing into its command line, clicking its menus, answering its dialogs, message boxes and file dialogs.
// The program runs its own message loop on a thread of its own; the tests act from outside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Menus;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<App> { }

    public sealed class App : IDisposable
    {
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);
        static readonly ResourceManager sResources = new ResourceManager("BLASTPlanSystem.Properties.Resources", typeof(formBLASTPlanMain).Assembly);

        readonly Thread mUi;
        readonly List<Exception> mErrors = new List<Exception>();
        public formBLASTPlanMain Main { get; private set; }
        /// <summary>A folder of the test run for the files the tests write and read.</summary>
        public string Dir { get; private set; }

        public App()
        {
            Dir = Path.Combine(Path.GetTempPath(), "bpt-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(Dir);
            // the settings the program saves (user.config) go to the run's own folder, not the user's
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Dir, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Dir, "data"));
            Exception startError = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            mUi = new Thread(() =>
            {
                try
                {
                    Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                    Application.ThreadException += (s, e) =>
                    {
                        // Mono's X11 driver can paint a window whose X window is already gone (libgdiplus answers
                        // GenericError): a glitch of the platform, not of the program
                        if (e.Exception.Message.Contains("GDI+ status: GenericError") && e.Exception.StackTrace.Contains("Control.WmPaint"))
                            return;
                        lock (mErrors) mErrors.Add(e.Exception);
                    };
                    Startup.Start();
                    Main = new formBLASTPlanMain_Basic(string.Empty, false);
                    Main.Shown += delegate { ready.Set(); };
                }
                catch (Exception ex)
                {
                    startError = ex;
                    ready.Set();
                    return;
                }
                Application.Run(Main);
            });
            mUi.SetApartmentState(ApartmentState.STA);
            mUi.IsBackground = true;
            mUi.Start();
            if (!ready.WaitOne(TimeSpan.FromMinutes(3))) throw new TimeoutException("The main window did not show. " + ErrorText());
            if (startError != null) ExceptionDispatchInfo.Capture(startError).Throw();
            Settle();
        }

        public void Dispose()
        {
            try
            {
                Clean();
                Post(() => Main.Close());
                mUi.Join(10000);
            }
            catch (Exception) { }
        }

        #region running on the program's thread

        /// <summary>Runs f on the program's thread and returns its result (f must not open a modal window).</summary>
        public T Do<T>(Func<T> f)
        {
            if (!Main.InvokeRequired) return f();
            T result = default(T);
            Exception err = null;
            IAsyncResult ar = Main.BeginInvoke((MethodInvoker)delegate
            {
                try { result = f(); }
                catch (Exception ex) { err = ex; }
            });
            if (!ar.AsyncWaitHandle.WaitOne(Timeout)) throw new TimeoutException("The program is busy. " + Describe());
            if (err != null) ExceptionDispatchInfo.Capture(err).Throw();
            return result;
        }

        public void Do(Action a) { Do(() => { a(); return 0; }); }

        /// <summary>Starts a on the program's thread and returns at once (a may open dialogs); errors are kept.</summary>
        public void Post(Action a)
        {
            Main.BeginInvoke((MethodInvoker)delegate
            {
                try { a(); }
                catch (Exception ex) { lock (mErrors) mErrors.Add(ex); }
            });
        }

        // the command line's state: commands running, requests for input waiting
        static readonly Type sInput = typeof(VectorDraw.Professional.vdCommandLine.vdCommandLine).Assembly.GetType("VectorDraw.Actions.ActionInput", true);
        static readonly FieldInfo sCommandDepth = sInput.GetField("CommandDepth", BindingFlags.Static | BindingFlags.NonPublic);
        static readonly FieldInfo sWaiting = sInput.GetField("sWaiting", BindingFlags.Static | BindingFlags.NonPublic);
        static readonly FieldInfo sTyped = sInput.GetField("sTyped", BindingFlags.Static | BindingFlags.NonPublic);

        /// <summary>
        /// At rest: what was typed has been taken, and no command runs or the running one waits for the user (typed
        /// input or a modal window).
        /// </summary>
        bool AtRest()
        {
            if (((System.Collections.ICollection)sTyped.GetValue(null)).Count > 0) return false;
            return (int)sCommandDepth.GetValue(null) == 0 || ((System.Collections.ICollection)sWaiting.GetValue(null)).Count > 0 ||
                   Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.Modal);
        }

        /// <summary>Waits until the program has handled what was sent to it (it may now wait for input or a dialog).</summary>
        public void Settle()
        {
            DateTime end = DateTime.Now + Timeout;
            for (int i = 0; i < 4 || !Do(() => AtRest()); i++)
            {
                if (DateTime.Now > end) throw new TimeoutException("The program did not come to rest. " + Describe());
                Thread.Sleep(15);
            }
            ThrowErrors();
        }

        /// <summary>Waits until the condition, evaluated on the program's thread, holds.</summary>
        public void WaitUntil(Func<bool> condition, string what)
        {
            DateTime end = DateTime.Now + Timeout;
            while (!Do(condition))
            {
                ThrowErrors();
                if (DateTime.Now > end) throw new TimeoutException("Waited in vain for " + what + ". " + Describe());
                Thread.Sleep(50);
            }
        }

        public void ThrowErrors()
        {
            Exception[] errs;
            lock (mErrors)
            {
                errs = mErrors.ToArray();
                mErrors.Clear();
            }
            if (errs.Length == 1) ExceptionDispatchInfo.Capture(errs[0]).Throw();
            if (errs.Length > 1) throw new AggregateException(errs);
        }

        string ErrorText()
        {
            lock (mErrors) return string.Join(Environment.NewLine, mErrors.Select(e => e.ToString()));
        }

        /// <summary>The windows open and the last lines of the command line, for failure messages.</summary>
        public string Describe()
        {
            try
            {
                IAsyncResult ar = Main.BeginInvoke((Func<string>)delegate
                {
                    string forms = string.Join(", ", Application.OpenForms.Cast<Form>().Where(f => f.Visible).Select(f => f.GetType().Name + (MessageText(f) != null ? "(\"" + MessageText(f) + "\")" : "")));
                    string[] lines = Main.commandLine.History.Lines;
                    return "Open: " + forms + ". Command line: " + string.Join(" | ", lines.Skip(Math.Max(0, lines.Length - 6)));
                });
                return ar.AsyncWaitHandle.WaitOne(2000) ? (string)Main.EndInvoke(ar) : "(program busy)";
            }
            catch (Exception ex) { return "(" + ex.Message + ")"; }
        }

        #endregion

        #region what the user does

        /// <summary>The command name the program's resources give a command (the typed word).</summary>
        public static string Name(eCommand command) { return sResources.GetString(command.ToString()); }
        public static string Text(string resource) { return sResources.GetString(resource); }

        /// <summary>Types text into the command line and presses Enter: runs a command, or answers a waiting request.</summary>
        public void Type(string text)
        {
            Settle();   // what the test did last (a click, a call) may still be running its command
            Post(() => Main.commandLine.TypeText(text));
            Settle();
        }

        /// <summary>Types a command's name.</summary>
        public void Type(eCommand command) { Type(Name(command)); }

        /// <summary>
        /// Types several answers one after another (points "x,y", numbers, "" for Enter), each once the program asks.
        /// </summary>
        public void Answer(params string[] texts)
        {
            foreach (string t in texts)
            {
                WaitUntil(() => ((System.Collections.ICollection)sWaiting.GetValue(null)).Count > 0 && ((System.Collections.ICollection)sTyped.GetValue(null)).Count == 0, "a request for input");
                Type(t);
            }
        }

        /// <summary>Presses Esc in the command line.</summary>
        public void Escape()
        {
            Post(() => Main.commandLine.TypeEscape());
            Settle();
        }

        /// <summary>Clicks the main menu item of a command.</summary>
        public void Menu(eCommand command)
        {
            ToolStripMenuItem item = Do(() => FindMenuItem(BLASTPlanMenuController.MenuSystem.MainMenu.Items, command));
            Assert.True(item != null, "no menu item for " + command);
            Assert.True(Do(() => item.Enabled), "menu item disabled: " + command);
            Post(() => item.PerformClick());
            Settle();
        }

        public ToolStripMenuItem MenuItem(eCommand command)
        {
            return Do(() => FindMenuItem(BLASTPlanMenuController.MenuSystem.MainMenu.Items, command));
        }

        static ToolStripMenuItem FindMenuItem(ToolStripItemCollection items, eCommand command)
        {
            foreach (ToolStripItem i in items)
            {
                ToolStripMenuItem m = i as ToolStripMenuItem;
                if (m == null) continue;
                if (m.Tag is eCommand && (eCommand)m.Tag == command) return m;
                ToolStripMenuItem sub = FindMenuItem(m.DropDownItems, command);
                if (sub != null) return sub;
            }
            return null;
        }

        /// <summary>Waits for a window of type T to show and returns it.</summary>
        public T Dialog<T>() where T : Form
        {
            T form = null;
            WaitUntil(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null, typeof(T).Name);
            Settle();
            return form;
        }

        /// <summary>Whether a window of type T is showing.</summary>
        public bool Showing<T>() where T : Form
        {
            return Do(() => Application.OpenForms.OfType<T>().Any(f => f.Visible));
        }

        /// <summary>Clicks a button (or any control) of a window.</summary>
        public void Click(Control c)
        {
            Assert.True(Do(() => c.Visible && c.Enabled), c.Name + " cannot be clicked: it is hidden or disabled. " + Describe());
            Post(() =>
            {
                IButtonControl b = c as IButtonControl;
                if (b != null) b.PerformClick();
                else typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
            });
            Settle();
        }

        public void Click(Control form, string controlName) { Click(Ctl<Control>(form, controlName)); }

        /// <summary>Presses a window's OK: its AcceptButton, or else the button named buttonOK/OK.</summary>
        public void Ok(Form form)
        {
            Control ok = Do(() => (form.AcceptButton as Control) ?? Find<Control>(form, "buttonOK") ?? Find<Control>(form, "buttonOk") ?? Find<Control>(form, "btnOK") ?? Find<Control>(form, "buttonOkay"));
            Assert.True(ok != null, "no OK button on " + form.GetType().Name);
            Click(ok);
        }

        /// <summary>A control of a window by its name.</summary>
        public T Ctl<T>(Control parent, string name) where T : Control
        {
            T c = Do(() => Find<T>(parent, name));
            Assert.True(c != null, "no control " + name + " on " + parent.GetType().Name);
            return c;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return parent.Controls.Find(name, true).OfType<T>().FirstOrDefault();
        }

        /// <summary>A field of an object (a window's control or data), by name.</summary>
        public static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        static string MessageText(Form f)
        {
            FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return fi != null ? (string)fi.GetValue(f) : null;
        }

        /// <summary>Waits for a message box, answers it, and returns its text.</summary>
        public string Message(DialogResult answer = DialogResult.OK)
        {
            Form box = null;
            WaitUntil(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && MessageText(f) != null)) != null, "a message box");
            string text = Do(() => MessageText(box));
            Post(() => box.DialogResult = answer);
            WaitUntil(() => box.IsDisposed || !box.Visible, "the message box to close");   // and its caller to go on
            Settle();
            return text;
        }

        /// <summary>The text of a message box showing now, or null.</summary>
        public string ShowingMessage()
        {
            return Do(() => Application.OpenForms.Cast<Form>().Where(f => f.Visible).Select(MessageText).FirstOrDefault(t => t != null));
        }

        /// <summary>Answers the open or save file dialog with a file name.</summary>
        public void FileDialog(string fileName)
        {
            Form dlg = null;
            WaitUntil(() => (dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName.StartsWith("System.Windows.Forms.CommonDialog"))) != null, "a file dialog");
            Settle();   // the dialog fills its own file name box as it opens: type over it afterwards
            ComboBox name = Do(() => All(dlg).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown));
            WaitUntil(() => { name.Text = fileName; return name.Text == fileName; }, "the file name typed in the file dialog");
            Button b = Do(() => All(dlg).OfType<Button>().First(c => c.Text == "Open" || c.Text == "Save" || c.Text == "&Open" || c.Text == "&Save"));
            Click(b);
            WaitUntil(() => !dlg.Visible, "the file dialog to close");
        }

        static IEnumerable<Control> All(Control c)
        {
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (Control x in All(k)) yield return x;
            }
        }

        #endregion

        #region drawings

        /// <summary>
        /// Brings the program back to rest between tests: answers what waits, ends the commands, closes the drawings.
        /// </summary>
        public void Clean()
        {
            for (int i = 0; i < 10; i++)
            {
                Form[] modal = Do(() => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray());
                bool loops = Do(() => Doc != null && Doc.CommandAction.OpenLoops > 0);
                if (modal.Length == 0 && !loops) break;
                // message boxes are let go on (OK), other windows cancelled
                foreach (Form f in modal) Post(() => f.DialogResult = MessageText(f) != null ? DialogResult.OK : DialogResult.Cancel);
                Post(() => Main.commandLine.TypeEscape());
                try { Settle(); } catch (Exception) { }
            }
            Post(() =>
            {
                foreach (Form f in Main.MdiChildren)
                {
                    formMDIDrawing d = f as formMDIDrawing;
                    if (d != null) d.ForceClose(); else f.Close();
                }
            });
            try { Settle(); } catch (Exception) { }
            lock (mErrors) mErrors.Clear();
        }

        /// <summary>The document of the active drawing window.</summary>
        public vdDocument Doc
        {
            get
            {
                formMDIDrawing d = Main.ActiveMdiChild as formMDIDrawing;
                return d == null ? null : d.vdScrollableControlBase.BaseControl.ActiveDocument;
            }
        }

        public formMDIDrawing Drawing { get { return Do(() => Main.ActiveMdiChild as formMDIDrawing); } }

        public bpDocumentSettings Settings { get { return Do(() => ActiveDocumentSettings.DocumentSettings); } }

        /// <summary>Opens a new drawing of the type (the File menu's new drawing commands) and returns its document.</summary>
        public vdDocument NewDrawing(bool electronic)
        {
            Type(electronic ? eCommand.CommandFileNewSurfaceElectronic : eCommand.CommandFileNewSurfaceNonElectric);
            vdDocument doc = Do(() => Doc);
            Assert.NotNull(doc);
            return doc;
        }

        public List<T> All<T>() where T : vdFigure
        {
            return Do(() => Doc.Model.Entities.Cast<vdFigure>().OfType<T>().Where(f => !f.Deleted).ToList());
        }

        public List<bpHole> Holes() { return All<bpHole>().Where(h => !h.IsDummyHole).ToList(); }

        public bpHole Hole(string id) { return Holes().Single(h => Do(() => h.HoleId) == id); }

        /// <summary>Selects figures as clicking them in the drawing does (the grip selection).</summary>
        public void Select(params vdFigure[] figures)
        {
            Do(() =>
            {
                formMDIDrawing d = (formMDIDrawing)Main.ActiveMdiChild;
                d.ClearSelection();
                vdSelection sel = d.GetGripSelection(true);
                foreach (vdFigure f in figures)
                {
                    sel.AddItem(f, true, vdSelection.AddItemCheck.Nochecking);
                    f.ShowGrips = true;
                }
                d.FillPropertyGrid(sel);
            });
        }

        public string File(string name) { return Path.Combine(Dir, name); }

        /// <summary>The mouse over a drawing control at a drawing point: a button pressed there, or (None) moved there.</summary>
        public void Mouse(VectorDraw.Professional.Control.VectorDrawBaseControl control, MouseButtons button, double x, double y)
        {
            Do(() =>
            {
                System.Drawing.Point p = Pixel(control, x, y);
                MouseEventArgs e = new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, p.X, p.Y, 0);
                control.GetType().GetMethod(button == MouseButtons.None ? "OnMouseMove" : "OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
            });
            Settle();
        }

        /// <summary>The pixel of a drawing control at a drawing point.</summary>
        static System.Drawing.Point Pixel(VectorDraw.Professional.Control.VectorDrawBaseControl control, double x, double y)
        {
            VectorDraw.Geometry.gPoint p = control.ActiveDocument.World2PixelMatrix.Transform(new VectorDraw.Geometry.gPoint(x, y, 0));
            return new System.Drawing.Point((int)Math.Round(p.x), (int)Math.Round(p.y));
        }

        /// <summary>The screen position of a drawing point in a drawing control.</summary>
        public System.Drawing.Point ScreenPoint(VectorDraw.Professional.Control.VectorDrawBaseControl control, double x, double y)
        {
            return Do(() => control.PointToScreen(Pixel(control, x, y)));
        }

        /// <summary>The screen position of a control's middle.</summary>
        public System.Drawing.Point ScreenMiddle(Control c)
        {
            return Do(() => c.PointToScreen(new System.Drawing.Point(c.Width / 2, c.Height / 2)));
        }

        /// <summary>
        /// Moves the pointer, presses buttons and keys as the user does, through the X server (xdotool): "move x y",
        /// "click 1", "key Escape", "mousedown 1", "mouseup 1", "sleep 0.2" ...
        /// </summary>
        public void X(string commands)
        {
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", commands.Replace("move ", "mousemove ")) { UseShellExecute = false }))
            {
                Assert.True(p.WaitForExit((int)Timeout.TotalMilliseconds), "xdotool did not end");
                Assert.True(p.ExitCode == 0, "xdotool " + commands + " failed");
            }
        }

        /// <summary>A left click at a screen position, through the X server.</summary>
        public void XClick(System.Drawing.Point at)
        {
            X("move " + at.X + " " + at.Y + " sleep 0.1 click 1");
        }

        #endregion
    }

    /// <summary>The base of every test class: the program at rest, no drawing open.</summary>
    [Collection("App")]
    public abstract class AppTest : IDisposable
    {
        protected readonly App App;

        protected AppTest(App app)
        {
            App = app;
            app.Clean();
        }

        /// <summary>A message box the test did not answer fails it: the program reported something unexpected.</summary>
        public void Dispose()
        {
            string message = App.ShowingMessage();
            App.Clean();
            if (message != null) throw new Xunit.Sdk.XunitException("A message box was left open: " + message);
        }
    }
}
