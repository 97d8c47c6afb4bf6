namespace moveQueue
{
    partial class destForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.folderLbl = new System.Windows.Forms.Label();
            this.folderText = new System.Windows.Forms.TextBox();
            this.browseBtn = new System.Windows.Forms.Button();
            this.moveRadio = new System.Windows.Forms.RadioButton();
            this.copyRadio = new System.Windows.Forms.RadioButton();
            this.hotkeyLbl = new System.Windows.Forms.Label();
            this.hotkeyText = new System.Windows.Forms.TextBox();
            this.clearHotkeyBtn = new System.Windows.Forms.Button();
            this.sequenceLbl = new System.Windows.Forms.Label();
            this.sequenceText = new System.Windows.Forms.TextBox();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // folderLbl
            // 
            this.folderLbl.AutoSize = true;
            this.folderLbl.Location = new System.Drawing.Point(12, 15);
            this.folderLbl.Name = "folderLbl";
            this.folderLbl.Text = "Folder:";
            // 
            // folderText
            // 
            this.folderText.Location = new System.Drawing.Point(75, 12);
            this.folderText.Name = "folderText";
            this.folderText.Size = new System.Drawing.Size(285, 20);
            this.folderText.TabIndex = 0;
            // 
            // browseBtn
            // 
            this.browseBtn.Location = new System.Drawing.Point(366, 11);
            this.browseBtn.Name = "browseBtn";
            this.browseBtn.Size = new System.Drawing.Size(24, 23);
            this.browseBtn.TabIndex = 1;
            this.browseBtn.Text = "...";
            this.browseBtn.UseVisualStyleBackColor = true;
            this.browseBtn.Click += new System.EventHandler(this.browseBtn_Click);
            // 
            // moveRadio
            // 
            this.moveRadio.AutoSize = true;
            this.moveRadio.Checked = true;
            this.moveRadio.Location = new System.Drawing.Point(75, 40);
            this.moveRadio.Name = "moveRadio";
            this.moveRadio.Size = new System.Drawing.Size(55, 17);
            this.moveRadio.TabIndex = 2;
            this.moveRadio.TabStop = true;
            this.moveRadio.Text = "Move";
            this.moveRadio.UseVisualStyleBackColor = true;
            // 
            // copyRadio
            // 
            this.copyRadio.AutoSize = true;
            this.copyRadio.Location = new System.Drawing.Point(140, 40);
            this.copyRadio.Name = "copyRadio";
            this.copyRadio.Size = new System.Drawing.Size(55, 17);
            this.copyRadio.TabIndex = 3;
            this.copyRadio.Text = "Copy";
            this.copyRadio.UseVisualStyleBackColor = true;
            // 
            // hotkeyLbl
            // 
            this.hotkeyLbl.AutoSize = true;
            this.hotkeyLbl.Location = new System.Drawing.Point(12, 70);
            this.hotkeyLbl.Name = "hotkeyLbl";
            this.hotkeyLbl.Text = "Hotkey:";
            // 
            // hotkeyText
            // 
            this.hotkeyText.Location = new System.Drawing.Point(75, 67);
            this.hotkeyText.Name = "hotkeyText";
            this.hotkeyText.ReadOnly = true;
            this.hotkeyText.Size = new System.Drawing.Size(200, 20);
            this.hotkeyText.TabIndex = 4;
            this.hotkeyText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hotkeyText_KeyDown);
            // 
            // clearHotkeyBtn
            // 
            this.clearHotkeyBtn.Location = new System.Drawing.Point(281, 66);
            this.clearHotkeyBtn.Name = "clearHotkeyBtn";
            this.clearHotkeyBtn.Size = new System.Drawing.Size(60, 23);
            this.clearHotkeyBtn.TabIndex = 5;
            this.clearHotkeyBtn.Text = "Clear";
            this.clearHotkeyBtn.UseVisualStyleBackColor = true;
            this.clearHotkeyBtn.Click += new System.EventHandler(this.clearHotkeyBtn_Click);
            // 
            // sequenceLbl
            // 
            this.sequenceLbl.AutoSize = true;
            this.sequenceLbl.Location = new System.Drawing.Point(12, 98);
            this.sequenceLbl.Name = "sequenceLbl";
            this.sequenceLbl.Text = "Sequence:";
            // 
            // sequenceText
            // 
            this.sequenceText.Location = new System.Drawing.Point(75, 95);
            this.sequenceText.Name = "sequenceText";
            this.sequenceText.Size = new System.Drawing.Size(200, 20);
            this.sequenceText.TabIndex = 6;
            this.sequenceText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sequenceText_KeyPress);
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(242, 130);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(67, 23);
            this.okBtn.TabIndex = 7;
            this.okBtn.Text = "OK";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(323, 130);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(67, 23);
            this.cancelBtn.TabIndex = 8;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // destForm
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(402, 165);
            this.Controls.Add(this.folderLbl);
            this.Controls.Add(this.folderText);
            this.Controls.Add(this.browseBtn);
            this.Controls.Add(this.moveRadio);
            this.Controls.Add(this.copyRadio);
            this.Controls.Add(this.hotkeyLbl);
            this.Controls.Add(this.hotkeyText);
            this.Controls.Add(this.clearHotkeyBtn);
            this.Controls.Add(this.sequenceLbl);
            this.Controls.Add(this.sequenceText);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "destForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "moveQueue - Destination";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label folderLbl;
        private System.Windows.Forms.TextBox folderText;
        private System.Windows.Forms.Button browseBtn;
        private System.Windows.Forms.RadioButton moveRadio;
        private System.Windows.Forms.RadioButton copyRadio;
        private System.Windows.Forms.Label hotkeyLbl;
        private System.Windows.Forms.TextBox hotkeyText;
        private System.Windows.Forms.Button clearHotkeyBtn;
        private System.Windows.Forms.Label sequenceLbl;
        private System.Windows.Forms.TextBox sequenceText;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
    }
}
