namespace GartaRel
{
    partial class MainForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxSingleString = new System.Windows.Forms.GroupBox();
            this.buttonTerminate = new System.Windows.Forms.Button();
            this.checkBoxAutoRun = new System.Windows.Forms.CheckBox();
            this.buttonSetUpCom = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonSendString = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.textBoxCmdString = new System.Windows.Forms.TextBox();
            this.checkBoxStopOnError = new System.Windows.Forms.CheckBox();
            this.buttonStartGrid = new System.Windows.Forms.Button();
            this.checkBoxLoopForever = new System.Windows.Forms.CheckBox();
            this.buttonFileOpen = new System.Windows.Forms.Button();
            this.buttonFileSaveAs = new System.Windows.Forms.Button();
            this.buttonFileSave = new System.Windows.Forms.Button();
            this.groupBoxFile = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.buttonStopGrid = new System.Windows.Forms.Button();
            this.buttonAddRow = new System.Windows.Forms.Button();
            this.groupBoxEdit = new System.Windows.Forms.GroupBox();
            this.buttonDeleteRow = new System.Windows.Forms.Button();
            this.DataGridView = new System.Windows.Forms.DataGridView();
            this.groupBoxStringSequencer = new System.Windows.Forms.GroupBox();
            this.groupBoxExecution = new System.Windows.Forms.GroupBox();
            this.buttonGridTerminate = new System.Windows.Forms.Button();
            this.buttonGridSingleStep = new System.Windows.Forms.Button();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.groupBoxSingleString.SuspendLayout();
            this.groupBoxFile.SuspendLayout();
            this.groupBoxEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).BeginInit();
            this.groupBoxStringSequencer.SuspendLayout();
            this.groupBoxExecution.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // groupBoxSingleString
            // 
            this.groupBoxSingleString.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxSingleString.BackColor = System.Drawing.Color.Gray;
            this.groupBoxSingleString.Controls.Add(this.buttonTerminate);
            this.groupBoxSingleString.Controls.Add(this.checkBoxAutoRun);
            this.groupBoxSingleString.Controls.Add(this.buttonSetUpCom);
            this.groupBoxSingleString.Controls.Add(this.label2);
            this.groupBoxSingleString.Controls.Add(this.buttonSendString);
            this.groupBoxSingleString.Controls.Add(this.label1);
            this.groupBoxSingleString.Controls.Add(this.textBoxStatus);
            this.groupBoxSingleString.Controls.Add(this.textBoxCmdString);
            this.groupBoxSingleString.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxSingleString.Location = new System.Drawing.Point(0, 3);
            this.groupBoxSingleString.Name = "groupBoxSingleString";
            this.groupBoxSingleString.Size = new System.Drawing.Size(1097, 99);
            this.groupBoxSingleString.TabIndex = 10;
            this.groupBoxSingleString.TabStop = false;
            this.groupBoxSingleString.Text = "Single String";
            // 
            // buttonTerminate
            // 
            this.buttonTerminate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTerminate.Location = new System.Drawing.Point(682, 9);
            this.buttonTerminate.Name = "buttonTerminate";
            this.buttonTerminate.Size = new System.Drawing.Size(107, 36);
            this.buttonTerminate.TabIndex = 8;
            this.buttonTerminate.Text = "Terminate";
            this.buttonTerminate.UseVisualStyleBackColor = true;
            this.buttonTerminate.Click += new System.EventHandler(this.buttonTerminate_Click);
            // 
            // checkBoxAutoRun
            // 
            this.checkBoxAutoRun.AutoSize = true;
            this.checkBoxAutoRun.Checked = true;
            this.checkBoxAutoRun.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoRun.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAutoRun.Location = new System.Drawing.Point(6, 72);
            this.checkBoxAutoRun.Name = "checkBoxAutoRun";
            this.checkBoxAutoRun.Size = new System.Drawing.Size(120, 19);
            this.checkBoxAutoRun.TabIndex = 7;
            this.checkBoxAutoRun.Text = "Auto Add (R) Run";
            this.checkBoxAutoRun.UseVisualStyleBackColor = true;
            // 
            // buttonSetUpCom
            // 
            this.buttonSetUpCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSetUpCom.Location = new System.Drawing.Point(890, 20);
            this.buttonSetUpCom.Name = "buttonSetUpCom";
            this.buttonSetUpCom.Size = new System.Drawing.Size(187, 66);
            this.buttonSetUpCom.TabIndex = 9;
            this.buttonSetUpCom.Text = "Setup Comumication";
            this.buttonSetUpCom.UseVisualStyleBackColor = true;
            this.buttonSetUpCom.Click += new System.EventHandler(this.buttonSetUpCom_Click_1);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(347, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(123, 15);
            this.label2.TabIndex = 6;
            this.label2.Text = "Status : Response";
            // 
            // buttonSendString
            // 
            this.buttonSendString.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSendString.Location = new System.Drawing.Point(166, 9);
            this.buttonSendString.Name = "buttonSendString";
            this.buttonSendString.Size = new System.Drawing.Size(171, 36);
            this.buttonSendString.TabIndex = 0;
            this.buttonSendString.Text = "Send String";
            this.buttonSendString.UseVisualStyleBackColor = true;
            this.buttonSendString.Click += new System.EventHandler(this.buttonSendString_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 15);
            this.label1.TabIndex = 5;
            this.label1.Text = "Command String";
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxStatus.Location = new System.Drawing.Point(350, 46);
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.Size = new System.Drawing.Size(439, 21);
            this.textBoxStatus.TabIndex = 4;
            // 
            // textBoxCmdString
            // 
            this.textBoxCmdString.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCmdString.Location = new System.Drawing.Point(9, 46);
            this.textBoxCmdString.Name = "textBoxCmdString";
            this.textBoxCmdString.Size = new System.Drawing.Size(328, 21);
            this.textBoxCmdString.TabIndex = 3;
            this.textBoxCmdString.Text = "Z";
            this.textBoxCmdString.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCmdString_KeyPress);
            // 
            // checkBoxStopOnError
            // 
            this.checkBoxStopOnError.AutoSize = true;
            this.checkBoxStopOnError.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxStopOnError.Location = new System.Drawing.Point(162, 44);
            this.checkBoxStopOnError.Name = "checkBoxStopOnError";
            this.checkBoxStopOnError.Size = new System.Drawing.Size(100, 19);
            this.checkBoxStopOnError.TabIndex = 11;
            this.checkBoxStopOnError.Text = "Stop On Error";
            this.checkBoxStopOnError.UseVisualStyleBackColor = true;
            // 
            // buttonStartGrid
            // 
            this.buttonStartGrid.Location = new System.Drawing.Point(40, 17);
            this.buttonStartGrid.Name = "buttonStartGrid";
            this.buttonStartGrid.Size = new System.Drawing.Size(94, 23);
            this.buttonStartGrid.TabIndex = 12;
            this.buttonStartGrid.Text = "Start";
            this.buttonStartGrid.UseVisualStyleBackColor = true;
            this.buttonStartGrid.Click += new System.EventHandler(this.buttonStartExec_Click);
            // 
            // checkBoxLoopForever
            // 
            this.checkBoxLoopForever.AutoSize = true;
            this.checkBoxLoopForever.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxLoopForever.Location = new System.Drawing.Point(278, 45);
            this.checkBoxLoopForever.Name = "checkBoxLoopForever";
            this.checkBoxLoopForever.Size = new System.Drawing.Size(110, 19);
            this.checkBoxLoopForever.TabIndex = 13;
            this.checkBoxLoopForever.Text = "Repeat Forever";
            this.checkBoxLoopForever.UseVisualStyleBackColor = true;
            // 
            // buttonFileOpen
            // 
            this.buttonFileOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFileOpen.Location = new System.Drawing.Point(16, 14);
            this.buttonFileOpen.Name = "buttonFileOpen";
            this.buttonFileOpen.Size = new System.Drawing.Size(78, 23);
            this.buttonFileOpen.TabIndex = 14;
            this.buttonFileOpen.Text = "Open";
            this.buttonFileOpen.UseVisualStyleBackColor = true;
            this.buttonFileOpen.Click += new System.EventHandler(this.buttonFileOpen_Click);
            // 
            // buttonFileSaveAs
            // 
            this.buttonFileSaveAs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFileSaveAs.Location = new System.Drawing.Point(100, 40);
            this.buttonFileSaveAs.Name = "buttonFileSaveAs";
            this.buttonFileSaveAs.Size = new System.Drawing.Size(86, 23);
            this.buttonFileSaveAs.TabIndex = 15;
            this.buttonFileSaveAs.Text = "Save As";
            this.buttonFileSaveAs.UseVisualStyleBackColor = true;
            this.buttonFileSaveAs.Click += new System.EventHandler(this.buttonFileSaveAs_Click);
            // 
            // buttonFileSave
            // 
            this.buttonFileSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFileSave.Location = new System.Drawing.Point(100, 14);
            this.buttonFileSave.Name = "buttonFileSave";
            this.buttonFileSave.Size = new System.Drawing.Size(86, 23);
            this.buttonFileSave.TabIndex = 16;
            this.buttonFileSave.Text = "Save";
            this.buttonFileSave.UseVisualStyleBackColor = true;
            this.buttonFileSave.Click += new System.EventHandler(this.buttonFileSave_Click);
            // 
            // groupBoxFile
            // 
            this.groupBoxFile.Controls.Add(this.label3);
            this.groupBoxFile.Controls.Add(this.textBoxFileName);
            this.groupBoxFile.Controls.Add(this.buttonFileSave);
            this.groupBoxFile.Controls.Add(this.buttonFileSaveAs);
            this.groupBoxFile.Controls.Add(this.buttonFileOpen);
            this.groupBoxFile.Location = new System.Drawing.Point(127, 19);
            this.groupBoxFile.Name = "groupBoxFile";
            this.groupBoxFile.Size = new System.Drawing.Size(549, 79);
            this.groupBoxFile.TabIndex = 18;
            this.groupBoxFile.TabStop = false;
            this.groupBoxFile.Text = "File";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(192, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 15);
            this.label3.TabIndex = 20;
            this.label3.Text = "File Name";
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFileName.Location = new System.Drawing.Point(195, 43);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(348, 20);
            this.textBoxFileName.TabIndex = 19;
            // 
            // buttonStopGrid
            // 
            this.buttonStopGrid.Enabled = false;
            this.buttonStopGrid.Location = new System.Drawing.Point(158, 16);
            this.buttonStopGrid.Name = "buttonStopGrid";
            this.buttonStopGrid.Size = new System.Drawing.Size(104, 23);
            this.buttonStopGrid.TabIndex = 19;
            this.buttonStopGrid.Text = "Stop";
            this.buttonStopGrid.UseVisualStyleBackColor = true;
            this.buttonStopGrid.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonAddRow
            // 
            this.buttonAddRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddRow.Location = new System.Drawing.Point(6, 18);
            this.buttonAddRow.Name = "buttonAddRow";
            this.buttonAddRow.Size = new System.Drawing.Size(96, 25);
            this.buttonAddRow.TabIndex = 21;
            this.buttonAddRow.Text = "Insert Row";
            this.buttonAddRow.UseVisualStyleBackColor = true;
            this.buttonAddRow.Click += new System.EventHandler(this.buttonAddRow_Click);
            // 
            // groupBoxEdit
            // 
            this.groupBoxEdit.Controls.Add(this.buttonDeleteRow);
            this.groupBoxEdit.Controls.Add(this.buttonAddRow);
            this.groupBoxEdit.Location = new System.Drawing.Point(9, 18);
            this.groupBoxEdit.Name = "groupBoxEdit";
            this.groupBoxEdit.Size = new System.Drawing.Size(112, 80);
            this.groupBoxEdit.TabIndex = 22;
            this.groupBoxEdit.TabStop = false;
            this.groupBoxEdit.Text = "Edit";
            // 
            // buttonDeleteRow
            // 
            this.buttonDeleteRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDeleteRow.Location = new System.Drawing.Point(6, 44);
            this.buttonDeleteRow.Name = "buttonDeleteRow";
            this.buttonDeleteRow.Size = new System.Drawing.Size(98, 28);
            this.buttonDeleteRow.TabIndex = 22;
            this.buttonDeleteRow.Text = "Delete Row";
            this.buttonDeleteRow.UseVisualStyleBackColor = true;
            this.buttonDeleteRow.Click += new System.EventHandler(this.buttonDeleteRow_Click);
            // 
            // DataGridView
            // 
            this.DataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridView.DefaultCellStyle = dataGridViewCellStyle4;
            this.DataGridView.Location = new System.Drawing.Point(0, 215);
            this.DataGridView.Name = "DataGridView";
            this.DataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DataGridView.Size = new System.Drawing.Size(1097, 510);
            this.DataGridView.TabIndex = 8;
            this.DataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellClick);
            this.DataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridView_CellMouseDoubleClick);
            // 
            // groupBoxStringSequencer
            // 
            this.groupBoxStringSequencer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxStringSequencer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.groupBoxStringSequencer.Controls.Add(this.groupBoxEdit);
            this.groupBoxStringSequencer.Controls.Add(this.groupBoxFile);
            this.groupBoxStringSequencer.Controls.Add(this.groupBoxExecution);
            this.groupBoxStringSequencer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxStringSequencer.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.groupBoxStringSequencer.Location = new System.Drawing.Point(0, 98);
            this.groupBoxStringSequencer.Name = "groupBoxStringSequencer";
            this.groupBoxStringSequencer.Size = new System.Drawing.Size(1097, 115);
            this.groupBoxStringSequencer.TabIndex = 23;
            this.groupBoxStringSequencer.TabStop = false;
            this.groupBoxStringSequencer.Text = "String Sequencer";
            // 
            // groupBoxExecution
            // 
            this.groupBoxExecution.Controls.Add(this.buttonGridTerminate);
            this.groupBoxExecution.Controls.Add(this.buttonGridSingleStep);
            this.groupBoxExecution.Controls.Add(this.checkBoxStopOnError);
            this.groupBoxExecution.Controls.Add(this.buttonStopGrid);
            this.groupBoxExecution.Controls.Add(this.buttonStartGrid);
            this.groupBoxExecution.Controls.Add(this.checkBoxLoopForever);
            this.groupBoxExecution.Location = new System.Drawing.Point(682, 19);
            this.groupBoxExecution.Name = "groupBoxExecution";
            this.groupBoxExecution.Size = new System.Drawing.Size(395, 79);
            this.groupBoxExecution.TabIndex = 23;
            this.groupBoxExecution.TabStop = false;
            this.groupBoxExecution.Text = "Execution";
            // 
            // buttonGridTerminate
            // 
            this.buttonGridTerminate.Enabled = false;
            this.buttonGridTerminate.Location = new System.Drawing.Point(278, 16);
            this.buttonGridTerminate.Name = "buttonGridTerminate";
            this.buttonGridTerminate.Size = new System.Drawing.Size(90, 23);
            this.buttonGridTerminate.TabIndex = 21;
            this.buttonGridTerminate.Text = "Terminate";
            this.buttonGridTerminate.UseVisualStyleBackColor = true;
            this.buttonGridTerminate.Click += new System.EventHandler(this.buttonGridTerminate_Click);
            // 
            // buttonGridSingleStep
            // 
            this.buttonGridSingleStep.Location = new System.Drawing.Point(40, 43);
            this.buttonGridSingleStep.Name = "buttonGridSingleStep";
            this.buttonGridSingleStep.Size = new System.Drawing.Size(94, 23);
            this.buttonGridSingleStep.TabIndex = 20;
            this.buttonGridSingleStep.Text = "Single Step";
            this.buttonGridSingleStep.UseVisualStyleBackColor = true;
            this.buttonGridSingleStep.Click += new System.EventHandler(this.buttonGridSingleStep_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1100, 727);
            this.Controls.Add(this.groupBoxStringSequencer);
            this.Controls.Add(this.groupBoxSingleString);
            this.Controls.Add(this.DataGridView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "OBDAVIO Pump Commander";
            this.groupBoxSingleString.ResumeLayout(false);
            this.groupBoxSingleString.PerformLayout();
            this.groupBoxFile.ResumeLayout(false);
            this.groupBoxFile.PerformLayout();
            this.groupBoxEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).EndInit();
            this.groupBoxStringSequencer.ResumeLayout(false);
            this.groupBoxExecution.ResumeLayout(false);
            this.groupBoxExecution.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.GroupBox groupBoxSingleString;
        private System.Windows.Forms.CheckBox checkBoxAutoRun;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonSendString;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxStatus;
        private System.Windows.Forms.TextBox textBoxCmdString;
        private System.Windows.Forms.CheckBox checkBoxStopOnError;
        private System.Windows.Forms.Button buttonStartGrid;
        private System.Windows.Forms.CheckBox checkBoxLoopForever;
        private System.Windows.Forms.Button buttonFileOpen;
        private System.Windows.Forms.Button buttonFileSaveAs;
        private System.Windows.Forms.Button buttonFileSave;
        private System.Windows.Forms.GroupBox groupBoxFile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.Button buttonStopGrid;
        private System.Windows.Forms.Button buttonTerminate;
        private System.Windows.Forms.Button buttonAddRow;
        private System.Windows.Forms.GroupBox groupBoxEdit;
        private System.Windows.Forms.Button buttonDeleteRow;
        private System.Windows.Forms.Button buttonSetUpCom;
        private System.Windows.Forms.DataGridView DataGridView;
        private System.Windows.Forms.GroupBox groupBoxStringSequencer;
        private System.Windows.Forms.GroupBox groupBoxExecution;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Button buttonGridSingleStep;
        private System.Windows.Forms.Button buttonGridTerminate;
    }
}
