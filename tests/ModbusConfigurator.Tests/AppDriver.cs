using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MainForm = ModbusConfigurator.ModbusConfigurator;

namespace ModbusConfigurator.Tests
{
    /// <summary>
    /// Starts the program through its entry point (Program.Main) on a UI thread of its own and drives it as a user:
    /// menus, the tree's context menu, the status bar, message boxes.
    /// </summary>
    public sealed class AppDriver : IDisposable
    {
        public MainForm Form { get; private set; }
        private readonly Thread mUiThread;

        public AppDriver(params string[] pArgs)
        {
            mUiThread = new Thread(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { pArgs }));
            mUiThread.SetApartmentState(ApartmentState.STA);
            mUiThread.Start();
            Form = WaitFor(() => Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.Visible && !f.IsDisposed));
        }

        public static string BinDir
        {
            get { return System.IO.Path.GetDirectoryName(typeof(MainForm).Assembly.Location); }
        }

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
            WaitFor(() => pCondition() ? "" : null, pTimeoutMs);
        }

        public T Ui<T>(Func<T> pFunc)
        {
            return (T)Form.Invoke(pFunc);
        }

        public void Ui(Action pAction)
        {
            Form.Invoke(pAction);
        }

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
            get { return Ui(() => Find<SplitContainer>(Form).Panel2.Controls[0].Controls.Cast<Control>().FirstOrDefault()); }
        }

        /// <summary>Clicks a main menu item, e.g. Menu("Plik", "Nowy projekt"); the click is posted, so modal windows may open.</summary>
        public void Menu(params string[] pPath)
        {
            Ui(() =>
            {
                ToolStripItemCollection lItems = Form.MainMenuStrip.Items;
                ToolStripMenuItem lItem = null;
                foreach (string lText in pPath)
                {
                    lItem = lItems.OfType<ToolStripMenuItem>().First(i => i.Text == lText);
                    lItems = lItem.DropDownItems;
                }
                Form.BeginInvoke(new Action(lItem.PerformClick));
            });
            Sync();
        }

        /// <summary>Selects the node whose text starts with pText (child of pParentText if given) and clicks its context menu item.</summary>
        public void Context(string pItem, string pNodeText = null, string pParentText = null)
        {
            if (pNodeText != null)
            {
                Select(pNodeText, pParentText);
            }
            Ui(() =>
            {
                ToolStripItem lItem = Tree.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == pItem);
                Form.BeginInvoke(new Action(lItem.PerformClick));
            });
            Sync();
        }

        public TreeNode Node(string pText, string pParentText = null)
        {
            return Ui(() =>
            {
                IEnumerable<TreeNode> lNodes = Tree.Nodes.Cast<TreeNode>();
                if (pParentText != null)
                {
                    lNodes = lNodes.First(n => n.Text.StartsWith(pParentText)).Nodes.Cast<TreeNode>();
                }
                return lNodes.FirstOrDefault(n => n.Text.StartsWith(pText));
            });
        }

        public void Select(string pText, string pParentText = null)
        {
            TreeNode lNode = Node(pText, pParentText);
            Assert(lNode != null, "no node " + pText);
            Ui(() => Tree.SelectedNode = lNode);
        }

        /// <summary>Waits until posted work on the UI thread has run.</summary>
        public void Sync()
        {
            Ui(() => { });
            Ui(() => { });
        }

        public string StatusText
        {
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
                FieldInfo lTextField = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                                                         .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                HashSet<Form> lAnswered = new HashSet<Form>();
                mThread = new Thread(() =>
                {
                    while (mRunning)
                    {
                        try
                        {
                            foreach (Form lBox in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated).ToList())
                            {
                                if (lAnswered.Add(lBox))
                                {
                                    lock (Texts)
                                    {
                                        Texts.Add((string)lTextField.GetValue(lBox));
                                    }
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
                WaitUntil(() => { lock (Texts) { return Texts.Count >= pCount; } });
            }

            public void Dispose()
            {
                mRunning = false;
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
                    Form.mDidChanges = false;
                    Form.Close();
                });
            }
            mUiThread.Join(20000);
        }
    }
}
