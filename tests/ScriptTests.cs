/*
 * Checks how MainForm reads and writes its setup file and script files, and how grid editing
 * renumbers rows, with no pump attached. The setup line holds port, baud rate, address and script
 * path separated by commas, and SetupFile closes MainForm's open handle before reading it. File
 * dialogs are answered through ClickChoosingFile, whose timer fills the dialog's name box and
 * presses Open or Save while the modal dialog runs.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GartaRel.Tests
{
    public class ScriptTests
    {
        [Fact]
        public void StartWithoutSetupFileWritesDefaults()
        {
            using (var h = new Harness())
            {
                h.Start();
                // With no setup file the defaults COM1, 9600 and address 1 are written back with a
                // script path that does not exist, so the name box reports it and the grid stays
                // empty.
                Assert.Equal("COM1,9600,1,\\C3000Demo.txt", h.SetupFile);
                Assert.Equal("\\C3000Demo.txt,File not found", h.Get<TextBox>("textBoxFileName").Text);
                Assert.Empty(h.Rows);
            }
            using (var h = new Harness())
            {
                File.WriteAllText("OBDAVIOSetup.ini", "COM7,,1,x.txt");    // an empty field
                h.Start();
                // A setup line with an empty field is replaced whole by the defaults, and the grid
                // still gets its six columns bound to the row list.
                Assert.Equal("COM1,9600,1,\\C3000Demo.txt", h.SetupFile);
                Assert.Equal(6, h.Grid.Columns.Count);
                Assert.Same(h.Rows, h.Grid.DataSource);
            }
        }

        [Fact]
        public void StartWithSetupFileRestoresDialogAndScript()
        {
            using (var h = new Harness())
            {
                // The first three setup fields fill the setup dialog, and the script's rows load
                // into both the row list and the grid.
                h.Start("COM7,19200,3", "ZR", "A100R");
                Assert.Equal("COM7", h.Setup.GetComPort());
                Assert.Equal(19200, h.Setup.GetBaudRate());
                Assert.Equal("3", h.Setup.GetDevAddr());
                Assert.Equal(new[] { "ZR", "A100R" }, h.Rows.Select(r => r.CmdStr));
                Assert.Equal(2, h.Grid.Rows.Count);
            }
            using (var h = new Harness())
            {
                // A script path under a folder name of 70 characters is expected whole in the file
                // name box.
                string script = Path.Combine(Directory.CreateDirectory(new string('d', 70)).FullName, "s.txt");
                File.WriteAllText(script, Harness.Script("ZR"));
                File.WriteAllText("OBDAVIOSetup.ini", "COM7,9600,1," + script);
                h.Start();
                Assert.Equal(script, h.Get<TextBox>("textBoxFileName").Text);
                Assert.Single(h.Rows);
            }
        }

        [Fact]
        public void OpenParsesFieldsRepeatsAndComments()
        {
            using (var h = new Harness())
            {
                h.Start();
                File.WriteAllText("hand.txt",
                    "1\t`ZR\t2\tprime\r\n" +
                    "2\t\t`A100R\r\n" +                       // lacks address and comment
                    "3\t`P5R\t3\t~ noted\tfill\r\n" +          // a ~ token is skipped
                    "4\t`D5R\t3\t// no comment\tlost\r\n" +    // // ends the line
                    "5\t`?\t3\tnot added");                    // no CR before end of file
                // Fields are separated by tabs and a command begins with a backquote; the expected
                // rows show that an empty address or comment takes the one from the row above, so
                // rows 2 and 4 inherit.
                h.ClickChoosingFile("buttonFileOpen", Path.Combine(h.Dir, "hand.txt"));
                Assert.Equal(new[] { "1 ZR 2 prime", "2 A100R 2 prime", "3 P5R 3 fill", "4 D5R 3 fill" },
                    h.Rows.Select(r => $"{r.Row} {r.CmdStr} {r.Addr} {r.Comment}"));
                // Opening a script records its path as the last field of the setup file.
                Assert.EndsWith("hand.txt", h.SetupFile);

                // A row number that is not a number fails the parse; the name box shows the error,
                // the setup file keeps the last good script, and Save then overwrites bad.txt with
                // an empty script rather than creating a file named after the error.
                File.WriteAllText("bad.txt", "one\t`ZR\t1\t\r\n");
                h.ClickChoosingFile("buttonFileOpen", Path.Combine(h.Dir, "bad.txt"));
                Assert.Equal("File format error", h.Get<TextBox>("textBoxFileName").Text);
                Assert.EndsWith("hand.txt", h.SetupFile);
                h.Click("buttonFileSave");
                Assert.False(File.Exists("File format error"));
                Assert.Equal("", File.ReadAllText("bad.txt"));
            }
        }

        [Fact]
        public void SaveAsWritesScriptThatOpensAsSameRows()
        {
            using (var h = new Harness())
            {
                h.Start("COM7,9600,1", "ZR", "\"VERIFY 0\"");
                // Row is set to 7, yet Save As writes 1 and 2, so the saved numbers follow
                // position; the text matches Harness.Script, the layout Open reads.
                h.Rows[1].Row = 7;
                string copy = Path.Combine(h.Dir, "copy.txt");
                h.ClickChoosingFile("buttonFileSaveAs", copy);
                Assert.Equal(Harness.Script("ZR", "\"VERIFY 0\""), File.ReadAllText(copy));
                Assert.EndsWith("copy.txt", h.SetupFile);

                // Save writes back to the path chosen in Save As, which Open then reads with the
                // changed command.
                h.Rows[0].CmdStr = "A10R";
                h.Click("buttonFileSave");
                h.ClickChoosingFile("buttonFileOpen", copy);
                Assert.Equal(new[] { "1 A10R step 1", "2 \"VERIFY 0\" step 2" },
                    h.Rows.Select(r => $"{r.Row} {r.CmdStr} {r.Comment}"));
            }
        }

        [Fact]
        public void InsertAndDeleteRowRenumber()
        {
            using (var h = new Harness())
            {
                h.Start("COM7,9600,1", "ZR", "A100R", "P5R");
                h.ClickCell(1);
                // Add Row inserts an empty row below the selected one, renumbers from 1 and
                // selects the new row.
                h.Click("buttonAddRow");
                Assert.Equal(new[] { "1 ZR", "2 A100R", "3 ", "4 P5R" }, h.Rows.Select(r => $"{r.Row} {r.CmdStr}"));
                Assert.Equal(2, h.Grid.CurrentCell.RowIndex);

                h.ClickCell(0);
                // Delete removes the selected row and renumbers the rest from 1.
                h.Click("buttonDeleteRow");
                Assert.Equal(new[] { "1 A100R", "2 ", "3 P5R" }, h.Rows.Select(r => $"{r.Row} {r.CmdStr}"));

                h.ClickCell(2);
                // After the last row is deleted, Add Row gives an empty third row.
                h.Click("buttonDeleteRow");
                h.Click("buttonAddRow");
                Assert.Equal(new[] { "1 A100R", "2 ", "3 " }, h.Rows.Select(r => $"{r.Row} {r.CmdStr}"));
            }
            using (var h = new Harness())
            {
                h.Start();
                // On an empty grid Add Row creates row 1 with address 1, the default pump address.
                h.Click("buttonAddRow");
                Assert.Equal(new[] { "1 1" }, h.Rows.Select(r => $"{r.Row} {r.Addr}"));
            }
        }

        [Fact]
        public void SetupDialogAppliesHidesAndOpensAgain()
        {
            using (var h = new Harness())
            {
                h.Start();
                h.Click("buttonSetUpCom");
                Assert.True(h.Setup.Visible);
                h.Setup.SetComPort("COM9");
                h.Setup.SetBaudRate("38400");
                h.Setup.SetDevAddr("2");
                // Apply hides the dialog and writes port, rate and address into the setup file,
                // keeping the script path.
                h.Click("buttonApply", h.Setup);
                Assert.False(h.Setup.Visible);
                Assert.Equal("COM9,38400,2,\\C3000Demo.txt", h.SetupFile);

                h.Click("buttonSetUpCom");
                // Closing the dialog only hides it, and the next click shows the same instance
                // again.
                h.Setup.Close();
                Assert.False(h.Setup.Visible);
                h.Click("buttonSetUpCom");
                Assert.True(h.Setup.Visible);
            }
        }
    }
}
