// Stand-in for VectorDraw (a CAD system that can't be had here): the command line, a control with a history box and
// an entry box. It loads the command table, runs typed and posted commands (raising CommandExecute first, then calling
// the bound public static void M(vdDocument) unless the handler claimed the command), and hands text typed while a
// request for input waits to that request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdCommandLine
{
    public delegate void CommandExecuteEventHandler(string commandname, bool isDefaultImplemented, ref bool success);

    public class vdCommandLine : UserControl
    {
        /// <summary>One line of the command table: "name,short,dll,class,method".</summary>
        class CommandEntry
        {
            public string Name, Short, Dll, Class, Method;
            MethodInfo mMethod;

            public MethodInfo Resolve()
            {
                if (mMethod != null) return mMethod;
                Assembly asm = FindAssembly(Path.GetFileNameWithoutExtension(Dll));
                Type t = asm == null ? null : asm.GetType(Class, false, true);
                if (t != null)
                    mMethod = t.GetMethod(Method, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase, null, new[] { typeof(vdDocument) }, null);
                return mMethod;
            }
        }

        static vdCommandLine sCurrent;
        static readonly Queue<string> sDeferred = new Queue<string>();

        readonly List<CommandEntry> mCommands = new List<CommandEntry>();
        readonly TextBox mHistory = new TextBox();
        readonly TextBox mUserText = new TextBox();
        readonly Label mPrompt = new Label();
        vdDocument mSelectedDocument;

        public event CommandExecuteEventHandler CommandExecute;

        public vdCommandLine()
        {
            mHistory.Multiline = true;
            mHistory.ReadOnly = true;
            mHistory.ScrollBars = ScrollBars.Vertical;
            mHistory.Dock = DockStyle.Fill;
            mPrompt.AutoSize = true;
            mPrompt.Dock = DockStyle.Left;
            mUserText.Dock = DockStyle.Fill;
            Panel entry = new Panel { Dock = DockStyle.Bottom, Height = mUserText.PreferredHeight };
            entry.Controls.Add(mUserText);
            entry.Controls.Add(mPrompt);
            Controls.Add(mHistory);
            Controls.Add(entry);
            mUserText.KeyDown += UserText_KeyDown;
            sCurrent = this;
        }

        public TextBox History { get { return mHistory; } }
        public TextBox UserText { get { return mUserText; } }
        /// <summary>Whether characters typed in the drawing go to the command line's entry.</summary>
        public bool ProcessKeyMessages { get; set; }

        /// <summary>The document commands act on; without one, the document of the active drawing window.</summary>
        public void SelectDocument(vdDocument document) { mSelectedDocument = document; }

        void UserText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { e.SuppressKeyPress = true; TypeText(mUserText.Text); }
            else if (e.KeyCode == Keys.Escape) { e.SuppressKeyPress = true; TypeEscape(); }
        }

        /// <summary>
        /// What Enter does with the typed text: while a request for input waits (or a command runs) the text answers it
        /// ("x,y[,z]" a point, a number, a string; "" ends the request); otherwise the text is run as a command.
        /// </summary>
        public void TypeText(string text)
        {
            text = text ?? "";
            mUserText.Text = "";
            if (ActionInput.Busy) { ActionInput.Type(text); return; }
            string name = text.Trim();
            if (name.Length == 0) return;
            Write("Command: " + name);
            ExecuteCommand(name);
        }

        /// <summary>What Esc does: cancels the waiting request.</summary>
        public void TypeEscape()
        {
            mUserText.Text = "";
            if (ActionInput.Busy) ActionInput.Type(null);
        }

        /// <summary>Reads the command table file at once and keeps its lines (fields trimmed).</summary>
        public void LoadCommands(string folder, string fileName)
        {
            folder = (folder ?? "").Replace('\\', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
            string path = folder.Length == 0 ? fileName : folder + Path.DirectorySeparatorChar + fileName;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] f = line.Split(',');
                if (f.Length < 5 || f[0].Trim().Length == 0) continue;
                mCommands.Add(new CommandEntry { Name = f[0].Trim(), Short = f[1].Trim(), Dll = f[2].Trim(), Class = f[3].Trim(), Method = f[4].Trim() });
            }
        }

        CommandEntry Find(string name)
        {
            foreach (CommandEntry c in mCommands)
                if (string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase) ||
                    (c.Short.Length > 0 && string.Equals(c.Short, name, StringComparison.OrdinalIgnoreCase))) return c;
            return null;
        }

        /// <summary>The assembly a table line names: this library, the program, or any loaded assembly of that name.</summary>
        static Assembly FindAssembly(string name)
        {
            if (string.Equals(name, typeof(vdCommandLine).Assembly.GetName().Name, StringComparison.OrdinalIgnoreCase)) return typeof(vdCommandLine).Assembly;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                if (string.Equals(a.GetName().Name, name, StringComparison.OrdinalIgnoreCase)) return a;
            try { return Assembly.Load(name); }
            catch (Exception) { }
            return string.Equals(name, "BLASTPlanSystem", StringComparison.OrdinalIgnoreCase) ? Assembly.GetEntryAssembly() : null;
        }

        /// <summary>The document a command acts on.</summary>
        vdDocument CommandDocument()
        {
            if (mSelectedDocument != null) return mSelectedDocument;
            Form f = FindForm();
            if (f != null)
            {
                VectorDrawBaseControl c = VectorDrawBaseControl.FindIn(f.ActiveMdiChild) ?? VectorDrawBaseControl.FindIn(f);
                if (c != null) return c.ActiveDocument;
            }
            return VectorDrawBaseControl.LastActive != null ? VectorDrawBaseControl.LastActive.ActiveDocument : null;
        }

        /// <summary>
        /// Runs the command now: raises CommandExecute, then, unless a handler set success, calls the bound method with
        /// the active document. Commands posted meanwhile run once the outermost command has unwound.
        /// </summary>
        public void ExecuteCommand(string commandname)
        {
            if (commandname == null) return;
            string name = commandname.Trim();
            CommandEntry entry = Find(name);
            int pump = ActionInput.PumpDepth;
            ActionInput.PumpDepth = 0;
            ActionInput.CommandDepth++;
            try
            {
                bool success = false;
                CommandExecuteEventHandler h = CommandExecute;
                if (h != null) h(name, entry != null, ref success);
                if (success) return;
                if (entry == null) { Write("Unknown command: " + name); return; }
                MethodInfo m = entry.Resolve();
                vdDocument doc = CommandDocument();
                if (m == null) Write("Command not found: " + entry.Class + "." + entry.Method);
                else if (doc == null) Write("No drawing for command: " + name);
                else
                {
                    try { m.Invoke(null, new object[] { doc }); }
                    catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); }
                }
            }
            finally
            {
                ActionInput.CommandDepth--;
                ActionInput.PumpDepth = pump;
                if (ActionInput.CommandDepth == 0)
                {
                    ActionInput.ClearTyped();
                    SetPrompt(null);
                    while (sDeferred.Count > 0) ExecuteCommand(sDeferred.Dequeue());
                }
            }
        }

        /// <summary>
        /// Runs the command once the current command has unwound: posted from inside a running command it waits for
        /// the end of that command; otherwise it runs from the message loop (at once when there is none).
        /// </summary>
        public void PostExecuteCommand(string commandname)
        {
            if (ActionInput.CommandDepth > 0 && ActionInput.PumpDepth == 0) { sDeferred.Enqueue(commandname); return; }
            if (IsHandleCreated && !IsDisposed) BeginInvoke((MethodInvoker)delegate { ExecuteCommand(commandname); });
            else ExecuteCommand(commandname);
        }

        /// <summary>Adds a line to the history of the command line.</summary>
        internal static void Write(string line)
        {
            if (sCurrent == null || sCurrent.IsDisposed) return;
            sCurrent.mHistory.AppendText(line + Environment.NewLine);
        }

        /// <summary>Records an answer given to a request: the prompt and the typed text.</summary>
        internal static void Echo(string text)
        {
            string prompt = sCurrent != null ? sCurrent.mPrompt.Text : "";
            Write((prompt.Length > 0 ? prompt + " " : "") + text);
        }

        /// <summary>A character typed in the drawing: it starts the entry when ProcessKeyMessages is set.</summary>
        internal static bool TakeKey(char c)
        {
            if (sCurrent == null || sCurrent.IsDisposed || !sCurrent.ProcessKeyMessages) return false;
            sCurrent.mUserText.Focus();
            sCurrent.mUserText.AppendText(c.ToString());
            return true;
        }

        internal static void SetPrompt(string prompt)
        {
            if (sCurrent == null || sCurrent.IsDisposed) return;
            sCurrent.mPrompt.Text = prompt ?? "";
        }
    }
}
