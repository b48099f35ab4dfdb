/*
 * Tests a whole inversion through the input form. The constructor prepends the stubs folder to
 * PATH, sets PROCESSOR_ARCHITECTURE and moves into a fresh temporary working directory, which
 * Dispose leaves and deletes. InsertData fills every field of a newly opened input form. Each test
 * clicks Start and pumps messages until the worker thread or the graph count shows that the run
 * has moved on, then checks 3dinv.in, the graphs, the image files, the status line and the button
 * caption. SolverRunning looks for the solver in /proc, and the Exit test runs in a child process
 * because Exit closes the main form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace _3dInv.Tests
{
    /// <summary>
    /// Runs the solver stand-in through the cmd stand-in of stubs/, on data/survey.dat (6 x 5
    /// measurements), from a scratch working directory where 3dinv.in is written.
    /// </summary>
    public class InversionTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance, so tests never share a working directory.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "3dinv-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved so that Dispose can leave the scratch directory before deleting it.
        /// </summary>
        private readonly string home = Environment.CurrentDirectory;

        public InversionTests()
        {
            // As Windows does, and with the cmd stand-in on PATH.
            Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", "AMD64");
            // Four levels up from the startup folder; the count depends on where the test build
            // puts its output.
            string stubs = Path.GetFullPath(Path.Combine(Application.StartupPath, "..", "..", "..", "..", "stubs"));
            // Prepended, so the cmd in stubs is found ahead of any other on PATH.
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Directory.CreateDirectory(work);
            // 3dinv.in is written to the current directory, and the asserts below read it by a
            // relative path.
            Environment.CurrentDirectory = work;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = home;
            // The recursive delete also removes the input file, the parameter file and everything
            // the run wrote here.
            Directory.Delete(work, true);
        }

        /// <summary>
        /// Fills the form for a 3 x 3 x 2 grid with 30 measurements. Only the iteration limit
        /// varies: 2 for a short run, and 50 for a run long enough to be stopped midway.
        /// </summary>
        private static frmInput InsertData(frmMain main, int iterations)
        {
            Gui.ClickMenu(main, "Application", "Insert Data");
            // Single throws if Insert Data opened no input form, or more than one.
            frmInput input = (frmInput)main.MdiChildren.Single(f => f is frmInput);
            input.textBoxProbesX.Text = "3";
            input.textBoxProbesY.Text = "3";
            input.textBoxProbesZ.Text = "2";
            input.textBoxMeasurements.Text = "30";
            input.comboBoxAT.SelectedIndex = 0;
            input.textBoxInputFile.Text = Gui.Data("survey.dat");
            // Made absolute against the scratch directory, so the test can compare it with
            // Path.Combine(work, ...).
            input.textBoxOutputFile.Text = Path.GetFullPath("survey.inv");
            input.textBoxMaxNoIterations.Text = iterations.ToString();
            input.textBoxNoLSMRIterations.Text = "3";
            input.textBoxLagranianMultiplier.Text = "0.5";
            return input;
        }

        private static bool SolverRunning()
        {
            // Reads each /proc entry's cmdline, so this only works on Linux. Entries that are not
            // processes, and processes that end meanwhile, throw IOException and are skipped.
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                try
                {
                    if (File.ReadAllText(Path.Combine(dir, "cmdline")).Contains("3dinv72"))
                        return true;
                }
                catch (IOException)
                {
                }
            }
            return false;
        }

        [Fact]
        public void StartRunsTheSolverAndDrawsEachIteration()
        {
            // Starts from an empty images folder, so the file count below covers only this run.
            Gui.EmptyImages();
            frmMain main = Gui.StartMain();
            try
            {
                frmInput input = InsertData(main, 2);
                Button start = Gui.Find<Button>(input, "simpleButtonStart");
                Gui.Click(start);
                // The caption flips as soon as the run starts.
                Assert.Equal("Stop 3D Inversion", start.Text);
                // procStop starts true and the worker only clears it once the solver has started,
                // so the end of the run is the end of the worker thread.
                Gui.PumpUntil(() => !input.runProcess.IsAlive, 60);
                Application.DoEvents();

                string[] inLines = File.ReadAllLines("3dinv.in");
                // After two header lines, the grid and measurement sizes follow as name and value
                // pairs.
                Assert.Equal(new[] { "$MAX_PROBES_X", "3", "$MAX_PROBES_Y", "3", "$MAX_LAYERS", "2", "$MAX_MEASUREMENTS", "30" }, inLines.Skip(2).Take(8));
                // File names are written as full paths; the output name is the one InsertData made
                // absolute.
                Assert.Equal(new[] { "$DATA_INPUT_FILENAME", Gui.Data("survey.dat"), "$INFO_OUTPUT_FILENAME", Path.Combine(work, "survey.inv") }, inLines.Skip(15).Take(4));
                // Everything from the iteration limit to $END, including the Gauss-Newton and Auto
                // choices that the form starts with.
                Assert.Equal(new[] { "$MAXIMUM_NUMBER_OF_ITERATIONS", "2", "$NUMBER_OF_LSMR_ITERATIONS", "3", "$INVERSION_TYPE_(Quasi-Newton=1,Gauss-Newton=2)", "2",
                    "$LAGRANIAN_MULTIPLIER", "0.5", "$DEFINE_PARAMETERS_(auto=0,user=1)", "0", "$PARAMETER_USER_FILENAME", "-", "$END" }, inLines.Skip(20));

                // Two iterations give two graph forms, and eight files fit a plain picture and a
                // cell picture for each of two layers in each iteration.
                Assert.Equal(2, Gui.Graphs(main).Length);
                Assert.Equal(8, Directory.GetFiles(Gui.Images).Length);
                Assert.EndsWith("3D inversion finished", Gui.Find<RichTextBox>(input, "outputBox").Text);
                Assert.Equal("3dInv process executed successfully.", Gui.Status(main));
                Assert.True(Gui.MenuItem(main, "View 3D Graph").Enabled);
                Assert.Equal("Start 3D Inversion", start.Text);

                // The input form stays open, so closing the graphs leaves the main panel hidden.
                foreach (Form graph in Gui.Graphs(main))
                    graph.Close();
                Application.DoEvents();
                Assert.False(main.MainPanel.Visible);

                // A solver that ends without writing a line, here on a data file with no
                // measurements, ends the run as failed.
                File.WriteAllText("empty.dat", "");
                input.textBoxInputFile.Text = Path.GetFullPath("empty.dat");
                Gui.Click(start);
                Gui.PumpUntil(() => !input.runProcess.IsAlive, 30);
                Assert.Equal("3dInv process failed.", Gui.Status(main));
                Assert.Equal("Start 3D Inversion", start.Text);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void StartWithAMissingOrUnusableFieldAsksForItAndStartsNothing()
        {
            frmMain main = Gui.StartMain();
            try
            {
                frmInput input = InsertData(main, 2);
                input.textBoxProbesX.Text = "";
                Button start = Gui.Find<Button>(input, "simpleButtonStart");
                Gui.Click(start);

                ErrorProvider errors = (ErrorProvider)Gui.Field(input, "errorProvider");
                Assert.Equal("Please insert a number", errors.GetError(input.textBoxProbesX));
                Assert.Equal("Start 3D Inversion", start.Text);
                Assert.False(File.Exists("3dinv.in"));
                Assert.Null(input.runProcess);

                input.textBoxProbesX.Text = "3";
                input.textBoxNoLSMRIterations.Text = "";
                Gui.Click(start);
                Assert.Equal("Please insert a number", errors.GetError(input.textBoxNoLSMRIterations));
                Assert.Null(input.runProcess);

                // An output file in a folder that does not exist: leaving the box keeps the focus
                // there, and Start starts nothing.
                input.textBoxNoLSMRIterations.Text = "3";
                input.textBoxOutputFile.Select();
                input.textBoxOutputFile.Text = Path.Combine(work, "missing", "survey.inv");
                input.textBoxMaxNoIterations.Select();
                Assert.Same(input.textBoxOutputFile, input.ActiveControl);
                Assert.NotEqual("", errors.GetError(input.textBoxOutputFile));
                Gui.Click(start);
                Assert.Equal("Start 3D Inversion", start.Text);
                Assert.Null(input.runProcess);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void StopEndsTheSolverDuringARun()
        {
            frmMain main = Gui.StartMain();
            try
            {
                frmInput input = InsertData(main, 50);
                Button start = Gui.Find<Button>(input, "simpleButtonStart");
                Gui.Click(start);
                // The first graph shows that the run is under way and the solver process exists.
                Gui.PumpUntil(() => Gui.Graphs(main).Length > 0, 60);
                Assert.True(SolverRunning());

                // A second click on the same button stops the run.
                Gui.Click(start);
                // The stop is over once procStop is true again.
                Gui.PumpUntil(() => input.procStop, 30);
                Application.DoEvents();
                Assert.Equal("3dInv process failed.", Gui.Status(main));
                Assert.Equal("Start 3D Inversion", start.Text);
                // The solver process itself is gone, not just the worker thread.
                Assert.False(SolverRunning());
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void ExitDuringARunEndsTheSolver()
        {
            // Exit ends the program, so the run takes place in a process of its own: this exe,
            // started with an argument, runs ExitDuringARun.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(InversionTests).Assembly.Location + "\" exit-during-run");
            start.UseShellExecute = false;
            using (Process run = Process.Start(start))
            {
                // Waits at most two minutes, and kills a hung child so that it does not outlive
                // the test.
                bool exited = run.WaitForExit(120000);
                if (!exited)
                    run.Kill();
                Assert.True(exited);
                Assert.Equal(0, run.ExitCode);
            }
            // Passes once no solver process remains, and fails after 10 s.
            Gui.PumpUntil(() => !SolverRunning(), 10);
        }

        /// <summary>
        /// Starts a run, and chooses Exit once the first graph shows while the solver still runs.
        /// </summary>
        public static int ExitDuringARun()
        {
            frmMain main = Gui.StartMain();
            frmInput input = InsertData(main, 50);
            Gui.Click(Gui.Find<Button>(input, "simpleButtonStart"));
            Gui.PumpUntil(() => Gui.Graphs(main).Length > 0, 60);
            Assert.True(SolverRunning());

            Gui.ClickMenu(main, "Application", "Exit");
            // The exit code carries the verdict: 0 when Exit disposed the main form, 1 otherwise.
            // A failed Assert ends the process with an exception instead.
            return main.IsDisposed ? 0 : 1;
        }

        [Fact]
        public void LoadDataFillsEveryFieldFromAParameterFile()
        {
            string file = Path.Combine(work, "user.in"), output = Path.Combine(work, "survey.inv"), parameters = Path.Combine(work, "params.txt");
            // Created empty so that the parameter path named in the file exists.
            File.WriteAllText(parameters, "");
            // The values differ from InsertData's and from the form's defaults, so each assert
            // shows its field was read from the file.
            File.WriteAllLines(file, new[] { "$3D_INVERSION_INPUT_FILE", "$MAX_PROBES_X", "4", "$MAX_PROBES_Y", "5", "$MAX_LAYERS", "6",
                "$MAX_MEASUREMENTS", "40", "$DATA_TYPE(resistivity=1,resistance=2,res3dinv_(loke)=3)", "2",
                "$ARRAY_TYPE_(4_Electrode=1,3_Electrode=3,2_Electrode=4,Mixed_DD-PD=5)", "3",
                "$DATA_INPUT_FILENAME", Gui.Data("survey.dat"), "$INFO_OUTPUT_FILENAME", output,
                "$MAXIMUM_NUMBER_OF_ITERATIONS", "7", "$NUMBER_OF_LSMR_ITERATIONS", "8",
                "$INVERSION_TYPE_(Quasi-Newton=1,Gauss-Newton=2)", "1", "$LAGRANIAN_MULTIPLIER", "0.25",
                "$DEFINE_PARAMETERS_(auto=0,user=1)", "1", "$PARAMETER_USER_FILENAME", parameters, "$END" });
            frmMain main = Gui.StartMain();
            try
            {
                // Acts as if the file was chosen in the main form's dialog under the .in filter;
                // this opens the input form and fills it.
                Gui.ChooseFile(main, "3dinv File|*.in", file);
                frmInput input = (frmInput)main.MdiChildren.Single(f => f is frmInput);

                Assert.Equal(new[] { "4", "5", "6", "40", Gui.Data("survey.dat"), output, "7", "8", "0.25", parameters },
                    new[] { input.textBoxProbesX, input.textBoxProbesY, input.textBoxProbesZ, input.textBoxMeasurements, input.textBoxInputFile,
                        input.textBoxOutputFile, input.textBoxMaxNoIterations, input.textBoxNoLSMRIterations, input.textBoxLagranianMultiplier, input.textBoxLF }.Select(t => t.Text));
                // Codes 2, 3, 1 and 1 appear as their captions in the four combo boxes.
                Assert.Equal(new[] { "Res (Ohms)", "3 Electrode", "Quasi-Newton", "User" },
                    new[] { input.comboBoxDT, input.comboBoxAT, input.comboBoxInversionType, input.comboBoxParameters }.Select(c => c.Text));
                Assert.Equal("Data loaded successfully.", Gui.Status(main));
            }
            finally
            {
                main.Close();
            }
        }
    }
}
