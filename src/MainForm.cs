/*
 * Main window that sends command strings to serial devices, either one typed string or a grid of
 * script rows. At start-up it reads a comma-separated setup file (port, baud rate, address, script
 * path), writing defaults when that fails, and loads the script into a BindingList bound to the
 * grid. Each command goes into the shared comDevice and is sent on a BackgroundWorker; the
 * completion handler marks the result and calls GridRunNextRow, which sends the next row while
 * m_runGrid is set. The handlers share m_row, m_runGrid, m_singleCmd and the loop counters and
 * rely on one command being in flight at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Threading;

namespace GartaRel
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// One setup dialog serves the whole program; the constructor hands it comDevice, and its
        /// SendStrPollForDone does the sending from the worker thread.
        /// </summary>
        static FormComSetup formComSetup = new FormComSetup();
        /// <summary>
        /// Shared command record: the UI thread fills CmdStr, DevAddr and Cancel before starting
        /// the worker, and the completion handler reads Resp and Execption after it ends.
        /// </summary>
        static ComDevice comDevice = new ComDevice();
        /// <summary>
        /// Script rows in grid order and the grid's DataSource, so an index here is also a
        /// DataGridView row index.
        /// </summary>
        BindingList<DataGrid> dataGrid = new BindingList<DataGrid>();

        /// <summary>
        /// Held open with FileShare.None, so the setup file stays locked to this program while
        /// open; UpdateSetupFile leaves it open again after each rewrite.
        /// </summary>
        static FileStream setupFile = null;
        const byte COMMA = 0x2c;        // Ascii ","  comma
        /// <summary>
        /// Line length limit used by ParseScriptFile; MAX_NUM_LINES caps how many rows one load
        /// keeps.
        /// </summary>
        const int MAX_CHAR_LINE = 200;
        const int MAX_NUM_LINES = 300;
        /// <summary>
        /// Set by Send String and Terminate so the completion handler updates the status box
        /// instead of a grid row; that handler clears it.
        /// </summary>
        private bool m_singleCmd = false;
        /// <summary>
        /// Zero-based index of the row being sent or, when idle, the row the next single step or
        /// insert starts from.
        /// </summary>
        private int m_row = 0;
        /// <summary>
        /// Laps left for the active LOOP row; m_looping marks that the count has been loaded, so
        /// later visits to the same row only count down.
        /// </summary>
        private int m_loops = 0;
        bool m_looping = false;
        /// <summary>
        /// True while the sequence runs; Stop, a TR reply or Stop On Error clear it, and
        /// GridRunNextRow sends another row only while it is set.
        /// </summary>
        private bool m_runGrid = false;
        /// <summary>
        /// Column indexes into DataGridView, matching the order in which the constructor adds the
        /// columns.
        /// </summary>
        const int CMD_COLUMN = 1;
        const int STATUS_COLUMN = 4;
        const int RESPONSE_COLUMN = 5;

        const string SCRIPT_FILE_DEFAULT = "C3000Demo.txt";
        const string SETUP_FILE_DEFAULT = "OBDAVIOSetup.ini";

        /// <summary>
        /// Path of the current script; UpdateSetupFile writes it as the last setup field and Save
        /// writes the grid to it.
        /// </summary>
        static string m_scriptFile; 
        static string setUpFileDir;
        static string scriptFileDir;

        public MainForm()
        {
            InitializeComponent();
            formComSetup.SetComDevice(comDevice);
            setUpFileDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments);		// getur e.g. return "C:\Users\Public\Documents"
            scriptFileDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments);	// getur e.g. return "C:\Users\Public\Documents"

            // Open setup config file and parse
            try
            {
                // FileMode.Open needs the file to exist. A missing file falls to the general
                // catch, where the defaults are written and the file reopened at position 0, so
                // the reads below get COM1, 9600, 1 and the default script path back.
                setupFile = new FileStream(Path.Combine(setUpFileDir, SETUP_FILE_DEFAULT), FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (UnauthorizedAccessException)
            {
                // Here the parse is skipped and the dialog keeps the default values set by
                // SetupForm2Default.
                MessageBox.Show("Setup.dfm file Unauthorized Access Exception", "OBDAVIO Pump Commander",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                SetupForm2Default();
                goto SetupRead;
            }
            catch (Exception)
            {
                SetupForm2Default();
            }

            // Get COM port
            string temp;
            // Each field goes to the dialog as it is read; a missing field resets all four
            // settings to defaults and skips the rest of the parse.
            if ((temp = GetNextLine()) != null)
            {
                formComSetup.SetComPort(temp);
            }
            else {
                SetupForm2Default();
                goto SetupRead;
            }

            // Get Baud rate
            temp = GetNextLine();
            if (temp != null)
            {
                formComSetup.SetBaudRate(temp);
            }
            else {
                SetupForm2Default();
                goto SetupRead;
            }

            // Get Device Address
            temp = GetNextLine();
            if (temp != null)
            {
                formComSetup.SetDevAddr(temp);
            }
            else {
                SetupForm2Default();
                goto SetupRead;
            }

            temp = GetNextLine();
            if (temp != null)
            {
                FileStream scriptFile = null;
                // The box and m_scriptFile take the path before it is opened, so a failed open
                // still shows which path was tried.
                textBoxFileName.Text = temp;
                m_scriptFile = temp;
                try
                {
                    // Attributes such as read-only are cleared first; a missing file throws here
                    // and lands in the catch.
                    System.IO.File.SetAttributes(textBoxFileName.Text, FileAttributes.Normal);
                    scriptFile = new FileStream(textBoxFileName.Text, FileMode.Open, FileAccess.Read, FileShare.None);
                    ParseScriptFile(scriptFile);
                }
                catch (Exception)
                {
                    // m_scriptFile still holds the path, so a later Save writes there even though
                    // the box now shows the error text.
                    textBoxFileName.Text += ",File not found";
                    textBoxFileName.BackColor = Color.Red;
                    if (scriptFile != null) { scriptFile.Close(); }
                }
            }
            else
            {
                SetupForm2Default();
                goto SetupRead;
            }

            // A bad or unreadable setup file skips the rest of the parse, but not the set-up below.
        SetupRead:
            if (setupFile != null) setupFile.Close(); // Without this close the setup file locks

            // Runs after the port, baud rate and address have been set, from the file or from
            // defaults, on every path through the constructor.
            formComSetup.InitDeviceCom();

            // Set up Data Grid
            DataGridView.AutoGenerateColumns = false;   // Turn off automatic column creation
            // Columns are built by hand and bound by DataPropertyName to the DataGrid properties;
            // Row and Status are read-only because the code sets them.
            DataGridViewTextBoxColumn Row = new DataGridViewTextBoxColumn();
            Row.DataPropertyName = "Row";
            Row.HeaderText = "Row";
            Row.Width = 50;
            Row.ReadOnly = true;
            DataGridViewTextBoxColumn CmdStr = new DataGridViewTextBoxColumn();
            CmdStr.DataPropertyName = "CmdStr";
            CmdStr.HeaderText = "Command String";
            CmdStr.Width = 300;
            DataGridViewTextBoxColumn Addr = new DataGridViewTextBoxColumn();
            Addr.DataPropertyName = "Addr";
            Addr.HeaderText = "Addr";
            Addr.Width = 50;
            DataGridViewTextBoxColumn Comment = new DataGridViewTextBoxColumn();
            Comment.DataPropertyName = "Comment";
            Comment.HeaderText = "Comment";
            Comment.Width = 300;
            DataGridViewTextBoxColumn Status = new DataGridViewTextBoxColumn();
            Status.DataPropertyName = "Status";
            Status.HeaderText = "Status";
            Status.Width = 50;
            Status.ReadOnly = true;
            DataGridViewTextBoxColumn Response = new DataGridViewTextBoxColumn();
            Response.DataPropertyName = "Response";
            Response.HeaderText = "Response";
            Response.Width = 300;
            // Added in this order so CMD_COLUMN, STATUS_COLUMN and RESPONSE_COLUMN point at the
            // right cells.
            DataGridView.Columns.Add(Row);
            DataGridView.Columns.Add(CmdStr);
            DataGridView.Columns.Add(Addr);
            DataGridView.Columns.Add(Comment);
            DataGridView.Columns.Add(Status);
            DataGridView.Columns.Add(Response);
            dataGrid.AllowEdit = true;
            // Once bound, Add, Insert and RemoveAt on dataGrid change the rows the grid shows.
            DataGridView.DataSource = dataGrid;
            
            m_runGrid = false;
            m_looping = false;
        }

        /// <summary>
        /// Resets the dialog and script path to defaults and rewrites the setup file with them,
        /// which also reopens setupFile at its start.
        /// </summary>
        private void SetupForm2Default()
        {
            // Initaize Com port dialog to default values
            formComSetup.SetComPort("COM1");
            formComSetup.SetBaudRate("9600");
            formComSetup.SetDevAddr("1");

            // Gives the same path as the Path.Combine in UpdateSetupFile when the folder has no
            // trailing backslash.
            m_scriptFile = scriptFileDir;
            m_scriptFile += "\\";
            m_scriptFile += SCRIPT_FILE_DEFAULT;

            UpdateSetupFile();
        }

        /******************************************
         * Read bytes until word is fully recived *
         ******************************************/
        private string GetNextLine()
        {  
            // Setup fields are comma-separated: port, baud rate, device address, then the script
            // path, which ends at end of file, e.g. "COM3,9600,1,C:\x.txt". A field is cut at 260
            // bytes (MAX_PATH), and any rest comes back from the next call. An empty field or end
            // of file returns null, which the constructor treats as a bad file and answers by
            // restoring defaults.
            string line = null;
            int i = 0;
            const int length = 260;
            int temp = 0;

    		while(i<length)
            {
                i++;    // Length is max size only
                temp = setupFile.ReadByte();
                if((temp == -1)||(temp == COMMA))
                    break;
                line += ((char) temp);
            }
            return line;
        }

        /// <summary>
        /// Rewrites the setup file from the dialog's current values and m_scriptFile in the comma
        /// format GetNextLine reads, then reopens it and leaves it open. A failed create shows a
        /// message and returns.
        /// </summary>
        public static void UpdateSetupFile()
        {
            // The held handle must be closed first, or the FileShare.None stream below could not
            // open the same file.
            if (setupFile != null) setupFile.Close();

            try
            {
	            setupFile = new FileStream(Path.Combine(setUpFileDir, SETUP_FILE_DEFAULT), FileMode.Create,FileAccess.ReadWrite, FileShare.None);
            }
	        catch(UnauthorizedAccessException)
	        {
		        MessageBox.Show("Setup.dfm file Unauthorized Access Exception", "OBDAVIO Pump Commander",
			        MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
		        return;
	        }
	        catch(Exception)
	        {
		        MessageBox.Show("Setup.dfm file Create Execption", "OBDAVIO Pump Commander",
			        MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
		        return;
	        }

            // Writes e.g. COM1,9600,1,C:\Users\Public\Documents\C3000Demo.txt; ASCII encoding
            // turns any non-ASCII path character into a question mark.
            byte[] token = System.Text.Encoding.ASCII.GetBytes(formComSetup.GetComPort());
            setupFile.Write(token,0,token.Length); // Write Com Port
            setupFile.WriteByte(COMMA);

            // Write Baud Rate
            token =  System.Text.Encoding.ASCII.GetBytes(formComSetup.GetBaudRate().ToString());
            setupFile.Write(token,0, token.Length);
            setupFile.WriteByte(COMMA);

            token = System.Text.Encoding.ASCII.GetBytes(formComSetup.GetDevAddr());
            setupFile.Write(token,0,token.Length); // Write Device Addr
            setupFile.WriteByte(COMMA);

            if (m_scriptFile == null)
            {
                m_scriptFile = Path.Combine(scriptFileDir, SCRIPT_FILE_DEFAULT);
            }
            // No comma follows the path, so GetNextLine's fourth read ends at end of file.
            token = System.Text.Encoding.ASCII.GetBytes(m_scriptFile);
            setupFile.Write(token, 0, token.Length); // Write Script File Name

            setupFile.Close();
	        try
	        {
		        // Reopened at position 0, so a constructor that reached here through
		        // SetupForm2Default reads back what was just written.
		        setupFile = new FileStream( Path.Combine(setUpFileDir, SETUP_FILE_DEFAULT), 
			        FileMode.Open, FileAccess.ReadWrite, FileShare.None );
	        }
 	        catch(Exception)
	        {
		        MessageBox.Show("Setup.dfm file Open Execption", "OBDAVIO Pump Commander",
			        MessageBoxButtons.OKCancel,MessageBoxIcon.Asterisk);
	        }
        }

        /********************************************
         * Pops up Communication setup dialog box  *
         ********************************************/
        private void buttonSetupCom_Click(object sender, EventArgs e)
        {
            formComSetup.Show();
            formComSetup.TopMost = true;
        }

        /*******************************************
         * Send the command string to pump control *
         *******************************************/
        private void buttonSendString_Click(object sender, EventArgs e)
        {
            // These controls stay disabled until the completion handler's single-command branch
            // turns them back on.
            buttonSendString.Enabled = false;
            buttonTerminate.Enabled = true;
            groupBoxExecution.Enabled = false;
            string sendString = textBoxCmdString.Text;
            m_singleCmd = true;

            if (sendString != null)
            {
                textBoxStatus.Text = "Busy";
                textBoxStatus.BackColor = Color.Yellow;
                // With Auto Add checked an R is appended, e.g. the default Z is sent as ZR.
                if(checkBoxAutoRun.Checked) { sendString += 'R'; }
                comDevice.CmdStr = sendString;
                // A typed string has no row address, so DevAddr is set to null rather than one of
                // the characters DataGridSendString maps.
                comDevice.DevAddr = null;
                backgroundWorker.RunWorkerAsync();
            }
        }

        /*******************************************
         * Terminate        *
         *******************************************/
        private void buttonTerminate_Click(object sender, EventArgs e)
        {
            // Setting m_singleCmd makes the TR result show in the status box, not in a grid row.
            m_singleCmd = true;
            buttonGridTerminate_Click(sender,e);
        }

        /// <summary>
        /// Terminate has two routes: a running command is cancelled and the completion handler then
        /// sends TR, or with the worker idle TR is sent at once. Either way it goes to the general
        /// call address _.
        /// </summary>
        private void buttonGridTerminate_Click(object sender, EventArgs e)
        {

            if(backgroundWorker.IsBusy)
            {
                // cancel background worker 
                backgroundWorker.CancelAsync();
                // comDevice.Cancel is the flag the completion handler checks; it is set along with
                // CancelAsync.
                comDevice.Cancel = true;
            }
            else
            {
                comDevice.CmdStr = "TR";        // terminate
                comDevice.DevAddr = "_";        // Use general call address
                backgroundWorker.RunWorkerAsync();
            }
        }

        /*******************************************
         * The backgroundWorker starts here and     *
         * runs until the pump commands are finished *
         *******************************************/
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and must not touch controls; the send routine works on the
            // comDevice fields set before RunWorkerAsync.
            formComSetup.SendStrPollForDone();
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled command is followed at once by TR; this handler runs again when that
            // finishes and then takes one of the branches below with CmdStr TR.
            if (comDevice.Cancel)
            {
                comDevice.Cancel = false;
                comDevice.CmdStr = "TR";        // terminate
                comDevice.DevAddr = "_";        // Use general call
                backgroundWorker.RunWorkerAsync();
                return;
            }
            // Send String and Terminate results go to the status box and end here without moving
            // m_row.
            if (m_singleCmd)
            {
                m_singleCmd = false;
                buttonSendString.Enabled = true;
                buttonGridSingleStep.Enabled = true;
                groupBoxEdit.Enabled = true;
                groupBoxFile.Enabled = true;
                groupBoxExecution.Enabled = true;
                if (!comDevice.Execption)
                {
                    if (comDevice.CmdStr == "TR")
                    {
                        textBoxStatus.Text = "Terminated";
                        comDevice.DevAddr = null;
                        textBoxStatus.BackColor = Color.Green;
                    }
                    else
                    {
                        // A reply starting with OK counts as success; anything else is shown in
                        // red as received.
                        if (comDevice.Resp.Substring(0, 2) == "OK")
                        {
                            textBoxStatus.Text = comDevice.Resp;
                            textBoxStatus.BackColor = Color.Green;
                        }
                        else
                        {
                            textBoxStatus.Text = comDevice.Resp;
                            textBoxStatus.BackColor = Color.Red;
                        }
                    }
                } else
                {
                    textBoxStatus.Text = "Fail";
                    textBoxStatus.BackColor = Color.Red;
                    // After a communication failure the setup dialog is brought up so the port
                    // settings can be checked.
                    formComSetup.Show();
                    formComSetup.TopMost = true;
                }
                return;
            }

            // Grid result: the row at m_row is marked from the outcome, and Stop On Error decides
            // whether m_runGrid is cleared before GridRunNextRow.
            if (comDevice.Execption)
            {
                dataGrid[m_row].Status = "Fail";
                DataGridView.Rows[m_row].DefaultCellStyle.BackColor = Color.Red;
                dataGrid[m_row].Response = "Com Failure";
                if (checkBoxStopOnError.Checked) { m_runGrid = false; }
            } else if (comDevice.CmdStr == "TR")
		    {
                // A TR sent from Terminate during a run lands on the current row and ends the
                // sequence.
                dataGrid[m_row].Status = "OK";
			    dataGrid[m_row].Response = "Terminated";
                DataGridView.Rows[m_row].DefaultCellStyle.BackColor = Color.White;
                m_runGrid = false;  // stop any scripts
            } 
            else
            {
                // check for OK response
                if (comDevice.Resp.Substring(0, 2) != "OK")
                {
                    dataGrid[m_row].Status = "Fail";
                    dataGrid[m_row].Response = comDevice.Resp;
                    DataGridView.Rows[m_row].DefaultCellStyle.BackColor = Color.Red;
                    if (checkBoxStopOnError.Checked) { m_runGrid = false; }
                } else
                {
                    // remove OK response
                    if (comDevice.Resp.Length > 3)
                    {
                        // Strips the OK prefix and its separator, e.g. OK 250 leaves 250. Resp
                        // keeps the stripped value, which a following VERIFY row compares against.
                        comDevice.Resp = comDevice.Resp.Substring(3, comDevice.Resp.Length- 3);
                        dataGrid[m_row].Response = comDevice.Resp;
                    }
                    dataGrid[m_row].Status = "OK";
                    DataGridView.Rows[m_row].DefaultCellStyle.BackColor = Color.White;
                }
            }
            
            // Reached in every grid case, so a failure without Stop On Error still goes on to the
            // next row.
            GridRunNextRow();
        }

        /// <summary>
        /// While running, sends the next row or, past the last, returns to the top and, with Repeat
        /// Forever checked, clears results and starts again. When not running it only moves m_row
        /// down one, wrapping to 0, so the next single step takes the following row; with 3 rows,
        /// m_row 2 goes to 0.
        /// </summary>
        private void GridRunNextRow()
        {
            if (m_runGrid)
            {
                if (m_row < (dataGrid.Count() - 1))
                {
                    m_row += 1;
                    DataGridSendString();
                }
                else  // Done
                {
                    m_runGrid = false;
                    DataGridView.CurrentCell = DataGridView.Rows[0].Cells[0]; // set current cell back to the top
                    m_row = 0;

                    if (checkBoxLoopForever.Checked)
                    {
                        m_runGrid = true;
                        // clear previons execution
                        for (int i = 0; i < dataGrid.Count();)
                        {
                            dataGrid[i].Status = "";
                            dataGrid[i].Response = "";
                            DataGridView.Rows[i++].DefaultCellStyle.BackColor = Color.White;
                        }
                        DataGridSendString();
                    }
                }
            } else
            {
                if (m_row < (dataGrid.Count() - 1))
                {
                    m_row += 1;
                }
                else  // Done
                {
                    m_row = 0;
                }
                DataGridView.CurrentCell = DataGridView.Rows[m_row].Cells[0]; // set current cell back to the top
            }

            // Once not running, whether from Stop, the end of the list or an error, the controls
            // disabled at start come back.
            if (!m_runGrid)
            {
                buttonStartGrid.Enabled = true;
                buttonSendString.Enabled = true;
                buttonGridSingleStep.Enabled = true;
                buttonGridTerminate.Enabled = false;
                buttonStopGrid.Enabled = false;
                groupBoxEdit.Enabled = true;
                groupBoxFile.Enabled = true;
            }
        }

        private void textBoxCmdString_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) in the command box acts as the Send String button.
            if (e.KeyChar == 13)
            {
                buttonSendString_Click(sender, e);
            }
        }

        private void buttonSetUpCom_Click_1(object sender, EventArgs e)
        {
            // Show keeps the dialog modeless so the main window stays usable; TopMost keeps it in
            // front.
            formComSetup.Show();
            formComSetup.TopMost = true;
        }

        private void buttonStartExec_Click(object sender, EventArgs e)
        {
            // Clear any previous executions
            buttonStartGrid.Enabled = false;
            buttonSendString.Enabled = false;
            buttonGridSingleStep.Enabled = false;
            buttonStopGrid.Enabled = true;
            buttonGridTerminate.Enabled = true;
            groupBoxEdit.Enabled = false;
            groupBoxFile.Enabled = false;
            // Sequence state is reset before the first send: results cleared, m_row at the top and
            // no LOOP count loaded.
            m_runGrid = true;
            m_singleCmd = false;
            for (int i = 0; i < dataGrid.Count();) 
            {
                dataGrid[i].Status = "";
                dataGrid[i].Response = "";
                DataGridView.Rows[i++].DefaultCellStyle.BackColor = Color.White;
            }
            m_row = 0;
            m_loops = 0;
            m_looping = false;
            DataGridSendString();
        }

        /// <summary>
        /// Sends the row at m_row or carries out a quoted special row. Normal rows are marked Busy
        /// and started on the worker, and the sequence continues from the completion handler;
        /// special rows finish here and call GridRunNextRow themselves.
        /// </summary>
        private void DataGridSendString()
        {
            DataGridView.CurrentCell = DataGridView.Rows[m_row].Cells[0]; // show whats happening
            string sendString = dataGrid[m_row].CmdStr;
            string addr = dataGrid[m_row].Addr;

            // A row with no address is marked failed and nothing is sent.
            if (addr == null) 
            {
                dataGrid[m_row].Status = "Fail";
                dataGrid[m_row].Response = "Invalid Device Addr";
                DataGridView.Rows[m_row].DefaultCellStyle.BackColor = Color.Red;
                return;
            }

            // Nothing is sent while the worker is busy or the command cell is null.
            if ((sendString != null) && (!backgroundWorker.IsBusy))
            {
                // A leading double quote marks a special command such as "LOOP 2 3" or "VERIFY
                // 250"; it is upper-cased and split on space, comma or semicolon.
                if (sendString.StartsWith("\""))
                {
                    sendString = sendString.ToUpper();
                    sendString = sendString.TrimStart('\"');
                    sendString = sendString.TrimEnd('\"');
                    string[] t = sendString.Split(' ', ',', ';');
                    if (t[0] == "LOOP")
                    {
                        // LOOP takes a one-based target row and a lap count; the target must be
                        // from 1 to one less than the row count, so with 5 rows targets 1 to 4 are
                        // accepted.
                        if ((Convert.ToInt32(t[1]) >= dataGrid.Count()) ||
                            (Convert.ToInt32(t[1]) < 1))
                        {
                            dataGrid[m_row].Status = "Fail";
                            dataGrid[m_row].Response = "Invalid Row";
                            DataGridView.Rows[m_row].DefaultCellStyle.BackColor = Color.Red;
                            return;
                        }
                        else
                        {
                            if (!m_looping)
                            {
                                m_loops = Convert.ToInt32(t[2]);
                                m_looping = true;
                            }
                            // Example with "LOOP 2 3" in row 5: the first visit loads 3, and
                            // visits with 3, 2 and 1 left jump back to row 2, so rows 2 to 4 run
                            // four times in all. On the fourth visit the count is 0, looping ends
                            // and the run moves past the LOOP row.
                            if (m_loops-- > 0)  // go for another lap
                            {
                                // The target is one-based, so row 2 means index 1; that row's
                                // command and address are then sent below in place of the LOOP
                                // row.
                                m_row = Convert.ToInt32(t[1]);
                                m_row--;
                                DataGridView.CurrentCell = DataGridView.Rows[m_row].Cells[0]; // set current cell back to the top
                                sendString = dataGrid[m_row].CmdStr;
                                addr = dataGrid[m_row].Addr.ToString();
                            }
                            else // end of looping
                            {
                                m_looping = false;
                                GridRunNextRow();
                                return;
                            }
                        }
                    } else if (t[0] == "VERIFY")
                    {
                        // VERIFY sends nothing; it compares the last reply, trimmed and as left by
                        // the completion handler, against the upper-cased operand, so a reply of
                        // 250 matches "VERIFY 250".
                        if((comDevice.Resp != null) && (comDevice.Resp.Trim() == t[1]))
                        {
                            dataGrid[m_row].Status = "OK";
                            GridRunNextRow();
                            return; // Pop out of send, to keep go directly to next line in false path below
                        } else 
                        {
                            dataGrid[m_row].Status = "Fail";
                            DataGridView.Rows[m_row].DefaultCellStyle.BackColor = Color.Red;
                            dataGrid[m_row].Response = "Response ( ";
                            dataGrid[m_row].Response += comDevice.Resp;
                            dataGrid[m_row].Response += " ) mismatch";
                            if (checkBoxStopOnError.Checked) 
                            { 
                                m_runGrid = false; 
                            }
                            // A mismatch goes on like a failed command: the run stops only with Stop
                            // On Error checked, and the controls come back once it has stopped.
                            GridRunNextRow();
                            return;
                        }
                    }
                    else 
                    {
                        // Any other quoted word fails the row and re-enables Start and Send
                        // String; the sequence does not go on from here.
                        dataGrid[m_row].Status = "Fail";
                        dataGrid[m_row].Response = "Invalid Special Command";
                        DataGridView.Rows[m_row].DefaultCellStyle.BackColor = Color.Red;
                        buttonStartGrid.Enabled = true;
                        buttonStopGrid.Enabled = false;
                        buttonSendString.Enabled = true;
                        buttonGridTerminate.Enabled = false;
                        return;
                    }
                }

                // Status is set on the item and the cell so the row shows Busy, an empty response
                // and yellow before the worker starts.
                dataGrid[m_row].Status = "Busy";
                DataGridView.Rows[m_row].Cells[STATUS_COLUMN].Value = "Busy"; 
                DataGridView.Rows[m_row].Cells[RESPONSE_COLUMN].Value = "";
                DataGridView.Rows[m_row].DefaultCellStyle.BackColor = Color.Yellow;
                comDevice.CmdStr = sendString;
                
                // Addresses 10 to 15, or A to F in either case, become the characters after 9 in
                // ASCII, colon through question mark, so each address is one character; other
                // values such as 3 pass unchanged.
                if ((addr.ToUpper() == "A") || (addr == "10"))
                { comDevice.DevAddr = ":"; }
                else if((addr.ToUpper() == "B") || (addr == "11"))
                { comDevice.DevAddr = ";"; }
                else if((addr.ToUpper() == "C") || (addr == "12"))
                { comDevice.DevAddr = "<"; }
                else if((addr.ToUpper() == "D") || (addr == "13"))
                { comDevice.DevAddr = "="; }
                else if((addr.ToUpper() == "E") || (addr == "14"))
                { comDevice.DevAddr = ">"; }
                else if ((addr.ToUpper() == "F") || (addr == "15"))
                { comDevice.DevAddr = "?"; }
                else comDevice.DevAddr = addr;

                backgroundWorker.RunWorkerAsync();
            }
        }

        private void DataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Single Step, Insert Row and the sequencer all start from m_row. A header click has no
            // row.
            if (e.RowIndex >= 0) m_row = e.RowIndex;
        }

        // Double click single steps OS
        private void DataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click in the Command String column sends just that row; with m_runGrid
            // false, its completion moves m_row on one and re-enables the controls.
            if ((e.ColumnIndex == CMD_COLUMN) && (e.RowIndex >= 0))
            {
                m_loops = 0;
                m_row = e.RowIndex;
                buttonSendString.Enabled = false;
                buttonGridSingleStep.Enabled = false;
                groupBoxEdit.Enabled = false;
                groupBoxFile.Enabled = false;
                DataGridSendString();
            }
        }

        private void buttonGridSingleStep_Click(object sender, EventArgs e)
        {
           // Sends the row at m_row; the completion handler then advances m_row, so repeated
           // clicks walk down the grid and wrap to the top.
           m_loops = 0;
           buttonSendString.Enabled = false;
           buttonGridSingleStep.Enabled = false;
           buttonStartGrid.Enabled = false;
           groupBoxEdit.Enabled = false;
           groupBoxFile.Enabled = false;
           DataGridSendString();
        }

        /// <summary>
        /// Blocks the calling thread; on the UI thread the window stops responding for that time.
        /// </summary>
        private void DelayMS(int ms)
        {
            Thread.Sleep(ms);
        }

        /// <summary>
        /// Only clears the flag: the command in flight finishes, and its completion takes the
        /// not-running path, advancing m_row and restoring the controls.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            m_runGrid = false;
        }

        private void buttonFileOpen_Click(object sender, EventArgs e)
        {
            bool exception = false;
            FileStream textFile = null;
            // A new local dialog is used here, not the designer's openFileDialog field.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = scriptFileDir;
            openFileDialog.Filter = "text files (*.txt)|*.txt";
            openFileDialog.FilterIndex = 2;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.CheckFileExists = false;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					textFile = new FileStream(openFileDialog.FileName, FileMode.Open, 
                        FileAccess.Read, FileShare.None );
                    textBoxFileName.Text = openFileDialog.FileName;
                    m_scriptFile = textBoxFileName.Text;
                    textBoxFileName.BackColor = Color.White;
					// ParseScriptFile empties the grid before reading and closes the stream; a bad
					// row number throws into the catch below, which can leave the rows read so
					// far.
					ParseScriptFile(textFile);
					
				}
				catch(Exception)
				{
					// m_scriptFile may already hold the new path here; only the setup file rewrite
					// is skipped.
					exception = true;
                    textBoxFileName.Text = "File format error";
                    textBoxFileName.BackColor = Color.Red;
					if( textFile != null ) { textFile.Close(); }
				}
			}
			// Also runs when the dialog is cancelled, rewriting the setup file with the unchanged
			// settings.
			if( !exception ) 
			{
				UpdateSetupFile();
			}

        }

        private void buttonFileSave_Click(object sender, EventArgs e)
        {
            FileStream textFile = null;
			try
			{
                // The box may hold an error message, so the path comes from m_scriptFile.
                textFile = new FileStream( m_scriptFile, FileMode.Create, 
                    FileAccess.ReadWrite, FileShare.None );
				WriteDataGridToFile(textFile);
			}
			catch(Exception)
			{
                textBoxFileName.Text = "File Write Error";
                textBoxFileName.BackColor = Color.Red;
				if( textFile != null ) { textFile.Close(); }
				return;
			}
			if( textFile != null ) { textFile.Close(); }
            textBoxFileName.Text = m_scriptFile;
            textBoxFileName.BackColor = Color.White;
        }

        private void buttonFileSaveAs_Click(object sender, EventArgs e)
        {
            FileStream textFile = null;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = scriptFileDir;
            saveFileDialog.Filter = "text files (*.txt)|*.txt";
            saveFileDialog.FilterIndex = 2;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.CheckFileExists = false;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
                    textFile = new FileStream( saveFileDialog.FileName, FileMode.Create, 
                        FileAccess.ReadWrite, FileShare.None );
					WriteDataGridToFile(textFile);
				}
				catch(Exception)
				{
                    textBoxFileName.Text = "File Write Error";
					textBoxFileName.BackColor = Color.Red;
					if( textFile != null ) { textFile.Close(); }
					return;
				}
				if( textFile != null ) 
				{
                    // The new path becomes the current script and goes into the setup file only
                    // after the write succeeded.
                    m_scriptFile = saveFileDialog.FileName;
                    UpdateSetupFile();
                    textBoxFileName.Text = saveFileDialog.FileName;
					textBoxFileName.BackColor = Color.White;
					textFile.Close(); 
				}
			}
        }
        
        /// <summary>
        /// Writes one line per row in the tab-separated form ParseScriptFile reads: number, command
        /// after a backquote, address and comment, each followed by two tabs, then CR LF. Row 1
        /// with ZR, 1 and init gives 1, two tabs, `ZR, two tabs, 1, two tabs, init, two tabs, CR
        /// LF.
        /// </summary>
        private void WriteDataGridToFile(FileStream file)
        {

            byte[] line = new byte[MAX_CHAR_LINE];
            for (int i = 0; i < dataGrid.Count(); i++)
            {
                int row = i + 1;
                // The number written is the list position plus one, not the row's Row value.
                line = System.Text.Encoding.ASCII.GetBytes(row.ToString());
                file.Write(line, 0, line.Length);
                file.WriteByte(0x09);   // tab
                file.WriteByte(0x09);   // tab

                file.WriteByte(0x60);   // `
                line = System.Text.Encoding.ASCII.GetBytes(dataGrid[i].CmdStr);
                file.Write(line, 0, line.Length);
                file.WriteByte(0x09);   // tab
                file.WriteByte(0x09);   // tab

                line = System.Text.Encoding.ASCII.GetBytes(dataGrid[i].Addr.ToString());
                file.Write(line, 0, line.Length);
                file.WriteByte(0x09);   // tab
                file.WriteByte(0x09);   // tab

                line = System.Text.Encoding.ASCII.GetBytes(dataGrid[i].Comment);
                file.Write(line, 0, line.Length);
                file.WriteByte(0x09);   // tab
                file.WriteByte(0x09);   // tab

                file.WriteByte(0x0D);   // Cariage return
                file.WriteByte(0x0A);   // linefeed
            }

        }

        /// <summary>
        /// Replaces the grid with the rows of a script file and closes the file. Each line is read
        /// up to its CR, split on tabs, and its fields taken in order: row number, backquoted
        /// command, address, then an optional comment.
        /// </summary>
        private void ParseScriptFile(FileStream file)
        {
			int i = 0, row=0, data;
            // One extra slot because the read loop can store at index MAX_CHAR_LINE, so a line
            // holds up to 201 characters.
            char[] text = new char[MAX_CHAR_LINE + 1];
            bool eof = true;
            bool front = false;
            // These fields keep their values from one line to the next; each line overwrites only
            // those it finds.
            string c3000Cmd = "";
            string devAddr = "";
            string comment = "";

            while(dataGrid.Count()> 0) 
            {
                dataGrid.RemoveAt(0);
            }
            // Stops at end of file or once MAX_NUM_LINES rows are loaded.
            while((eof)&&(dataGrid.Count()<MAX_NUM_LINES)) 
            {
                i = 0;
            	for(;i<MAX_CHAR_LINE;i++)
				{
					text[i] = '\0';
				}
				i = 0;
				do
				{
					data = file.ReadByte();
                    if (data == -1)
                    {
                        // Characters on the line that hits end of file are not added, because eof
                        // is now false; a last line needs its CR to load.
                        eof = false;
                        break;
                    }
                    text[i] = (char)data;
                    if ((text[i] == '\r'))
                    {
                        break;
                    }
                }
                while (i++ < MAX_CHAR_LINE);
                
                if(eof) 
                { 
                    // Skips the LF of the CR LF pair that WriteDataGridToFile writes.
                    data = file.ReadByte(); // get rid of line feed char
                    string temp = new string(text);
                    // The buffer past the line is NULs, so a NUL ends the last field too.
                    string[] token = temp.Split('\t', '\n','\r','\0');
                    i = 0;

                    // Get Row index
                    while (i < token.GetLength(0))
                    {
                        if (token[i] != "") 
                        { 
                            // A first field that is not a number throws here; the callers catch it
                            // and report the file as bad.
                            row = Convert.ToInt32(token[i++]);
                            break;
                        }
                        i++;
                    }

                    // Get C3000 Command inside ` (back quote)
                    while (i < token.GetLength(0))
                    {
                        if (token[i] != "")
                        {
                            if ((token[i].Contains(((char)0x60))))  // "`" found indicates C3000 Command
                            {
                                // Substring(1) drops the leading backquote, so `ZR gives ZR.
                                c3000Cmd = token[i++].Substring(1);
                                break;
                            }
                        }
                        i++;
                    }

                    // Get Device Address
                    while (i < token.GetLength(0))
                    {
                        if (token[i] != "") 
                        {
                            devAddr = token[i++];
                            break;
                        }
                        i++;
                    }
                    
                    // Get Comment or empty line or NOOP line "//" or "*" or "%" or "#" or "~" or "!"
                    while (i < token.GetLength(0))
                    {
                        // A // token ends the line's fields and leaves comment unchanged.
                        if (token[i].StartsWith("//")) { front = true; break; }
                        if (token[i] != "")
                        {
                            // A token starting with ~ ! * # or % is skipped, and the next
                            // non-empty token, if any, becomes the comment in the loop below; e.g.
                            // #x then hello gives hello.
                            if ((token[i].StartsWith("~")) || (token[i].StartsWith("!")) ||
                                (token[i].StartsWith("*")) || (token[i].StartsWith("#")) ||
                                (token[i].StartsWith("%")))
                            {
                                // ignore comment
                                i++;
                                break;
                            }
                            else
                            {
                                comment = token[i];
                                front = true;
                                break;
                            }
                        }
                        i++;
                    }
                    if (!front)
                    {
                        while (i < token.GetLength(0))
                        {
                            if (token[i].StartsWith("//")) { break; }
                            if (token[i] != "")
                            {
                                comment = token[i];
                                break;
                            }
                            i++;
                        }
                    }
                    front = false;
                    
                    // Row comes from the file, not the position; Insert and Delete renumber later.
                    dataGrid.Add(new DataGrid(row, c3000Cmd, devAddr, comment, "", true, ""));

                }
            }
            // Closing here means callers do not close the stream after a successful parse.
            if(file != null) file.Close();
        }

        private void buttonAddRow_Click(object sender, EventArgs e)
        {
            // m_row follows the clicked row, so the new row goes in below it, or at the end, and
            // all rows are then renumbered from 1.
            m_row = Math.Min(m_row + 1, dataGrid.Count());
            // With 5 rows and m_row 2 the new row goes at index 3; with an empty grid it goes at
            // 0. New rows get address 1.
            dataGrid.Insert(m_row, new DataGrid(m_row, "", "1", "", "", true, ""));
            DataGridView.CurrentCell = DataGridView.Rows[m_row].Cells[0]; // Make current cell visiable
            ReNumberRows();
        }

        private void buttonDeleteRow_Click(object sender, EventArgs e)
        {
            if (dataGrid.Count() > 0)
            { 
                // The row removed is the one holding the current cell, not m_row.
                dataGrid.RemoveAt(DataGridView.CurrentCell.RowIndex);
                // With 3 rows and m_row 2, a delete leaves 2 rows and m_row 1.
                m_row = Math.Min(m_row, dataGrid.Count() - 1);  // the last row may be gone
                ReNumberRows();
            }
        }

        private void ReNumberRows()
        {
            int i = 0;
            while(i<dataGrid.Count())
            {
                // The index is read before ++i runs, so index 0 gets 1, index 1 gets 2, and so on.
                dataGrid[i].Row = ++i;
            }
        }
    }
}
