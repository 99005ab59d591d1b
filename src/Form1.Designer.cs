namespace LightImageViewer
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.imagePictureBox = new System.Windows.Forms.PictureBox();
            this.openFileButton = new System.Windows.Forms.Button();
            this.nextFileButton = new System.Windows.Forms.Button();
            this.imagePanel = new System.Windows.Forms.Panel();
            this.deleteButton = new System.Windows.Forms.Button();
            this.startSlideShowButton = new System.Windows.Forms.Button();
            this.stopSlideShowButton = new System.Windows.Forms.Button();
            this.slideShowTimer = new System.Windows.Forms.Timer(this.components);
            this.previousFileButton = new System.Windows.Forms.Button();
            this.deletePatternButton = new System.Windows.Forms.Button();
            this.setWallpaperbutton = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.imagePictureBox)).BeginInit();
            this.imagePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // imagePictureBox
            // 
            this.imagePictureBox.Location = new System.Drawing.Point(22, 26);
            this.imagePictureBox.Name = "imagePictureBox";
            this.imagePictureBox.Size = new System.Drawing.Size(305, 350);
            this.imagePictureBox.TabIndex = 0;
            this.imagePictureBox.TabStop = false;
            this.imagePictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imagePictureBox_MouseDown);
            this.imagePictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imagePictureBox_MouseMove);
            this.imagePictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.imagePictureBox_MouseDoubleClick);
            this.imagePictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imagePictureBox_MouseUp);
            // 
            // openFileButton
            // 
            this.openFileButton.Image = ((System.Drawing.Image)(resources.GetObject("openFileButton.Image")));
            this.openFileButton.Location = new System.Drawing.Point(56, 556);
            this.openFileButton.Name = "openFileButton";
            this.openFileButton.Size = new System.Drawing.Size(36, 27);
            this.openFileButton.TabIndex = 1;
            this.openFileButton.UseVisualStyleBackColor = true;
            this.openFileButton.Click += new System.EventHandler(this.openFileButton_Click);
            // 
            // nextFileButton
            // 
            this.nextFileButton.Image = ((System.Drawing.Image)(resources.GetObject("nextFileButton.Image")));
            this.nextFileButton.Location = new System.Drawing.Point(229, 556);
            this.nextFileButton.Name = "nextFileButton";
            this.nextFileButton.Size = new System.Drawing.Size(56, 27);
            this.nextFileButton.TabIndex = 2;
            this.nextFileButton.UseVisualStyleBackColor = true;
            this.nextFileButton.Click += new System.EventHandler(this.nextFileButton_Click);
            // 
            // imagePanel
            // 
            this.imagePanel.AutoScroll = true;
            this.imagePanel.Controls.Add(this.imagePictureBox);
            this.imagePanel.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.imagePanel.Location = new System.Drawing.Point(73, 58);
            this.imagePanel.Name = "imagePanel";
            this.imagePanel.Size = new System.Drawing.Size(353, 396);
            this.imagePanel.TabIndex = 3;
            // 
            // deleteButton
            // 
            this.deleteButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteButton.Image")));
            this.deleteButton.Location = new System.Drawing.Point(291, 556);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(59, 27);
            this.deleteButton.TabIndex = 4;
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // startSlideShowButton
            // 
            this.startSlideShowButton.Image = ((System.Drawing.Image)(resources.GetObject("startSlideShowButton.Image")));
            this.startSlideShowButton.Location = new System.Drawing.Point(451, 556);
            this.startSlideShowButton.Name = "startSlideShowButton";
            this.startSlideShowButton.Size = new System.Drawing.Size(64, 27);
            this.startSlideShowButton.TabIndex = 5;
            this.startSlideShowButton.UseVisualStyleBackColor = true;
            this.startSlideShowButton.Click += new System.EventHandler(this.startSlideShowButton_Click);
            // 
            // stopSlideShowButton
            // 
            this.stopSlideShowButton.Image = ((System.Drawing.Image)(resources.GetObject("stopSlideShowButton.Image")));
            this.stopSlideShowButton.Location = new System.Drawing.Point(535, 556);
            this.stopSlideShowButton.Name = "stopSlideShowButton";
            this.stopSlideShowButton.Size = new System.Drawing.Size(67, 27);
            this.stopSlideShowButton.TabIndex = 6;
            this.stopSlideShowButton.UseVisualStyleBackColor = true;
            this.stopSlideShowButton.Click += new System.EventHandler(this.stopSlideShowButton_Click);
            // 
            // slideShowTimer
            // 
            this.slideShowTimer.Tick += new System.EventHandler(this.slideShowTimer_Tick);
            // 
            // previousFileButton
            // 
            this.previousFileButton.Image = ((System.Drawing.Image)(resources.GetObject("previousFileButton.Image")));
            this.previousFileButton.Location = new System.Drawing.Point(162, 556);
            this.previousFileButton.Name = "previousFileButton";
            this.previousFileButton.Size = new System.Drawing.Size(61, 27);
            this.previousFileButton.TabIndex = 7;
            this.previousFileButton.UseVisualStyleBackColor = true;
            this.previousFileButton.Click += new System.EventHandler(this.previousFileButton_Click);
            // 
            // deletePatternButton
            // 
            this.deletePatternButton.Image = ((System.Drawing.Image)(resources.GetObject("deletePatternButton.Image")));
            this.deletePatternButton.Location = new System.Drawing.Point(371, 556);
            this.deletePatternButton.Name = "deletePatternButton";
            this.deletePatternButton.Size = new System.Drawing.Size(57, 27);
            this.deletePatternButton.TabIndex = 8;
            this.deletePatternButton.UseVisualStyleBackColor = true;
            this.deletePatternButton.Click += new System.EventHandler(this.deletePatternButton_Click);
            // 
            // setWallpaperbutton
            // 
            this.setWallpaperbutton.Image = ((System.Drawing.Image)(resources.GetObject("setWallpaperbutton.Image")));
            this.setWallpaperbutton.Location = new System.Drawing.Point(106, 556);
            this.setWallpaperbutton.Name = "setWallpaperbutton";
            this.setWallpaperbutton.Size = new System.Drawing.Size(40, 27);
            this.setWallpaperbutton.TabIndex = 9;
            this.setWallpaperbutton.UseVisualStyleBackColor = true;
            this.setWallpaperbutton.Click += new System.EventHandler(this.setWallpaperbutton_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(643, 600);
            this.Controls.Add(this.setWallpaperbutton);
            this.Controls.Add(this.deletePatternButton);
            this.Controls.Add(this.previousFileButton);
            this.Controls.Add(this.stopSlideShowButton);
            this.Controls.Add(this.startSlideShowButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.imagePanel);
            this.Controls.Add(this.nextFileButton);
            this.Controls.Add(this.openFileButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Light Image Viewer";
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imagePictureBox)).EndInit();
            this.imagePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox imagePictureBox;
        private System.Windows.Forms.Button openFileButton;
        private System.Windows.Forms.Button nextFileButton;
        private System.Windows.Forms.Panel imagePanel;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Button startSlideShowButton;
        private System.Windows.Forms.Button stopSlideShowButton;
        private System.Windows.Forms.Timer slideShowTimer;
        private System.Windows.Forms.Button previousFileButton;
        private System.Windows.Forms.Button deletePatternButton;
        private System.Windows.Forms.Button setWallpaperbutton;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
