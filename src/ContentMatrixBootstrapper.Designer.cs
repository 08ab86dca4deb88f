using System;
using System.Resources;
using System.Windows.Forms;

namespace Setup
{
    partial class ContentMatrixBootstrapper
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region .NET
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentMatrixBootstrapper));
            this.buttonInstallConsoles = new System.Windows.Forms.Button();
            this.buttonInstallServers = new System.Windows.Forms.Button();
            this.linkInstallConsoles = new System.Windows.Forms.LinkLabel();
            this.linkInstallServers = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelSaveTime = new System.Windows.Forms.Label();
            this.labelOkay = new System.Windows.Forms.Label();
            this.labelOurGuide = new System.Windows.Forms.Label();
            this.buttonReadQuickInstallGuide = new System.Windows.Forms.Button();
            this.buttonWatchQuickInstallVideo = new System.Windows.Forms.Button();
            this.labelContentMatrix = new System.Windows.Forms.Label();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxBrabefenLogo = new System.Windows.Forms.PictureBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.linkLabelSaveDoc = new System.Windows.Forms.LinkLabel();
            this.linkLabelSaveVideo = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBrabefenLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonInstallConsoles
            // 
            this.buttonInstallConsoles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(198)))));
            resources.ApplyResources(this.buttonInstallConsoles, "buttonInstallConsoles");
            this.buttonInstallConsoles.ForeColor = System.Drawing.Color.White;
            this.buttonInstallConsoles.Image = global::Setup.Properties.Resources.InstallConsoles;
            this.buttonInstallConsoles.Name = "buttonInstallConsoles";
            this.buttonInstallConsoles.UseVisualStyleBackColor = false;
            this.buttonInstallConsoles.Click += new System.EventHandler(this.buttonInstallConsoles_Click);
            // 
            // buttonInstallServers
            // 
            this.buttonInstallServers.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(198)))));
            resources.ApplyResources(this.buttonInstallServers, "buttonInstallServers");
            this.buttonInstallServers.ForeColor = System.Drawing.Color.White;
            this.buttonInstallServers.Image = global::Setup.Properties.Resources.InstallServer;
            this.buttonInstallServers.Name = "buttonInstallServers";
            this.buttonInstallServers.UseVisualStyleBackColor = false;
            this.buttonInstallServers.Click += new System.EventHandler(this.buttonInstallServers_Click);
            // 
            // linkInstallConsoles
            // 
            this.linkInstallConsoles.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.linkInstallConsoles, "linkInstallConsoles");
            this.linkInstallConsoles.Name = "linkInstallConsoles";
            this.linkInstallConsoles.TabStop = true;
            this.linkInstallConsoles.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkInstallConsoles_LinkClicked);
            // 
            // linkInstallServers
            // 
            this.linkInstallServers.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.linkInstallServers, "linkInstallServers");
            this.linkInstallServers.Name = "linkInstallServers";
            this.linkInstallServers.TabStop = true;
            this.linkInstallServers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkInstallServers_LinkClicked);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(66)))), ((int)(((byte)(120)))));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(66)))), ((int)(((byte)(120)))));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // labelSaveTime
            // 
            resources.ApplyResources(this.labelSaveTime, "labelSaveTime");
            this.labelSaveTime.Name = "labelSaveTime";
            // 
            // labelOkay
            // 
            resources.ApplyResources(this.labelOkay, "labelOkay");
            this.labelOkay.Name = "labelOkay";
            // 
            // labelOurGuide
            // 
            resources.ApplyResources(this.labelOurGuide, "labelOurGuide");
            this.labelOurGuide.Name = "labelOurGuide";
            // 
            // buttonReadQuickInstallGuide
            // 
            this.buttonReadQuickInstallGuide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(198)))));
            resources.ApplyResources(this.buttonReadQuickInstallGuide, "buttonReadQuickInstallGuide");
            this.buttonReadQuickInstallGuide.ForeColor = System.Drawing.Color.White;
            this.buttonReadQuickInstallGuide.Image = global::Setup.Properties.Resources.ReadRight;
            this.buttonReadQuickInstallGuide.Name = "buttonReadQuickInstallGuide";
            this.buttonReadQuickInstallGuide.UseVisualStyleBackColor = false;
            this.buttonReadQuickInstallGuide.Click += new System.EventHandler(this.buttonReadQuickInstallGuide_Click);
            // 
            // buttonWatchQuickInstallVideo
            // 
            this.buttonWatchQuickInstallVideo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(198)))));
            resources.ApplyResources(this.buttonWatchQuickInstallVideo, "buttonWatchQuickInstallVideo");
            this.buttonWatchQuickInstallVideo.ForeColor = System.Drawing.Color.White;
            this.buttonWatchQuickInstallVideo.Image = global::Setup.Properties.Resources.WatchRight;
            this.buttonWatchQuickInstallVideo.Name = "buttonWatchQuickInstallVideo";
            this.buttonWatchQuickInstallVideo.UseVisualStyleBackColor = false;
            this.buttonWatchQuickInstallVideo.Click += new System.EventHandler(this.buttonWatchQuickInstallVideo_Click);
            // 
            // labelContentMatrix
            // 
            resources.ApplyResources(this.labelContentMatrix, "labelContentMatrix");
            this.labelContentMatrix.BackColor = System.Drawing.Color.Transparent;
            this.labelContentMatrix.ForeColor = System.Drawing.Color.White;
            this.labelContentMatrix.Name = "labelContentMatrix";
            // 
            // buttonQuit
            // 
            resources.ApplyResources(this.buttonQuit, "buttonQuit");
            this.buttonQuit.BackColor = System.Drawing.Color.Transparent;
            this.buttonQuit.FlatAppearance.BorderSize = 0;
            this.buttonQuit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(198)))));
            this.buttonQuit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(198)))));
            this.buttonQuit.ForeColor = System.Drawing.Color.White;
            this.buttonQuit.Image = global::Setup.Properties.Resources.QUIT;
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.UseVisualStyleBackColor = false;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(66)))), ((int)(((byte)(120)))));
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(66)))), ((int)(((byte)(120)))));
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBoxBrabefenLogo
            // 
            this.pictureBoxBrabefenLogo.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxBrabefenLogo.Image = global::Setup.Properties.Resources.BrabefenLogo;
            resources.ApplyResources(this.pictureBoxBrabefenLogo, "pictureBoxBrabefenLogo");
            this.pictureBoxBrabefenLogo.Name = "pictureBoxBrabefenLogo";
            this.pictureBoxBrabefenLogo.TabStop = false;
            // 
            // labelVersion
            // 
            this.labelVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelVersion.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
            // 
            // linkLabelSaveDoc
            // 
            resources.ApplyResources(this.linkLabelSaveDoc, "linkLabelSaveDoc");
            this.linkLabelSaveDoc.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelSaveDoc.Name = "linkLabelSaveDoc";
            this.linkLabelSaveDoc.TabStop = true;
            this.linkLabelSaveDoc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSaveDoc_LinkClicked);
            // 
            // linkLabelSaveVideo
            // 
            resources.ApplyResources(this.linkLabelSaveVideo, "linkLabelSaveVideo");
            this.linkLabelSaveVideo.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelSaveVideo.Name = "linkLabelSaveVideo";
            this.linkLabelSaveVideo.TabStop = true;
            this.linkLabelSaveVideo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSaveVideo_LinkClicked);
            // 
            // ContentMatrixBootstrapper
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.linkLabelSaveVideo);
            this.Controls.Add(this.linkLabelSaveDoc);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.pictureBoxBrabefenLogo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonQuit);
            this.Controls.Add(this.labelContentMatrix);
            this.Controls.Add(this.labelOkay);
            this.Controls.Add(this.labelOurGuide);
            this.Controls.Add(this.labelSaveTime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.linkInstallServers);
            this.Controls.Add(this.linkInstallConsoles);
            this.Controls.Add(this.buttonInstallServers);
            this.Controls.Add(this.buttonWatchQuickInstallVideo);
            this.Controls.Add(this.buttonReadQuickInstallGuide);
            this.Controls.Add(this.buttonInstallConsoles);
            this.Controls.Add(this.pictureBox2);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContentMatrixBootstrapper";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.ContentMatrixBootstrapper_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ContentMatrixBootstrapper_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBrabefenLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion



        private System.Windows.Forms.Button buttonInstallConsoles;
        private System.Windows.Forms.Button buttonInstallServers;
        private LinkLabel linkInstallConsoles;
        private LinkLabel linkInstallServers;
        private Label label1;
        private Label label2;
        private Label labelSaveTime;
        private Label labelOkay;
        private Label labelOurGuide;
        private Button buttonReadQuickInstallGuide;
        private Button buttonWatchQuickInstallVideo;
        private Label labelContentMatrix;
        private Button buttonQuit;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBoxBrabefenLogo;
        private LinkLabel linkLabelSaveDoc;
        private LinkLabel linkLabelSaveVideo;
        private Label labelVersion;
    }
}
