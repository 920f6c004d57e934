namespace GartaRel
{
    /// <summary>
    /// What one send carries between MainForm and FormComSetup: the command and address going
    /// out, and the result coming back from the worker thread.
    /// </summary>
    public class ComDevice
    {
        public string CmdStr;
        /// <summary>
        /// One address character; null sends to the pump address set in the setup dialog.
        /// </summary>
        public string DevAddr;
        /// <summary>
        /// Set on the UI thread while a send runs, read by the polling on the worker thread.
        /// </summary>
        public volatile bool Cancel;
        /// <summary>
        /// True when the last send got no answer: closed port, failed write or time out.
        /// </summary>
        public bool Execption;
        /// <summary>
        /// "OK", "OK " and the data the pump answered, or "Error n".
        /// </summary>
        public string Resp;
    }
}
