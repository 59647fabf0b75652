/*
 * Shows a borderless strip with one row per active process: a description label, a progress bar
 * and a time-left label. Refresh resizes the form to the process count and rebuilds the rows,
 * tagging each new control with its ActiveProcess. A timer runs only while the form is visible,
 * and on each tick it copies the tagged process's description, progress and estimated time left
 * into the controls. Rows are added or removed only on Refresh, while their values follow the
 * processes on every tick. The tick and the visibility handler share one lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MyPhotoIndex.Utilities;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Controls;
using MyPhotoIndex.Interfaces;

namespace MyPhotoIndex
{
    public partial class ProgressForm : Form
    {
        #region Fields

        /// <summary>
        /// Every control made by LoadList, three per process, each tagged with its process; the
        /// timer walks this list to update them.
        /// </summary>
        private List<Control> m_tempControls;

        private Object m_syncLock = new object();

        #endregion

        #region C`tor

        public ProgressForm()
        {
            InitializeComponent();

            m_tempControls = new List<Control>();

            VisibleChanged += new EventHandler( ProgressForm_VisibleChanged );
            ClientSizeChanged += new EventHandler( ProgressForm_ClientSizeChanged );

            timer1.Tick += new EventHandler( timer1_Tick );
        }

        void ProgressForm_ClientSizeChanged( object sender, EventArgs e )
        {
            // Keeps the white panel two pixels shorter than the black form so a thin black edge
            // shows; with three processes the form is 70 high and the panel 68.
            panel1.Height = Height - 2;
            panel1.Refresh();
        }

        void ProgressForm_VisibleChanged( object sender, EventArgs e )
        {
            lock ( m_syncLock )
            {
                // Showing the form starts the ticks and hiding it stops them, so the controls are
                // not updated while unseen.
                timer1.Enabled = Visible;
            }
        }

        #endregion

        #region base class overrides

		public override void Refresh()
        {
        	base.Refresh();
            // Twenty pixels per process plus 10: three processes give 3 * 20 + 10 = 70.
            Height = ( ActiveProcesses.Count * 20 ) + 10;

            LoadList();
        }

        #endregion

        #region private implementaiton

        private void LoadList()
        {
            tableLayoutPanel1.RowCount = ActiveProcesses.Count;
            tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.AutoSize, 20 ) );

            // Old controls are removed and disposed before rebuilding. Otherwise each refresh
            // would add another set of rows. The labels' fonts are their own, made below.
            foreach ( Control c in m_tempControls )
            {
                tableLayoutPanel1.Controls.Remove( c );
                if ( c is Label )
                {
                    c.Font.Dispose();
                }
                c.Dispose();
            }

            m_tempControls.Clear();

            ColorProgressBar pBar;
            Label label;
            Label timeLeftLabel;

            int row = 0;
            foreach ( ActiveProcess pr in Singleton<ActiveProcesses>.Instance )
            {
                pBar = new ColorProgressBar();
                pBar.Height = 15;
                pBar.Width = 100;
                pBar.Office2007Style = true;
                pBar.Parent = tableLayoutPanel1;
                pBar.Visible = true;
                pBar.Tag = pr;
                m_tempControls.Add( pBar );

                label = new Label();
                label.Font = new System.Drawing.Font( "verdana", 6.0F, FontStyle.Bold );
                label.TextAlign = ContentAlignment.MiddleLeft;
                label.Dock = DockStyle.Fill;
                label.Parent = tableLayoutPanel1;
                label.Visible = true;
                label.Tag = pr;
                m_tempControls.Add( label );

                timeLeftLabel = new Label();
                timeLeftLabel.Font = new System.Drawing.Font( "verdana", 6.0F, FontStyle.Bold );
                timeLeftLabel.TextAlign = ContentAlignment.MiddleLeft;
                timeLeftLabel.Dock = DockStyle.Fill;
                timeLeftLabel.Parent = tableLayoutPanel1;
                timeLeftLabel.Visible = true;
                timeLeftLabel.Tag = pr;
                timeLeftLabel.Name = "timeLeft";

                m_tempControls.Add( timeLeftLabel );

                tableLayoutPanel1.SetCellPosition( label, new TableLayoutPanelCellPosition( 0, row ) );
                tableLayoutPanel1.SetCellPosition( pBar, new TableLayoutPanelCellPosition( 1, row ) );
                // Columns are fixed: 0 holds the description, 1 the bar and 2 the time left; row
                // advances only after the third control of a process is placed.
                tableLayoutPanel1.SetCellPosition( timeLeftLabel, new TableLayoutPanelCellPosition( 2, row++ ) );
            }
        }

        #endregion

        #region Events handlers

        private void timer1_Tick( object sender, EventArgs e )
        {
            lock ( m_syncLock )
            {
                foreach ( Control c in m_tempControls )
                {
                    // Every control in the list came from LoadList with a process in Tag, so pr is
                    // set here.
                    ActiveProcess pr = c.Tag as ActiveProcess;

                    if ( c is ColorProgressBar )
                    {
                        ColorProgressBar pBar = ( c as ColorProgressBar );

                        pBar.Maximum = pr.Maximum;
                        pBar.Value = pr.Value;
                        // A process with no known end shows a moving marquee instead of a filled
                        // bar.
                        pBar.Style = ( pr.IsInfinite ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous );
                    }
                    else if ( c is Label )
                    {
                        Label label = ( c as Label );

                        // The Name set in LoadList is the only thing telling the two labels apart;
                        // any other label gets the process description.
                        if ( label.Name.CompareTo( "timeLeft" ) == 0 )
                        {
                            label.Text = pr.Stats.EstimatedTimeLeft.ToString(); 
                        }
                        else
                        {
                            label.Text = pr.ProcessDescription;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
