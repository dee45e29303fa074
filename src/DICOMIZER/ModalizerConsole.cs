/*
 * A WinForms window that shows log text pulled from a list of IConsoleLogSource objects. Once the
 * form is shown, a background task loops every 100 ms. While no text is selected, it drops sources
 * that have stopped running and appends each source's new text with a numbered, timestamped
 * prefix. All control access from that task goes through DoUiStuff, which marshals the work to the
 * UI thread. The source list is shared with AddSource and guarded by a lock on the list itself.
 * Closing the form stops the loop and then invokes cbOnClosed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DICOMIZER
{
    public class ModalizerConsole : System.Windows.Forms.Form
    {
        CancellationTokenSource cts;
        CancellationToken token;
        Task pollingTask;

        private System.Windows.Forms.TextBox txtConsole;

        /// <summary>
        /// A read-only view of the same list, which can still change under the lock while callers
        /// hold it.
        /// </summary>
        internal IReadOnlyList<ConsoleSources.IConsoleLogSource> Sources => sources;
        /// <summary>
        /// When a list is passed in, that same object is used, so the caller sees removals made by
        /// CleanSources.
        /// </summary>
        List<ConsoleSources.IConsoleLogSource> sources = null;

        /// <summary>
        /// Cleared by FormClosing; the polling loop exits at its next check.
        /// </summary>
        private bool play = true;
        /// <summary>
        /// The text box keeps at most this many lines; older lines are dropped.
        /// </summary>
        readonly int maxLines = 999;
        int line_counter = 0;
        readonly int waitMS = 100;

        public System.Action cbOnClosed = null;

        private System.ComponentModel.IContainer components = null;

        public ModalizerConsole(List<ConsoleSources.IConsoleLogSource> externalSourceList = null) {
            if (externalSourceList != null)
                sources = externalSourceList;
            else
                sources = new List<ConsoleSources.IConsoleLogSource>();

            InitializeComponent();
            // Lets the form see key presses before the text box does.
            KeyPreview = true;
        }

        /// <summary>
        /// Runs the action on the UI thread, using a blocking Invoke when called from the polling
        /// task. Any exception, such as one from a disposed control after closing, is swallowed.
        /// </summary>
        void DoUiStuff(System.Action a)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new MethodInvoker(a));
                else
                    a();
            }
            catch (Exception) { }
        }

        private void ModalizerConsole_Shown(object sender, EventArgs e)
        {
            ScrollToEnd();

            cts = new CancellationTokenSource(100);
            token = cts.Token;

            pollingTask = Task.Run(() =>
            {
                PollingLoop();
            }, token);

        }

        private void PollingLoop()
        {
            while (play)
            {
                // Polling pauses while text is selected, so appending and trimming leave the
                // user's selection alone. Pressing Enter clears the selection through ScrollToEnd.
                int selected = GetSelectionLength();

                if (selected == 0)
                {
                    CleanSources();
                    PollIteration();
                }
                Thread.Sleep(waitMS);
            }
        }

        private void CleanSources()
        {
            // Locking the list keeps this removal in step with AddSource and the snapshot in
            // PollIteration.
            lock (this.sources)
                this.sources.RemoveAll(s => !s.IsRunning);
        }

        private void PollIteration()
        {
            List<ConsoleSources.IConsoleLogSource> snapshot;
            // Copying under the lock lets GetText run without holding it, so a slow source does
            // not block AddSource.
            lock (sources)
                snapshot = sources.ToList();

            foreach (var source in snapshot)
            {
                var text = source.GetText();

                if (text != null && text.Trim().Length > 0)
                {
                    AppendText(source, text);
                }
            }
        }

        private void AppendText(ConsoleSources.IConsoleLogSource source, string text)
        {
            // For the third entry from source X at 2:05:07.123 the prefix is "\r\n[3]02:05:07.123:
            // X >> ". hh is 12-hour with no AM/PM. Each inner line break repeats the same prefix,
            // so every line of one entry shares a counter value.
            var prefix = string.Format("\r\n[{0}]{1}: {2} >> ", ++line_counter, DateTime.Now.ToString("hh:mm:ss.fff"), source.SourceName);

            DoUiStuff(() => {
                txtConsole.AppendText(prefix + text.Trim().Replace("\r\n", "\r\n" + prefix));

                txtConsole.SelectionStart = txtConsole.Text.Length;
                txtConsole.ScrollToCaret();

                // Rewrites the whole Lines array, keeping only the last 999 lines.
                if (txtConsole.Lines.Length > maxLines)
                    txtConsole.Lines = txtConsole.Lines.Skip(txtConsole.Lines.Length - maxLines).ToArray();
            });
            
        }

        private int GetSelectionLength()
        {
            int selected = 0;
            // Invoke blocks until the read finishes, so selected is set before the return. If the
            // invoke throws, the method returns 0 and polling goes on.
            DoUiStuff(() => { selected = txtConsole.SelectionLength; });
            return selected;
        }

        private void ModalizerConsole_FormClosing(object sender, FormClosingEventArgs e)
        {
            play = false;
            // The loop stops through play; cancelling the token does not interrupt a loop that is
            // already running.
            cts.Cancel();
        }


        internal void AddSource(ConsoleSources.IConsoleLogSource source)
        {
            lock (sources)
                sources.Add(source);
        }

        private void txtConsole_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch(e.KeyCode)
            {
                case Keys.Return:
                    ScrollToEnd();
                    break;
            }
        }

        private void ScrollToEnd()
        {
            DoUiStuff(() =>
            {
                // Clearing the selection lets polling resume, since polling only runs when the
                // selection length is zero.
                txtConsole.SelectionLength = 0;
                txtConsole.SelectionStart = txtConsole.Text.Length;
                txtConsole.ScrollToCaret();
            });
        }

        private void ModalizerConsole_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs once closing has completed; a null callback is skipped.
            cbOnClosed?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtConsole = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtConsole
            // 
            this.txtConsole.BackColor = System.Drawing.Color.FromArgb(16, 83, 136);
            this.txtConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtConsole.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtConsole.ForeColor = System.Drawing.Color.White;
            this.txtConsole.Location = new System.Drawing.Point(0, 0);
            this.txtConsole.Multiline = true;
            this.txtConsole.Name = "txtConsole";
            this.txtConsole.ReadOnly = true;
            this.txtConsole.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtConsole.Size = new System.Drawing.Size(800, 450);
            this.txtConsole.TabIndex = 0;
            this.txtConsole.Text = "========================\r\nMODALIZER+ Log Console |\r\n========================\r\n";
            this.txtConsole.WordWrap = false;
            this.txtConsole.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtConsole_PreviewKeyDown);
            // 
            // ModalizerConsole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.txtConsole);
            this.Name = "ModalizerConsole";
            this.Text = "DICOM Console";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ModalizerConsole_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ModalizerConsole_FormClosed);
            this.Shown += new System.EventHandler(this.ModalizerConsole_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
