namespace Brarovex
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addLevelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levelList = new System.Windows.Forms.ListBox();
            this.mapBox = new System.Windows.Forms.PictureBox();
            this.tileMode = new System.Windows.Forms.RadioButton();
            this.startMode = new System.Windows.Forms.RadioButton();
            this.doorMode = new System.Windows.Forms.RadioButton();
            this.enemyMode = new System.Windows.Forms.RadioButton();
            this.tileValue = new System.Windows.Forms.NumericUpDown();
            this.enemyValue = new System.Windows.Forms.NumericUpDown();
            this.themeLabel = new System.Windows.Forms.Label();
            this.themeValue = new System.Windows.Forms.NumericUpDown();
            this.lastLevelLabel = new System.Windows.Forms.Label();
            this.lastLevelValue = new System.Windows.Forms.NumericUpDown();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mapBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enemyValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.themeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastLevelValue)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.levelToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(720, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.saveToolStripMenuItem.Text = "&Save...";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // levelToolStripMenuItem
            // 
            this.levelToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addLevelToolStripMenuItem});
            this.levelToolStripMenuItem.Name = "levelToolStripMenuItem";
            this.levelToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.levelToolStripMenuItem.Text = "&Level";
            // 
            // addLevelToolStripMenuItem
            // 
            this.addLevelToolStripMenuItem.Name = "addLevelToolStripMenuItem";
            this.addLevelToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.addLevelToolStripMenuItem.Text = "&Add level";
            this.addLevelToolStripMenuItem.Click += new System.EventHandler(this.addLevelToolStripMenuItem_Click);
            // 
            // levelList
            // 
            this.levelList.FormattingEnabled = true;
            this.levelList.Location = new System.Drawing.Point(12, 36);
            this.levelList.Name = "levelList";
            this.levelList.Size = new System.Drawing.Size(100, 511);
            this.levelList.TabIndex = 1;
            this.levelList.SelectedIndexChanged += new System.EventHandler(this.levelList_SelectedIndexChanged);
            // 
            // mapBox
            // 
            this.mapBox.Location = new System.Drawing.Point(124, 36);
            this.mapBox.Name = "mapBox";
            this.mapBox.Size = new System.Drawing.Size(512, 512);
            this.mapBox.TabIndex = 2;
            this.mapBox.TabStop = false;
            this.mapBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mapBox_MouseDown);
            // 
            // tileMode
            // 
            this.tileMode.AutoSize = true;
            this.tileMode.Checked = true;
            this.tileMode.Location = new System.Drawing.Point(648, 36);
            this.tileMode.Name = "tileMode";
            this.tileMode.Size = new System.Drawing.Size(42, 17);
            this.tileMode.TabIndex = 3;
            this.tileMode.TabStop = true;
            this.tileMode.Text = "Tile";
            this.tileMode.UseVisualStyleBackColor = true;
            // 
            // tileValue
            // 
            this.tileValue.Hexadecimal = true;
            this.tileValue.Location = new System.Drawing.Point(648, 59);
            this.tileValue.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.tileValue.Name = "tileValue";
            this.tileValue.Size = new System.Drawing.Size(60, 20);
            this.tileValue.TabIndex = 4;
            // 
            // startMode
            // 
            this.startMode.AutoSize = true;
            this.startMode.Location = new System.Drawing.Point(648, 92);
            this.startMode.Name = "startMode";
            this.startMode.Size = new System.Drawing.Size(47, 17);
            this.startMode.TabIndex = 5;
            this.startMode.Text = "Start";
            this.startMode.UseVisualStyleBackColor = true;
            // 
            // doorMode
            // 
            this.doorMode.AutoSize = true;
            this.doorMode.Location = new System.Drawing.Point(648, 115);
            this.doorMode.Name = "doorMode";
            this.doorMode.Size = new System.Drawing.Size(48, 17);
            this.doorMode.TabIndex = 6;
            this.doorMode.Text = "Door";
            this.doorMode.UseVisualStyleBackColor = true;
            // 
            // enemyMode
            // 
            this.enemyMode.AutoSize = true;
            this.enemyMode.Location = new System.Drawing.Point(648, 138);
            this.enemyMode.Name = "enemyMode";
            this.enemyMode.Size = new System.Drawing.Size(57, 17);
            this.enemyMode.TabIndex = 7;
            this.enemyMode.Text = "Enemy";
            this.enemyMode.UseVisualStyleBackColor = true;
            // 
            // enemyValue
            // 
            this.enemyValue.Hexadecimal = true;
            this.enemyValue.Location = new System.Drawing.Point(648, 161);
            this.enemyValue.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.enemyValue.Name = "enemyValue";
            this.enemyValue.Size = new System.Drawing.Size(60, 20);
            this.enemyValue.TabIndex = 8;
            // 
            // themeLabel
            // 
            this.themeLabel.AutoSize = true;
            this.themeLabel.Location = new System.Drawing.Point(648, 200);
            this.themeLabel.Name = "themeLabel";
            this.themeLabel.Size = new System.Drawing.Size(40, 13);
            this.themeLabel.TabIndex = 9;
            this.themeLabel.Text = "Theme";
            // 
            // themeValue
            // 
            this.themeValue.Location = new System.Drawing.Point(648, 216);
            this.themeValue.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.themeValue.Name = "themeValue";
            this.themeValue.Size = new System.Drawing.Size(60, 20);
            this.themeValue.TabIndex = 10;
            this.themeValue.ValueChanged += new System.EventHandler(this.themeValue_ValueChanged);
            // 
            // lastLevelLabel
            // 
            this.lastLevelLabel.AutoSize = true;
            this.lastLevelLabel.Location = new System.Drawing.Point(648, 248);
            this.lastLevelLabel.Name = "lastLevelLabel";
            this.lastLevelLabel.Size = new System.Drawing.Size(55, 13);
            this.lastLevelLabel.TabIndex = 11;
            this.lastLevelLabel.Text = "Last level";
            // 
            // lastLevelValue
            // 
            this.lastLevelValue.Location = new System.Drawing.Point(648, 264);
            this.lastLevelValue.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.lastLevelValue.Name = "lastLevelValue";
            this.lastLevelValue.Size = new System.Drawing.Size(60, 20);
            this.lastLevelValue.TabIndex = 12;
            this.lastLevelValue.ValueChanged += new System.EventHandler(this.lastLevelValue_ValueChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 560);
            this.Controls.Add(this.lastLevelValue);
            this.Controls.Add(this.lastLevelLabel);
            this.Controls.Add(this.themeValue);
            this.Controls.Add(this.themeLabel);
            this.Controls.Add(this.enemyValue);
            this.Controls.Add(this.enemyMode);
            this.Controls.Add(this.doorMode);
            this.Controls.Add(this.startMode);
            this.Controls.Add(this.tileValue);
            this.Controls.Add(this.tileMode);
            this.Controls.Add(this.mapBox);
            this.Controls.Add(this.levelList);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Brarovex";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mapBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enemyValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.themeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastLevelValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.MenuStrip menuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem levelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem addLevelToolStripMenuItem;
        internal System.Windows.Forms.ListBox levelList;
        internal System.Windows.Forms.PictureBox mapBox;
        internal System.Windows.Forms.RadioButton tileMode;
        internal System.Windows.Forms.RadioButton startMode;
        internal System.Windows.Forms.RadioButton doorMode;
        internal System.Windows.Forms.RadioButton enemyMode;
        internal System.Windows.Forms.NumericUpDown tileValue;
        internal System.Windows.Forms.NumericUpDown enemyValue;
        private System.Windows.Forms.Label themeLabel;
        internal System.Windows.Forms.NumericUpDown themeValue;
        private System.Windows.Forms.Label lastLevelLabel;
        internal System.Windows.Forms.NumericUpDown lastLevelValue;
    }
}
