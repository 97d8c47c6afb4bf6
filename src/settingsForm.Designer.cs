using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using IWshRuntimeLibrary;

namespace moveQueue
{
    partial class settingsForm : Form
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.about = new System.Windows.Forms.RichTextBox();
            this.cancleBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.startWithWinCheck = new System.Windows.Forms.CheckBox();
            this.closeTrayCheck = new System.Windows.Forms.CheckBox();
            this.allowFocusStealingCheck = new System.Windows.Forms.CheckBox();
            this.destsInContextMenuCheck = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.nameConfiltActionBox = new System.Windows.Forms.ComboBox();
            this.shortcutBtn = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.about);
            this.groupBox1.Location = new System.Drawing.Point(12, 200);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(452, 151);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "About";
            // 
            // about
            // 
            this.about.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.about.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.about.DetectUrls = false;
            this.about.Location = new System.Drawing.Point(4, 15);
            this.about.Name = "about";
            this.about.ReadOnly = true;
            this.about.Size = new System.Drawing.Size(445, 131);
            this.about.TabIndex = 0;
            this.about.Text = "About Text Goes Here";
            this.about.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.about_LinkClicked);
            // 
            // cancleBtn
            // 
            this.cancleBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cancleBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancleBtn.Location = new System.Drawing.Point(384, 357);
            this.cancleBtn.Name = "cancleBtn";
            this.cancleBtn.Size = new System.Drawing.Size(67, 23);
            this.cancleBtn.TabIndex = 17;
            this.cancleBtn.Text = "Cancel";
            this.cancleBtn.UseVisualStyleBackColor = true;
            this.cancleBtn.Click += new System.EventHandler(this.cancleBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okBtn.Location = new System.Drawing.Point(292, 357);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(67, 23);
            this.okBtn.TabIndex = 16;
            this.okBtn.Text = "OK";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // startWithWinCheck
            // 
            this.startWithWinCheck.AutoSize = true;
            this.startWithWinCheck.Location = new System.Drawing.Point(12, 49);
            this.startWithWinCheck.Name = "startWithWinCheck";
            this.startWithWinCheck.Size = new System.Drawing.Size(120, 17);
            this.startWithWinCheck.TabIndex = 20;
            this.startWithWinCheck.Text = "Start With Windows";
            this.startWithWinCheck.UseVisualStyleBackColor = true;
            // 
            // closeTrayCheck
            // 
            this.closeTrayCheck.AutoSize = true;
            this.closeTrayCheck.Location = new System.Drawing.Point(12, 25);
            this.closeTrayCheck.Name = "closeTrayCheck";
            this.closeTrayCheck.Size = new System.Drawing.Size(88, 17);
            this.closeTrayCheck.TabIndex = 19;
            this.closeTrayCheck.Text = "Close to Tray";
            this.closeTrayCheck.UseVisualStyleBackColor = true;
            // 
            // allowFocusStealingCheck
            // 
            this.allowFocusStealingCheck.AutoSize = true;
            this.allowFocusStealingCheck.Location = new System.Drawing.Point(12, 72);
            this.allowFocusStealingCheck.Name = "allowFocusStealingCheck";
            this.allowFocusStealingCheck.Size = new System.Drawing.Size(292, 17);
            this.allowFocusStealingCheck.TabIndex = 21;
            this.allowFocusStealingCheck.Text = "Allow critical error messages to try to steal focus (pop up)";
            this.allowFocusStealingCheck.UseVisualStyleBackColor = true;
            // 
            // destsInContextMenuCheck
            // 
            this.destsInContextMenuCheck.AutoSize = true;
            this.destsInContextMenuCheck.Location = new System.Drawing.Point(12, 111);
            this.destsInContextMenuCheck.Name = "destsInContextMenuCheck";
            this.destsInContextMenuCheck.Size = new System.Drawing.Size(273, 17);
            this.destsInContextMenuCheck.TabIndex = 24;
            this.destsInContextMenuCheck.Text = "Add Destinations to file list context (right-click) menu.";
            this.destsInContextMenuCheck.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 137);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Resolve file name conficts by:";
            // 
            // nameConfiltActionBox
            // 
            this.nameConfiltActionBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nameConfiltActionBox.FormattingEnabled = true;
            this.nameConfiltActionBox.Items.AddRange(new object[] {
            "Rename File being moved",
            "Overwrite Existing File",
            "Skip File"});
            this.nameConfiltActionBox.Location = new System.Drawing.Point(163, 134);
            this.nameConfiltActionBox.Name = "nameConfiltActionBox";
            this.nameConfiltActionBox.Size = new System.Drawing.Size(159, 21);
            this.nameConfiltActionBox.TabIndex = 26;
            // 
            // shortcutBtn
            // 
            this.shortcutBtn.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.shortcutBtn.Location = new System.Drawing.Point(319, 21);
            this.shortcutBtn.Name = "shortcutBtn";
            this.shortcutBtn.Size = new System.Drawing.Size(145, 23);
            this.shortcutBtn.TabIndex = 27;
            this.shortcutBtn.Text = "Make Shortcut/Hotkey...";
            this.shortcutBtn.UseVisualStyleBackColor = true;
            this.shortcutBtn.Click += new System.EventHandler(this.shortcutBtn_Click);
            // 
            // settingsForm
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancleBtn;
            this.ClientSize = new System.Drawing.Size(476, 384);
            this.Controls.Add(this.shortcutBtn);
            this.Controls.Add(this.nameConfiltActionBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.destsInContextMenuCheck);
            this.Controls.Add(this.allowFocusStealingCheck);
            this.Controls.Add(this.startWithWinCheck);
            this.Controls.Add(this.closeTrayCheck);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cancleBtn);
            this.Controls.Add(this.okBtn);
            this.MinimumSize = new System.Drawing.Size(400, 360);
            this.Name = "settingsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "moveQueue - Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.settings_FormClosing);
            this.Load += new System.EventHandler(this.settings_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button cancleBtn;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.CheckBox startWithWinCheck;
        private System.Windows.Forms.CheckBox closeTrayCheck;
        private System.Windows.Forms.CheckBox allowFocusStealingCheck;
        private System.Windows.Forms.CheckBox destsInContextMenuCheck;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox nameConfiltActionBox;
        private System.Windows.Forms.Button shortcutBtn;
        private System.Windows.Forms.RichTextBox about;
    }
}
