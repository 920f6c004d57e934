namespace GartaRel
{
    /// <summary>
    /// One script row, bound to a row of MainForm's grid through the column DataPropertyNames.
    /// </summary>
    public class DataGrid
    {
        public int Row { get; set; }
        public string CmdStr { get; set; }
        public string Addr { get; set; }
        public string Comment { get; set; }
        public string Status { get; set; }
        public string Response { get; set; }

        /// <summary>
        /// Every caller passes true for execute, and no column shows it, so it is not kept.
        /// </summary>
        public DataGrid(int row, string cmdStr, string addr, string comment, string status, bool execute, string response)
        {
            Row = row;
            CmdStr = cmdStr;
            Addr = addr;
            Comment = comment;
            Status = status;
            Response = response;
        }
    }
}
