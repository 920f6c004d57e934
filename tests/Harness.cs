using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GartaRel.Tests
{
    /// <summary>
    /// Runs MainForm as the program does, shown, in a folder of its own where it keeps its setup
    /// file, and, where a test asks, beside the stand-in pump from stubs/.
    /// </summary>
    public sealed class Harness : IDisposable
    {
        const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "GartaRel" + Guid.NewGuid().ToString("N"));
        readonly string oldDir = Environment.CurrentDirectory;
        Process pump;
        public MainForm Form;

        static Harness()
        {
            // Mono's file dialogs start in the Desktop folder and will not save while it is missing.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.GetTempPath());
        }

        public Harness()
        {
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
        }

        /// <summary>Starts the stand-in pump and returns the path of its serial end.</summary>
        public string StartPump(string addr = "1")
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs"))) { stubs = Path.GetDirectoryName(stubs); }
            pump = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(stubs, "stubs", "pump.py")}\" \"{addr}\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            return pump.StandardOutput.ReadLine();
        }

        /// <summary>Script lines as WriteDataGridToFile writes them, all to address 1.</summary>
        public static string Script(params string[] cmds)
        {
            return string.Concat(cmds.Select((c, i) => $"{i + 1}\t\t`{c}\t\t1\t\tstep {i + 1}\t\t\r\n"));
        }

        /// <summary>
        /// Writes the setup file, "port,baud,address", with script.txt holding the commands, where
        /// setup is given; then opens the main window.
        /// </summary>
        public void Start(string setup = null, params string[] cmds)
        {
            if (setup != null)
            {
                File.WriteAllText("script.txt", Script(cmds));
                File.WriteAllText("OBDAVIOSetup.ini", setup + "," + Path.Combine(Dir, "script.txt"));
            }
            Form = new MainForm();
            Form.Show();
            Application.DoEvents();
        }

        public T Get<T>(string name, object owner = null)
        {
            owner = owner ?? Form;
            return (T)owner.GetType().GetField(name, ANY).GetValue(owner);
        }

        public FormComSetup Setup => Get<FormComSetup>("formComSetup");
        public BindingList<DataGrid> Rows => Get<BindingList<DataGrid>>("dataGrid");
        public DataGridView Grid => Get<DataGridView>("DataGridView");
        /// <summary>
        /// MainForm leaves the setup file open and unshared after writing it, until it next
        /// writes it; that handle is closed first, as the next write would, so it can be read.
        /// </summary>
        public string SetupFile
        {
            get
            {
                Get<FileStream>("setupFile")?.Close();
                return File.ReadAllText("OBDAVIOSetup.ini");
            }
        }

        public void Click(string button, object owner = null)
        {
            Get<Button>(button, owner).PerformClick();
        }

        /// <summary>Selects a row as a click on its command cell does.</summary>
        public void ClickCell(int row)
        {
            Grid.CurrentCell = Grid.Rows[row].Cells[1];
            typeof(DataGridView).GetMethod("OnCellClick", ANY).Invoke(Grid, new object[] { new DataGridViewCellEventArgs(1, row) });
        }

        /// <summary>Types a command string, sends it and waits for the answer.</summary>
        public string Send(string cmd)
        {
            Get<TextBox>("textBoxCmdString").Text = cmd;
            Click("buttonSendString");
            WaitFor(() => Get<Button>("buttonSendString").Enabled);
            return Get<TextBox>("textBoxStatus").Text;
        }

        /// <summary>Runs the message loop until done holds, as the program's would.</summary>
        public void WaitFor(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
                Assert.True(watch.ElapsedMilliseconds < 20000, "timed out");
            }
            while (Get<BackgroundWorker>("backgroundWorker").IsBusy || !done());
        }

        /// <summary>Clicks a button that opens a file dialog, and chooses path in it.</summary>
        public void ClickChoosingFile(string button, string path)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null) { return; }
                timer.Stop();
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
            timer.Start();
            Click(button);
            timer.Dispose();
        }

        public void Dispose()
        {
            Setup.Hide();
            Form.Close();
            if (pump != null) { pump.Kill(); pump.Dispose(); }
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(Dir, true);
        }
    }
}
