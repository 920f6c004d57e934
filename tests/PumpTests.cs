/*
 * Drives MainForm against a pump process started from stubs/pump.py, whose pseudo-terminal path is
 * written into the setup file as the port, and checks what the status box, the grid's Status and
 * Response columns and the current cell show afterwards. Each test builds its own Harness, so
 * folder, setup file and pump are new and are removed when the using block ends. Sends finish on a
 * background worker, so every check first waits, running the message loop, until the worker is
 * idle and the relevant button is enabled again.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GartaRel.Tests
{
    /// <summary>Sends to the stand-in pump from stubs/ over its pseudo-terminal.</summary>
    public class PumpTests
    {
        [Fact]
        public void SendStringShowsAnswer()
        {
            using (var h = new Harness())
            {
                // The pump's serial path fills the port field, with 9600 baud and address 1, and
                // no commands go into script.txt.
                h.Start(h.StartPump() + ",9600,1");
                TextBox status = h.Get<TextBox>("textBoxStatus");
                // Z is expected to answer OK on green, K Error 2 on red, and ? OK followed by the
                // data the pump answered, here 0.
                Assert.Equal("OK", h.Send("Z"));
                Assert.Equal(Color.Green, status.BackColor);
                Assert.Equal("Error 2", h.Send("K"));
                Assert.Equal(Color.Red, status.BackColor);
                Assert.Equal("OK 0", h.Send("?"));
            }
            using (var h = new Harness())
            {
                // Without a setup file the default port is used, the send gets no answer, shows
                // Fail, and the setup dialog is left visible.
                h.Start();
                Assert.Equal("Fail", h.Send("Z"));
                Assert.True(h.Setup.Visible);
            }
        }

        [Fact]
        public void TerminateStopsMove()
        {
            using (var h = new Harness())
            {
                h.Start(h.StartPump() + ",9600,1");
                h.Send("Z");
                // A3000 is sent without waiting, so Terminate is clicked while that send is still
                // running, and the status then reads Terminated.
                h.Get<TextBox>("textBoxCmdString").Text = "A3000";
                h.Click("buttonSendString");
                h.Click("buttonTerminate");
                h.WaitFor(() => h.Get<Button>("buttonSendString").Enabled);
                Assert.Equal("Terminated", h.Get<TextBox>("textBoxStatus").Text);
            }
        }

        [Fact]
        public void GridRunsLoopAndVerify()
        {
            using (var h = new Harness())
            {
                // The expected statuses leave the LOOP row empty while every other row reads OK,
                // and the final query's Response is pinned at 1800.
                h.Start(h.StartPump() + ",9600,1", "ZR", "A1500R", "?", "\"VERIFY 1500\"", "P100R", "\"LOOP 5 2\"", "?");
                h.Click("buttonStartGrid");
                h.WaitFor(() => h.Get<Button>("buttonStartGrid").Enabled);
                Assert.Equal(new[] { "OK", "OK", "OK", "OK", "OK", "", "OK" }, h.Rows.Select(r => r.Status));
                Assert.Equal("1800", h.Rows[6].Response);
            }
            using (var h = new Harness())
            {
                // The fourth lap fails past the end of the syringe, stopping the run inside the
                // LOOP; a new start loops again from the full count.
                h.Start(h.StartPump() + ",9600,1", "ZR", "P1000R", "\"LOOP 2 3\"", "?");
                // With Stop on error the run ends at the failing row and later rows stay blank;
                // the second pass checks that a new start gives the same statuses.
                h.Get<CheckBox>("checkBoxStopOnError").Checked = true;
                for (int run = 0; run < 2; run++)
                {
                    h.Click("buttonStartGrid");
                    h.WaitFor(() => h.Get<Button>("buttonStartGrid").Enabled);
                    Assert.Equal(new[] { "OK", "Fail", "", "" }, h.Rows.Select(r => r.Status));
                }
            }
        }

        [Fact]
        public void StopOnErrorStopsAtFailingRow()
        {
            using (var h = new Harness())
            {
                // A100R fails with Error 7, and with Stop on error the ZR row is never sent, so
                // its Status stays empty.
                h.Start(h.StartPump() + ",9600,1", "A100R", "ZR");
                h.Get<CheckBox>("checkBoxStopOnError").Checked = true;
                h.Click("buttonStartGrid");
                h.WaitFor(() => h.Get<Button>("buttonStartGrid").Enabled);
                Assert.Equal(new[] { "Fail", "" }, h.Rows.Select(r => r.Status));
                Assert.Equal("Error 7", h.Rows[0].Response);
            }
        }

        [Fact]
        public void RowAddressBReachesPumpEleven()
        {
            using (var h = new Harness())
            {
                // The pump answers to address ';' while the row is changed to B after loading, and
                // the run is still expected to succeed.
                h.Start(h.StartPump(";") + ",9600,1", "ZR");
                h.Rows[0].Addr = "B";
                h.Click("buttonStartGrid");
                h.WaitFor(() => h.Get<Button>("buttonStartGrid").Enabled);
                Assert.Equal("OK", h.Rows[0].Status);
            }
        }

        [Fact]
        public void SingleStepSendsOneRowAndMovesOn()
        {
            using (var h = new Harness())
            {
                h.Start(h.StartPump() + ",9600,1", "ZR", "A10R", "?");
                // Single step sends only the selected row, records its Fail and Error 7, and moves
                // the current cell to the next row.
                h.ClickCell(1);
                h.Click("buttonGridSingleStep");
                h.WaitFor(() => h.Get<Button>("buttonGridSingleStep").Enabled);
                Assert.Equal(new[] { "", "Fail", "" }, h.Rows.Select(r => r.Status));
                Assert.Equal("Error 7", h.Rows[1].Response);
                Assert.Equal(2, h.Grid.CurrentCell.RowIndex);

                // The last row is deleted, and the next single step is expected to leave the
                // current cell on row 0.
                h.ClickCell(2);
                h.Click("buttonDeleteRow");
                h.Click("buttonGridSingleStep");
                h.WaitFor(() => h.Get<Button>("buttonGridSingleStep").Enabled);
                Assert.Equal(0, h.Grid.CurrentCell.RowIndex);
            }
        }
    }
}
