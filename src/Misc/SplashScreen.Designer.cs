using System;
using System.Drawing;
using System.Windows.Forms;

namespace Misc
{
    public class SplashScreen : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblVersionInfo;
        private System.Windows.Forms.Label lblStartupStatus;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblVersionInfo = new System.Windows.Forms.Label();
            this.lblStartupStatus = new System.Windows.Forms.Label();
            this.picProgressIndicator = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picProgressIndicator)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblVersionInfo
            // 
            this.lblVersionInfo.AutoSize = true;
            this.lblVersionInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionInfo.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersionInfo.Location = new System.Drawing.Point(475, 363);
            this.lblVersionInfo.Margin = new System.Windows.Forms.Padding(3, 0, 47, 0);
            this.lblVersionInfo.Name = "lblVersionInfo";
            this.lblVersionInfo.Size = new System.Drawing.Size(141, 25);
            this.lblVersionInfo.TabIndex = 0;
            this.lblVersionInfo.Text = "lblVersionInfo";
            this.lblVersionInfo.Click += new System.EventHandler(this.lblVersionInfo_Click);
            // 
            // lblStartupStatus
            // 
            this.lblStartupStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStartupStatus.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartupStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStartupStatus.Location = new System.Drawing.Point(24, 427);
            this.lblStartupStatus.Name = "lblStartupStatus";
            this.lblStartupStatus.Size = new System.Drawing.Size(434, 133);
            this.lblStartupStatus.TabIndex = 1;
            this.lblStartupStatus.Text = "lblStartupStatus";
            // 
            // picProgressIndicator
            // 
            this.picProgressIndicator.BackColor = System.Drawing.Color.Transparent;
            this.picProgressIndicator.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.picProgressIndicator.Location = new System.Drawing.Point(844, 494);
            this.picProgressIndicator.Name = "pictureBox1";
            this.picProgressIndicator.Size = new System.Drawing.Size(66, 66);
            this.picProgressIndicator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picProgressIndicator.TabIndex = 2;
            this.picProgressIndicator.TabStop = false;
            // 
            // SplashScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DarkGreen;
            this.BackgroundImage = global::GUIElementsLib.Properties.Resources.SplashScreen;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(941, 587);
            this.Controls.Add(this.picProgressIndicator);
            this.Controls.Add(this.lblStartupStatus);
            this.Controls.Add(this.lblVersionInfo);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.Name = "SplashScreen";
            this.Text = "SplashScreen";
            this.TransparencyKey = System.Drawing.Color.DarkGreen;
            ((System.ComponentModel.ISupportInitialize)(this.picProgressIndicator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private double _opacityIncrement = 0.01;
        private System.Windows.Forms.PictureBox picProgressIndicator;
        private Form _frmParent;
        private bool skipDiscovery;

        private const int TIMER_INTERVAL = 75;
        #region Methods
        public SplashScreen(string versionStr)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            Opacity = 100;

            // Hide Status Text until it is needed.
            lblStartupStatus.Text = "";
            lblVersionInfo.Text = versionStr;

            // Normal wait for startup.
            timer1.Interval = TIMER_INTERVAL;
        }

        public bool SkipDiscovery()
        {
            return this.skipDiscovery;
        }

        public void Start(Form frmParent)
        {
            _frmParent = frmParent;
            _frmParent.Enabled = false;

            Start();
        }

        public void Start()
        {
            // Start thread which starts the splash screen.
            {
                System.Threading.Thread t = new System.Threading.Thread(MyThread);
                t.IsBackground = true; // make sure that task does not keep the process running when the main program terminates
                t.Start();
            }
        }

        ///<summary>
        /// Closes the splash screen
        ///</summary>
        private readonly object m_closeLock = new object();
        public void Close()
        {
            Form parent = _frmParent;
            if (parent != null)
            {
                _frmParent = null;
                if (parent.InvokeRequired)
                {
                    parent.BeginInvoke(new Action(() => parent.Enabled = true));
                }
                else
                {
                    parent.Enabled = true;
                }
            }
            try
            {
                if (InvokeRequired)
                {
                    lock (m_closeLock)
                    {
                        if (Created && !IsDisposed)
                        {
                            Invoke(new Action(Close));
                        }
                    }
                }
                else
                {
                    base.Close();
                    base.Dispose();
                }
            }
            catch (System.InvalidOperationException ioe)
            {
                // Here we suppress InvalidOperationException's having a message containing: "Invoke or BeginInvoke"
                // This exception is thrown when Close() is called on the loading form while the SplashScreen is being
                // closed. It is non-fatal, and causes no real problem.
                if (ioe.Message != null && ioe.Message.Contains("Invoke or BeginInvoke"))
                {
                    try
                    {
                        // Log a message, because this is useful information.
                        var msgToLog = new Selmerix.Localization.Msg.MsgList();
                        Misc.Exceptions.ExceptionHelper.addMessageTrace(0, msgToLog, ioe);

                        var entryListToLog = new Logging.Log.LogEntryList(Logging.Log.LogType.Error);
                        entryListToLog.add(0, msgToLog);
                        Logging.Log.write(entryListToLog);
                    }
                    catch (Exception)
                    {
                        // Ignore. This is actually OK.
                    }
                }
                else
                {
                    // Delegate to our standard exception-handling mechanism.
                    Misc.Exceptions.DefaultExceptionHandler.Handle(ioe);
                    if (Misc.Exceptions.DefaultExceptionHandler.IsFatalException(ioe))
                    {
                        throw;
                    }
                }
            }
        }

        private void MyThread()
        {
            try
            {
                System.Threading.Thread.CurrentThread.Name = "SplashScreenThread";
                Application.Run(this);
            }
            catch (Exception ex)
            {
                if(Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }

        public new void Show()
        {
            if (Created && InvokeRequired)
            {
                BeginInvoke(new Action(Show));
                return;
            }
            base.Show();
        }
        public new void Hide()
        {
            if (Created && InvokeRequired)
            {
                BeginInvoke(new Action(Hide));
                return;
            }
            base.Hide();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (Misc.GUI.ThemesHelper.Is6i)
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
                this.picProgressIndicator.Image = Misc.GUI.ThemesHelper.GetSixiImage("SplashProgress", ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image"))));
                this.BackgroundImage = Misc.GUI.ThemesHelper.GetSixiImage("SplashScreen", global::GUIElementsLib.Properties.Resources.SplashScreen);
            }
            DoLayout();
        }

        void DoLayout()
        {
            int xPositionOfVersionLabel = lblVersionInfo.Left;
            int rightMost = xPositionOfVersionLabel + lblVersionInfo.Width + lblVersionInfo.Margin.Right + Padding.Right;
            if (rightMost > Width)
            {
                // Adjust the leftmost edge of the label to make it fit
                xPositionOfVersionLabel -= rightMost - Width;

                // Make sure we don't go past the right end
                // of the lblStartupStatus.
                if (xPositionOfVersionLabel < lblStartupStatus.Right)
                {
                    xPositionOfVersionLabel = lblStartupStatus.Right;

                    // Width available for version info text
                    int widthAvailabale = Width - xPositionOfVersionLabel;
                    this.lblVersionInfo.MaximumSize = new Size(widthAvailabale, Height - lblVersionInfo.Top);
                }

                lblVersionInfo.Left = xPositionOfVersionLabel;
            }

            Misc.GUI.LayoutHelper.PlaceOnScreen(this, Width, Height);
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            Opacity += _opacityIncrement;
            if (Opacity == 1 || Opacity == 0)
            {
                _opacityIncrement = -_opacityIncrement;
            }
        }

        private void _StartupStatusString(string text)
        {
            StartupStatusString = text;
        }

        public string StartupStatusString
        {
            get
            {
                return lblStartupStatus.Text;
            }
            set
            {
                if (this.InvokeRequired)
                {
                    Invoke(new Action<string>(_StartupStatusString), new object[] { value });
                    return;
                }
                lblStartupStatus.Text = value;
            }
        }

        private void CloseSplashScreen(object sender, EventArgs e)
        {
            if (_frmParent != null)
            {
                _frmParent.Enabled = true;
            }
            Close();
        }

        private void lblVersionInfo_Click(object sender, EventArgs e)
        {
            if (!skipDiscovery) {
                skipDiscovery = true;
                lblVersionInfo.Text += "\n...";
            }
        }
        #endregion Methods
    }
}
