using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace GartaRel
{
    /// <summary>
    /// The "Setup Comumication" dialog. It holds the port, baud rate and pump address, owns the
    /// serial port, and speaks the pump's protocol for MainForm's sends.
    /// </summary>
    public partial class FormComSetup : Form
    {
        const int READY = 0x20;         // Status bit: set when the pump is ready, clear when busy
        const int ERROR_CODE = 0x0F;    // Status bits 0 to 3: error code, 0 = none
        const string GENERAL_CALL = "_";

        SerialPort serialPort = new SerialPort();
        ComDevice comDevice;
        /// <summary>
        /// The pump address as last applied, kept apart from its text box because the worker
        /// thread reads it.
        /// </summary>
        string devAddr;

        public FormComSetup()
        {
            InitializeComponent();
            // The list is editable, so a port that is not listed, such as /dev/pts/3, can be typed.
            comboBoxComPort.Items.AddRange(SerialPort.GetPortNames());
            comboBoxBaudRate.SelectedItem = "9600";
        }

        public void SetComDevice(ComDevice device)
        {
            comDevice = device;
        }

        public void SetComPort(string port)
        {
            comboBoxComPort.Text = port;
        }

        public string GetComPort()
        {
            return comboBoxComPort.Text;
        }

        public void SetBaudRate(string baudRate)
        {
            // A rate that is not in the list leaves the selection as it is.
            comboBoxBaudRate.SelectedItem = baudRate;
        }

        public int GetBaudRate()
        {
            return Convert.ToInt32(comboBoxBaudRate.SelectedItem);
        }

        public void SetDevAddr(string addr)
        {
            textBoxDevAddr.Text = addr;
        }

        public string GetDevAddr()
        {
            return textBoxDevAddr.Text;
        }

        /********************************************
         * (Re)opens the serial port with the       *
         * dialog's port and baud rate              *
         ********************************************/
        public void InitDeviceCom()
        {
            devAddr = GetDevAddr();
            if (serialPort.IsOpen) { serialPort.Close(); }
            try
            {
                serialPort.PortName = GetComPort();
                serialPort.BaudRate = GetBaudRate();
                serialPort.ReadTimeout = 1000;
                serialPort.WriteTimeout = 1000;
                serialPort.Open();
            }
            catch (Exception)
            {
                // The port stays closed, and each send then reports its failure.
            }
        }

        /********************************************
         * Runs on MainForm's worker thread: sends  *
         * comDevice.CmdStr and polls until done    *
         ********************************************/
        public void SendStrPollForDone()
        {
            string addr = comDevice.DevAddr ?? devAddr;
            try
            {
                serialPort.DiscardInBuffer();
                SendFrame(addr, comDevice.CmdStr);
                comDevice.Resp = "OK";
                // Every pump acts on the general call, and none answers it.
                if (addr != GENERAL_CALL)
                {
                    string answer = ReadAnswer();
                    int status = answer[0];
                    while (((status & READY) == 0) && ((status & ERROR_CODE) == 0) && !comDevice.Cancel)
                    {
                        Thread.Sleep(100);
                        SendFrame(addr, "Q");
                        status = ReadAnswer()[0];
                    }
                    if ((status & ERROR_CODE) != 0)
                    {
                        comDevice.Resp = "Error " + (status & ERROR_CODE);
                    }
                    else if (answer.Length > 1)
                    {
                        comDevice.Resp = "OK " + answer.Substring(1);
                    }
                }
                comDevice.Execption = false;
            }
            catch (Exception)
            {
                comDevice.Execption = true;
            }
        }

        /// <summary>
        /// "/", the address character, the command string, CR.
        /// </summary>
        private void SendFrame(string addr, string cmdStr)
        {
            serialPort.Write("/" + addr + cmdStr + "\r");
        }

        /// <summary>
        /// Reads one answer, "/0", status byte, data, ETX, CR, LF, and returns the status byte
        /// followed by the data. No answer within ReadTimeout throws.
        /// </summary>
        private string ReadAnswer()
        {
            string answer = serialPort.ReadTo("\x03");
            serialPort.ReadTo("\n");
            return answer.Substring(answer.LastIndexOf("/0") + 2);
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            InitDeviceCom();
            MainForm.UpdateSetupFile();
            Hide();
        }

        private void FormComSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // MainForm shows this same instance again, so closing only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
