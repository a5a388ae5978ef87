/*
 * Drives the configurator from tests as a user would. One static STA thread takes jobs from a
 * blocking queue, and each AppDriver posts a job that invokes the program's entry point; that job
 * blocks in the message loop until the main form closes. The constructor polls
 * Application.OpenForms for the visible main form, and later calls reach the UI through
 * Form.Invoke, posting clicks with BeginInvoke when their handler opens a modal window. Dispose
 * closes the form, waits for the entry point to return, forces finalization and rethrows the first
 * exception seen on the UI thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using MainForm = ModbusConfigurator.ModbusConfigurator;

namespace ModbusConfigurator.Tests
{
    /// <summary>
    /// Starts the program through its entry point (Program.Main) on a UI thread of its own and drives it as a user:
    /// menus, the tree's context menu, the status bar, message boxes.
    /// </summary>
    public sealed class AppDriver : IDisposable
    {
        //one UI thread for every program started by the tests, one after another
        private static readonly BlockingCollection<Action> sUiJobs = new BlockingCollection<Action>();
        /// <summary>
        /// Created when the class is initialized. Because the job loop runs one job at a time, a
        /// new program starts only after the previous entry point has returned.
        /// </summary>
        private static readonly Thread sUiThread = StartUiThread();

        public MainForm Form { get; private set; }
        /// <summary>
        /// Set when the entry point job returns or throws, so Dispose can wait for the message loop
        /// to end.
        /// </summary>
        private readonly ManualResetEventSlim mExited = new ManualResetEventSlim();

        private static Thread StartUiThread()
        {
            Thread lThread = new Thread(() =>
            {
                // GetConsumingEnumerable blocks while the queue is empty, so the thread waits here
                // between programs instead of exiting.
                foreach (Action lJob in sUiJobs.GetConsumingEnumerable())
                {
                    lJob();
                }
            });
            lThread.IsBackground = true;
            // The [STAThread] attribute on Main has no effect when Main is invoked by reflection
            // on an existing thread, so the apartment is set here before Start.
            lThread.SetApartmentState(ApartmentState.STA);
            lThread.Start();
            return lThread;
        }

        //exceptions thrown on the UI thread; any of them fails the test when the program closes
        public readonly List<Exception> UiExceptions = new List<Exception>();

        public AppDriver(params string[] pArgs)
        {
            // Exceptions that escape UI event handlers arrive here instead of stopping the run;
            // Dispose reports them.
            Application.ThreadException += (sender, e) => UiExceptions.Add(e.Exception);
            sUiJobs.Add(() =>
            {
                try
                {
                    // pArgs reach Main unchanged, e.g. "/serwis" for the service mode. Invoke
                    // returns only when Application.Run ends.
                    typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { pArgs });
                }
                finally
                {
                    mExited.Set();
                }
            });
            // Runs on the test thread while the UI thread is inside Main, and throws
            // TimeoutException if no visible, undisposed main form appears within 20 s.
            Form = WaitFor(() => Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible && !f.IsDisposed));
        }

        public static string BinDir
        {
            get { return System.IO.Path.GetDirectoryName(typeof(MainForm).Assembly.Location); }
        }

        /// <summary>
        /// Polls every 20 ms. An InvalidOperationException from the probe, such as a collection
        /// changing during enumeration or First finding nothing, counts as not met yet.
        /// </summary>
        public static T WaitFor<T>(Func<T> pProbe, int pTimeoutMs = 20000) where T : class
        {
            Stopwatch lWatch = Stopwatch.StartNew();
            while (lWatch.ElapsedMilliseconds < pTimeoutMs)
            {
                try
                {
                    T lResult = pProbe();
                    if (lResult != null)
                    {
                        return lResult;
                    }
                }
                catch (InvalidOperationException)
                {
                }
                Thread.Sleep(20);
            }
            throw new TimeoutException("condition not met in " + pTimeoutMs + " ms");
        }

        public static void WaitUntil(Func<bool> pCondition, int pTimeoutMs = 20000)
        {
            // Maps true to a non-null empty string, because WaitFor takes reference types only and
            // treats null as not met.
            WaitFor(() => pCondition() ? "" : null, pTimeoutMs);
        }

        public T Ui<T>(Func<T> pFunc)
        {
            // Invoke runs the delegate on the UI thread and blocks until it returns, so results
            // and exceptions come back to the test thread.
            return (T)Form.Invoke(pFunc);
        }

        public void Ui(Action pAction)
        {
            Form.Invoke(pAction);
        }

        /// <summary>
        /// Depth-first, pre-order: a matching child wins over matches inside it and in later
        /// siblings. Returns null when nothing matches.
        /// </summary>
        public static T Find<T>(Control pRoot, string pName = null) where T : Control
        {
            foreach (Control lChild in pRoot.Controls)
            {
                if (lChild is T && (pName == null || lChild.Name == pName))
                {
                    return (T)lChild;
                }
                T lFound = Find<T>(lChild, pName);
                if (lFound != null)
                {
                    return lFound;
                }
            }
            return null;
        }

        public TreeView Tree
        {
            get { return Find<TreeView>(Form); }
        }

        /// <summary>Panel showing the view of the selected node.</summary>
        public Control CurrentView
        {
            // The view is the first control of the first child of the split container's right
            // panel; FirstOrDefault gives null when that child holds no control.
            get { return Ui(() => Find<SplitContainer>(Form).Panel2.Controls[0].Controls.Cast<Control>().FirstOrDefault()); }
        }

        /// <summary>Clicks a main menu item, e.g. Menu("Plik", "Nowy projekt"), and returns when its handler has run.</summary>
        public void Menu(params string[] pPath)
        {
            Ui(() => MenuItem(pPath).PerformClick());
        }

        /// <summary>Posts a click on a main menu item whose handler opens a modal window; the caller waits for its effect.</summary>
        public void MenuAsync(params string[] pPath)
        {
            // BeginInvoke only queues the click, so the outer Invoke returns instead of waiting
            // while the modal window runs its own loop.
            Ui(() => Form.BeginInvoke(new Action(MenuItem(pPath).PerformClick)));
        }

        private ToolStripMenuItem MenuItem(string[] pPath)
        {
            ToolStripItemCollection lItems = Form.MainMenuStrip.Items;
            ToolStripMenuItem lItem = null;
            foreach (string lText in pPath)
            {
                // Each path element must equal an item's text exactly at the current level only;
                // First throws when none does.
                lItem = lItems.OfType<ToolStripMenuItem>().First(i => i.Text == lText);
                lItems = lItem.DropDownItems;
            }
            return lItem;
        }

        /// <summary>Selects the node whose text starts with pNodeText (child of pParentText if given) and clicks its context menu item.</summary>
        public void Context(string pItem, string pNodeText = null, string pParentText = null)
        {
            if (pNodeText != null)
            {
                Select(pNodeText, pParentText);
            }
            Ui(() => ContextItem(pItem).PerformClick());
        }

        /// <summary>As Context, for items whose handler opens a modal window.</summary>
        public void ContextAsync(string pItem, string pNodeText = null, string pParentText = null)
        {
            if (pNodeText != null)
            {
                Select(pNodeText, pParentText);
            }
            Ui(() => Form.BeginInvoke(new Action(ContextItem(pItem).PerformClick)));
        }

        private ToolStripItem ContextItem(string pText)
        {
            // Only top-level context menu items are searched, by exact text.
            return Tree.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == pText);
        }

        public TreeNode Node(string pText, string pParentText = null)
        {
            return Ui(() =>
            {
                IEnumerable<TreeNode> lNodes = Tree.Nodes.Cast<TreeNode>();
                if (pParentText != null)
                {
                    // With a parent, only children of the first top-level node whose text starts
                    // with pParentText are searched. Matching is by prefix in tree order, so
                    // "Device 1" returns whichever of "Device 1" and "Device 10" comes first.
                    lNodes = lNodes.First(n => n.Text.StartsWith(pParentText)).Nodes.Cast<TreeNode>();
                }
                return lNodes.FirstOrDefault(n => n.Text.StartsWith(pText));
            });
        }

        public void Select(string pText, string pParentText = null)
        {
            TreeNode lNode = Node(pText, pParentText);
            // The failure message lists the top-level node texts and the status bar text, to show
            // what the program displayed instead.
            Assert(lNode != null, "no node " + pText + " in " + string.Join(", ", Ui(() => Tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()))
                                  + "; status: " + StatusText);
            // Setting SelectedNode raises the tree's selection events on the UI thread before
            // Context clicks an item.
            Ui(() => Tree.SelectedNode = lNode);
        }

        /// <summary>Starts the program and picks pPortName in its port selector.</summary>
        public static AppDriver OnPort(string pPortName, params string[] pArgs)
        {
            AppDriver lApp = new AppDriver(pArgs);
            lApp.SelectPort(pPortName);
            return lApp;
        }

        /// <summary>Picks the serial port in the selector beside the menu.</summary>
        public void SelectPort(string pPortName)
        {
            // The port selector is taken to be the first ToolStripControlHost on the main menu,
            // holding a ComboBox. The Assert then compares the form's current port with the
            // requested name, so a name that is not listed fails.
            Ui(() => ((ComboBox)Form.MainMenuStrip.Items.OfType<ToolStripControlHost>().First().Control).SelectedItem = pPortName);
            Assert(Form.GetCurrentPortNumber() == pPortName, "port " + pPortName + " not listed");
        }

        public string StatusText
        {
            // The label is found by its Name, "StatusText", anywhere under the form.
            get { return Ui(() => Find<Label>(Form, "StatusText").Text); }
        }

        public void WaitForStatus(string pText, int pTimeoutMs = 20000)
        {
            try
            {
                WaitUntil(() => StatusText.Contains(pText), pTimeoutMs);
            }
            catch (TimeoutException)
            {
                // Replaces the bare timeout with the last and the expected status text.
                throw new Exception("status bar shows \"" + StatusText + "\", expected \"" + pText + "\"");
            }
        }

        /// <summary>Answers every message box shown while the returned object lives; Texts holds their messages.</summary>
        public static MessageBoxAnswerer AnswerMessageBoxes(DialogResult pAnswer)
        {
            return new MessageBoxAnswerer(pAnswer);
        }

        public sealed class MessageBoxAnswerer : IDisposable
        {
            public readonly List<string> Texts = new List<string>();
            private volatile bool mRunning = true;
            private readonly Thread mThread;

            public MessageBoxAnswerer(DialogResult pAnswer)
            {
                // The message text is read through reflection on the non-public nested
                // MessageBoxForm type and its msgbox_text field; the constructor throws if either
                // is absent from the running Windows Forms implementation.
                FieldInfo lTextField = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                                                         .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                // A box stays in OpenForms until its dialog loop ends, so this set makes each box
                // be recorded and answered once across polls.
                HashSet<Form> lAnswered = new HashSet<Form>();
                mThread = new Thread(() =>
                {
                    while (mRunning)
                    {
                        try
                        {
                            // ToList copies the open forms before the loop; boxes without a handle
                            // yet are skipped until a later poll.
                            foreach (Form lBox in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated).ToList())
                            {
                                if (lAnswered.Add(lBox))
                                {
                                    lock (Texts)
                                    {
                                        Texts.Add((string)lTextField.GetValue(lBox));
                                    }
                                    // Setting DialogResult on a modal form closes it. BeginInvoke
                                    // runs that on the box's own thread instead of this poller.
                                    lBox.BeginInvoke(new Action(() => lBox.DialogResult = pAnswer));
                                }
                            }
                        }
                        catch (InvalidOperationException)
                        {
                        }
                        Thread.Sleep(50);
                    }
                });
                mThread.IsBackground = true;
                mThread.Start();
            }

            public void WaitForCount(int pCount)
            {
                // Texts is locked because the poller thread appends to it.
                WaitUntil(() => { lock (Texts) { return Texts.Count >= pCount; } });
            }

            public void Dispose()
            {
                mRunning = false;
                // Join waits at most for the current 50 ms poll, so no box is answered after
                // Dispose returns.
                mThread.Join();
            }
        }

        private static void Assert(bool pCondition, string pMessage)
        {
            if (!pCondition)
            {
                throw new Exception(pMessage);
            }
        }

        public void Dispose()
        {
            if (!Form.IsDisposed)
            {
                Ui(() =>
                {
                    //the status bar's timers would outlive the closed program on the shared UI thread
                    object lStatusBar = typeof(MainForm).GetField("mStatusBar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
                    // Timers are found by field type rather than by name, and every instance field
                    // of type Timer in StatusBar is disposed.
                    foreach (FieldInfo lField in typeof(StatusBar).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(Timer)))
                    {
                        ((Timer)lField.GetValue(lStatusBar)).Dispose();
                    }
                    // mDidChanges is reset before Close so the close does not depend on changes
                    // the test made to the project.
                    Form.mDidChanges = false;
                    Form.Close();
                });
            }
            // Waits up to 20 s for the entry point to return. The result is not checked, and the
            // next program's job would queue behind a program still running.
            mExited.Wait(20000);
            //libgdiplus is not thread-safe: the closed program's fonts and bitmaps are finalized now, before the next one draws
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (UiExceptions.Count > 0)
            {
                // Only the first UI exception becomes the inner exception; the rest stay in
                // UiExceptions.
                throw new Exception("exception on the UI thread", UiExceptions[0]);
            }
        }
    }
}
