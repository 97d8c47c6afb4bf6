namespace moveQueue
{
    partial class log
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
            this.dismissBtn = new System.Windows.Forms.Button();
            this.logList = new System.Windows.Forms.ListView();
            this.dateTimeHeader = new System.Windows.Forms.ColumnHeader();
            this.detailsHeader = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.numLogged = new System.Windows.Forms.Label();
            this.clearBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dismissBtn
            // 
            this.dismissBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dismissBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.dismissBtn.Location = new System.Drawing.Point(685, 388);
            this.dismissBtn.Name = "dismissBtn";
            this.dismissBtn.Size = new System.Drawing.Size(75, 23);
            this.dismissBtn.TabIndex = 3;
            this.dismissBtn.Text = "Dismiss";
            this.dismissBtn.UseVisualStyleBackColor = true;
            this.dismissBtn.Click += new System.EventHandler(this.dismissBtn_Click);
            // 
            // logList
            // 
            this.logList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.logList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.dateTimeHeader,
            this.detailsHeader});
            this.logList.FullRowSelect = true;
            this.logList.GridLines = true;
            this.logList.Location = new System.Drawing.Point(2, 2);
            this.logList.Name = "logList";
            this.logList.Size = new System.Drawing.Size(783, 383);
            this.logList.TabIndex = 2;
            this.logList.UseCompatibleStateImageBehavior = false;
            this.logList.View = System.Windows.Forms.View.Details;
            this.logList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.logList_KeyDown);
            // 
            // dateTimeHeader
            // 
            this.dateTimeHeader.Text = "TimeStamp";
            this.dateTimeHeader.Width = 117;
            // 
            // detailsHeader
            // 
            this.detailsHeader.Text = "Event";
            this.detailsHeader.Width = 656;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(129, 393);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Use ctrl+c to copy entries.";
            // 
            // numLogged
            // 
            this.numLogged.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numLogged.AutoSize = true;
            this.numLogged.Location = new System.Drawing.Point(8, 393);
            this.numLogged.Name = "numLogged";
            this.numLogged.Size = new System.Drawing.Size(99, 13);
            this.numLogged.TabIndex = 5;
            this.numLogged.Text = "Total Log Entries: 0";
            // 
            // clearBtn
            // 
            this.clearBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.clearBtn.Location = new System.Drawing.Point(550, 388);
            this.clearBtn.Name = "clearBtn";
            this.clearBtn.Size = new System.Drawing.Size(75, 23);
            this.clearBtn.TabIndex = 6;
            this.clearBtn.Text = "Clear Log";
            this.clearBtn.UseVisualStyleBackColor = true;
            this.clearBtn.Click += new System.EventHandler(this.clearBtn_Click);
            // 
            // log
            // 
            this.AcceptButton = this.dismissBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.dismissBtn;
            this.ClientSize = new System.Drawing.Size(784, 412);
            this.Controls.Add(this.clearBtn);
            this.Controls.Add(this.numLogged);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dismissBtn);
            this.Controls.Add(this.logList);
            this.Name = "log";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "moveQueue - Event Log";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.log_FormClosing);
            this.Load += new System.EventHandler(this.log_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button dismissBtn;
        private System.Windows.Forms.ListView logList;
        private System.Windows.Forms.ColumnHeader dateTimeHeader;
        private System.Windows.Forms.ColumnHeader detailsHeader;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label numLogged;
        private System.Windows.Forms.Button clearBtn;
    }
}
