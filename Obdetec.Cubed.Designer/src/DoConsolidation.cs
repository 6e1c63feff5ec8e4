/*
 * A user control that lets the user start, follow and cancel a consolidation of one cube through a
 * CubedConnection. The constructor checks the cube's ConsolidationInProgress flag and picks either
 * an idle layout or a running layout, starting the poll timer in the running case. Begin switches
 * to the running layout, starts the timer and calls Administration.Consolidate. Each timer tick
 * fetches a refreshed cube, and once it no longer reports progress, appends the completion time,
 * result and duration to the status box. Cancel asks the server to stop, refreshes the cube and
 * restores the idle layout.
 */
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Connect;
using Ascend.Windows.Forms;

namespace Obdetec.Cubed.Designer
{
    public partial class DoConsolidation : UserControl
    {
        /// <summary>
        /// Set when a consolidation is started here or found already running, and cleared by
        /// cancel; MouseLeave reads it to decide whether to put the wait cursor back.
        /// </summary>
        private bool _consolidationinprogress = false;
        private CubedConnection _connection = null;
        /// <summary>
        /// Replaced by a fresh server copy on every timer tick and on cancel; only its ID is sent
        /// back to the server, so every call targets the same cube.
        /// </summary>
        private Cube _consolidatingcube = null;

        public DoConsolidation(Cube consolidatingcube, CubedConnection connection)
        {
            InitializeComponent();

            // Assign supplied cube
            this._consolidatingcube = consolidatingcube;
            // consolidatingcube must not be null, because its Name is read here before anything
            // else.
            this.HeaderLabel.Text = "Consolidating Cube: " + this._consolidatingcube.Name;

            // Assign supplied connection object
            this._connection = connection;

            // Check whether a consolidation is currently underway, and adjust controls appropriately
            if (!_consolidatingcube.ConsolidationInProgress)
            {
                // Idle layout: only Begin is clickable, and the progress bar sits at 0 in
                // continuous style with the status box disabled.
                this.CancelConsolidationButton.Enabled = false;
                this.BeginConsolidationButton.Enabled = true;
                this.ConsolidationProgress.Value = 0;
                this.ConsolidationProgress.Enabled = false;
                this.ConsolidationProgress.Style = ProgressBarStyle.Continuous;
                this.ConsolidationStatus.Text = String.Empty;
                this.ConsolidationStatus.Enabled = false;
                this._consolidationinprogress = false;
            }
            else
            {
                // Consolidation already underway
                this.CancelConsolidationButton.Enabled = true;
                // Running layout for a consolidation started elsewhere: the marquee shows activity
                // and the timer below polls until the server reports completion.
                this.BeginConsolidationButton.Enabled = false;
                this.ConsolidationProgress.Value = 0;
                this.ConsolidationProgress.Enabled = true;
                this.ConsolidationProgress.Style = ProgressBarStyle.Marquee;
                this.ConsolidationStatus.Text = "A previously started consolidation is still in progress..." + Environment.NewLine;
                this.ConsolidationStatus.Enabled = true;
                this._consolidationinprogress = true;

                // Start progress updates
                this.ProgressUpdateTimer.Start();
            }
        }

        /// <summary>
        /// Setting this swaps the cube whose ID the next tick and cancel will use; it does not
        /// update the header label or the buttons.
        /// </summary>
        public Cube ConsolidatingCube
        {
            get { return _consolidatingcube; }
            set { _consolidatingcube = value; }
        }

        private void BeginConsolidationButton_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the whole control; MouseEnter on the cancel button swaps it
            // back to the default so that button still looks clickable.
            this.Cursor = Cursors.WaitCursor;
            this.BeginConsolidationButton.Enabled = false;
            this.CancelConsolidationButton.Enabled = true;
            this.ConsolidationStatus.Text = "Consolidation started at: " + DateTime.Now.ToShortTimeString() + "." + Environment.NewLine;
            this.ConsolidationStatus.Enabled = true;
            this.ConsolidationProgress.Enabled = true;
            this.ConsolidationProgress.Style = ProgressBarStyle.Marquee;
            this._consolidationinprogress = true;

            // Start progress updates
            this.ProgressUpdateTimer.Start();

            // The point-only choice is read from the check box at click time. Completion is not
            // detected here but by the timer polling the refreshed cube.
            this._connection.Administration.Consolidate(_consolidatingcube.ID, this.PointConsolidationCheckBox.Checked);
        }

        private void CancelConsolidationButton_Click(object sender, EventArgs e)
        {
            // CancelConsolidation takes no cube ID; the cube is refetched afterwards so the held
            // copy reflects the server's state.
            this._connection.Administration.CancelConsolidation();
            this._consolidatingcube = this._connection.Administration.GetRefreshedCube(this._consolidatingcube.ID);

            // Stopping the timer prevents a later tick from appending a completion report after
            // the cancel message.
            this.ProgressUpdateTimer.Stop();
            
            this.BeginConsolidationButton.Enabled = true;
            this.CancelConsolidationButton.Enabled = false;
            this.ConsolidationStatus.Text = "Consolidation Cancelled." + Environment.NewLine;
            this.ConsolidationStatus.Enabled = false;
            this.ConsolidationProgress.Enabled = false;
            this.ConsolidationProgress.Style = ProgressBarStyle.Continuous;
            this.Cursor = Cursors.Default;
            this._consolidationinprogress = false;
        }

        private void CancelConsolidationButton_MouseEnter(object sender, EventArgs e)
        {
            // Only the wait cursor is replaced, so any other cursor is left as it is.
            if (this.Cursor == Cursors.WaitCursor)
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void CancelConsolidationButton_MouseLeave(object sender, EventArgs e)
        {
            // The wait cursor returns only while the flag is set, so after cancel the default
            // cursor stays.
            if (this._consolidationinprogress)
            {
                this.Cursor = Cursors.WaitCursor;
            }
        }

        private void ProgressUpdateTimer_Tick(object sender, EventArgs e)
        {
            // Completion is signalled solely by the refreshed cube's ConsolidationInProgress flag
            // turning false; while it stays true the tick does nothing else.
            this._consolidatingcube = this._connection.Administration.GetRefreshedCube(this._consolidatingcube.ID);

            if (!this._consolidatingcube.ConsolidationInProgress)
            {
                // Stop progress updates
                this.ProgressUpdateTimer.Stop();

                this.BeginConsolidationButton.Enabled = true;
                this.CancelConsolidationButton.Enabled = false;
                // Appended to the existing text so that the start line written by Begin or the
                // constructor is kept above the report.
                this.ConsolidationStatus.Text = this.ConsolidationStatus.Text
                    + "Consolidation Completed at: " + this._consolidatingcube.LastConsolidation.ToShortTimeString() + "." + Environment.NewLine;
                this.ConsolidationStatus.Text = this.ConsolidationStatus.Text
                    + "Result: " + this._consolidatingcube.ConsolidationResult + "." + Environment.NewLine;

                TimeSpan span;
                // Duration runs from the server's ConsolidationStarted to LastConsolidation.
                // TimeSpan.Hours is the hour component (0 to 23), so whole days are not included.
                span = this._consolidatingcube.LastConsolidation - this._consolidatingcube.ConsolidationStarted;

                this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + "Total Time taken for consolidation: ";

                // Only two units are shown: hours with minutes, or minutes with seconds, and
                // plurals are chosen per unit. For 1:05:30, Hours is 1, so the text is "1 hour and
                // 5 minutes."; for 0:02:01 it is "2 minutes and 1 second."
                if (span.Hours > 1)
                {
                    // The "#" format prints nothing for zero, which is why every "#" use sits
                    // behind a greater-than-zero test.
                    this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + span.Hours.ToString("#") + " hours";

                    if (span.Minutes > 1)
                    {
                        this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + " and " + span.Minutes.ToString("#") + " minutes." + Environment.NewLine;
                    }
                    else if (span.Minutes > 0)
                    {
                        this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + " and " + span.Minutes.ToString("#") + " minute." + Environment.NewLine;
                    }
                    else
                    {
                        this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + "." + Environment.NewLine;
                    }
                }
                else if (span.Hours > 0)
                {
                    this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + span.Hours.ToString("#") + " hour";

                    if (span.Minutes > 1)
                    {
                        this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + " and " + span.Minutes.ToString("#") + " minutes." + Environment.NewLine;
                    }
                    else if (span.Minutes > 0)
                    {
                        this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + " and " + span.Minutes.ToString("#") + " minute." + Environment.NewLine;
                    }
                    else
                    {
                        this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + "." + Environment.NewLine;
                    }
                }
                else if (span.Minutes > 1)
                {
                    this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + span.Minutes.ToString("#") + " minutes";

                    if (span.Seconds > 1)
                    {
                        this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + " and " + span.Seconds.ToString("#") + " seconds." + Environment.NewLine;
                    }
                    else if (span.Seconds > 0)
                    {
                        this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + " and " + span.Seconds.ToString("#") + " second." + Environment.NewLine;
                    }
                    else
                    {
                        this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + "." + Environment.NewLine;
                    }
                }
                else if (span.Minutes > 0)
                {
                    this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + span.Minutes.ToString("#") + " minute";

                    if (span.Seconds > 1)
                    {
                        this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + " and " + span.Seconds.ToString("#") + " seconds." + Environment.NewLine;
                    }
                    else if (span.Seconds > 0)
                    {
                        this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + " and " + span.Seconds.ToString("#") + " second." + Environment.NewLine;
                    }
                    else
                    {
                        this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + "." + Environment.NewLine;
                    }
                }
                else if (span.Seconds == 1)
                {
                    this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + span.Seconds.ToString("#") + " second." + Environment.NewLine;
                }
                else
                {
                    // The "0" format is used here because the seconds may be zero, so a span of
                    // 0:00:00 still prints "0 seconds." rather than an empty number.
                    this.ConsolidationStatus.Text = this.ConsolidationStatus.Text + span.Seconds.ToString("0") + " seconds." + Environment.NewLine;
                }

                // The status box stays enabled so the report can be read, while the progress bar
                // returns to continuous style and the cursor is reset.
                this.ConsolidationStatus.Enabled = true;
                this.ConsolidationProgress.Enabled = false;
                this.ConsolidationProgress.Style = ProgressBarStyle.Continuous;
                this.Cursor = Cursors.Default;
                this._consolidationinprogress = true;
            }
        }
    }
}
