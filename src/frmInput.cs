/*
 * Collects the settings for a 3D inversion run and writes them to 3dinv.in as "$KEY" lines, each
 * followed by its value. It then starts a worker thread that runs the 3dinv72 solver through cmd
 * and polls the solver's output file. While the solver runs, the worker shows the last lines of
 * the solver's standard output, moves the main form's progress bar, and calls imageResults.
 * imageResults parses each finished iteration into point coordinates and per-layer values, saves
 * one PNG per layer through ImgGenerator and opens a graph form for that iteration. The form, the
 * worker and ImgGenerator share state through static fields and frmMain statics. flagStop is the
 * only signal that tells the worker to stop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.Globalization;
using System.Timers;
using System.Reflection;
using System.Security.Authentication.ExtendedProtection;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace _3dInv
{
    public class frmInput : Form
    {
        /// <summary>
        /// ifClick and lfClick record which Browse button opened the shared openFileDialog, so
        /// openFileDialog_FileOk knows which text box gets the chosen path. ofClick does the same
        /// for the save dialog.
        /// </summary>
        public bool ifClick = false;
        public bool ofClick = false;
        public bool lfClick = false;
        /// <summary>
        /// Set by the Stop click and by closing the form, and cleared by Run3dinv once the solver
        /// has started. The worker's polling loops and both passes in imageResults break when it is
        /// set, and the stop branch of Run3dinv kills the solver.
        /// </summary>
        public bool flagStop = false;
        /// <summary>
        /// The cmd process that hosts the solver. It is created in Run3dinv and set to null after a
        /// stop kills it.
        /// </summary>
        public Process proc;

        /// <summary>
        /// Set false once Run3dinv has started the solver and set true when Run3dinv returns.
        /// </summary>
        public bool procStop = true;
        /// <summary>
        /// Rolling text of the solver's standard output, with a newline before each line.
        /// procOutputHandler appends to it on the process's event thread, and OutputText reads it.
        /// Both do so under a lock on this object. Run3dinv replaces it before starting the
        /// process, so the handler never sees null.
        /// </summary>
        private static StringBuilder procOutput = null;
        /// <summary>
        /// Layer count and points per layer of the iteration being parsed. ImgGenerator's
        /// constructor, getMin and getMax read layerPoints directly, so it must be set before they
        /// run.
        /// </summary>
        public static int layers = 0;
        public static int layerPoints = 0;

        public int parameters = 0;
        /// <summary>
        /// Distance between the first two consecutive points whose x (or y) differ in the parsed
        /// grid. It is passed to ImageLabeled in writeBitmap and stays 1 if no two points differ.
        /// </summary>
        public static float xSlice = 1, ySlice = 1;

        /// <summary>
        /// Colour of each [point, layer] pair for the current iteration. imageResults allocates it
        /// and GenerateBitmap fills it one layer at a time.
        /// </summary>
        public static System.Windows.Media.Color[,] pointColors;
        /// <summary>
        /// Smallest and largest linear values over all points and layers of the last rendered
        /// iteration. createGraph receives them truncated to int.
        /// </summary>
        public static float minZ = 0.0f, maxZ = 0.0f;
        public static float rms = 0.0f;

        public Thread runProcess;

        /// <summary>
        /// iterationNo is the number of the next iteration imageResults will render. It starts at 1
        /// on each Start click and rises by one per rendered iteration.
        /// </summary>
        public int iterationNo, nextIterationLineCnt;

        /// <summary>
        /// Lengths of the most recent output chunks that procOutputHandler appended, in arrival
        /// order, with 0 meaning an empty slot. When the tenth slot fills, the oldest chunk is cut
        /// from procOutput, so the box shows at most the last nine lines.
        /// </summary>
        private static int[] procOutputLengths;

        private System.Windows.Forms.GroupBox groupBoxProbes;
        private System.Windows.Forms.Label labelProbesY;
        private System.Windows.Forms.Label labelProbesX;
        private System.Windows.Forms.Label labelMeasurements;
        private System.Windows.Forms.Label labelProbesZ;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelOutputFile;
        private System.Windows.Forms.Label labelInputFile;
        private System.Windows.Forms.Label labelArrayType;
        private System.Windows.Forms.Label labelDataType;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOF;
        private DevExpress.XtraEditors.SimpleButton simpleButtonIF;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelDefineParams;
        private System.Windows.Forms.Label labelLagranianMultiplier;
        private System.Windows.Forms.Label labelNoofLSMRIterations;
        private System.Windows.Forms.Label labelMaxNoIterations;
        private DevExpress.XtraEditors.SimpleButton simpleButtonLF;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private DevExpress.XtraEditors.SimpleButton simpleButtonStart;
        private System.Windows.Forms.Label labelInversionType;
        private System.Windows.Forms.RichTextBox outputBox;
        public System.Windows.Forms.TextBox textBoxProbesY;
        public System.Windows.Forms.TextBox textBoxProbesX;
        public System.Windows.Forms.TextBox textBoxMeasurements;
        public System.Windows.Forms.TextBox textBoxProbesZ;
        public System.Windows.Forms.TextBox textBoxOutputFile;
        public System.Windows.Forms.TextBox textBoxInputFile;
        public System.Windows.Forms.ComboBox comboBoxDT;
        public System.Windows.Forms.ComboBox comboBoxAT;
        public System.Windows.Forms.TextBox textBoxLagranianMultiplier;
        public System.Windows.Forms.TextBox textBoxNoLSMRIterations;
        public System.Windows.Forms.TextBox textBoxMaxNoIterations;
        public System.Windows.Forms.ComboBox comboBoxParameters;
        public System.Windows.Forms.TextBox textBoxLF;
        public System.Windows.Forms.ComboBox comboBoxInversionType;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.ComponentModel.IContainer components = null;

        public frmInput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The form must be shown as an MDI child of frmMain; the cast takes the parent that way.
        /// </summary>
        private frmMain GetFrmParent()
        {
            return (frmMain)this.MdiParent;
        }

        /// <summary>
        /// Setting SelectedIndex raises SelectedIndexChanged. Choosing index 0 ("Auto") for the
        /// parameters box therefore hides and clears the parameter-file field. The array type box
        /// is left unselected, so Start asks for it.
        /// </summary>
        private void frmInput_Load(object sender, EventArgs e)
        {
            frmMain frm = GetFrmParent();
            frm.barStaticItemStatus.Caption = "Inserting data";
            ifClick = false;
            ofClick = false;
            lfClick = false;
            comboBoxDT.SelectedIndex = 0;
            comboBoxInversionType.SelectedIndex = 1;
            comboBoxParameters.SelectedIndex = 0;
        }

        /// <summary>
        /// The flag is set before ShowDialog because FileOk fires inside ShowDialog and reads it. A
        /// cancelled dialog clears the flag again.
        /// </summary>
        private void simpleButtonIF_Click(object sender, EventArgs e)
        {
            ifClick = true;
            if (openFileDialog.ShowDialog() == DialogResult.Cancel)
                ifClick = false;
        }

        private void simpleButtonOF_Click(object sender, EventArgs e)
        {
            ofClick = true;
            if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                ofClick = false;
        }

        private void simpleButtonLF_Click(object sender, EventArgs e)
        {
            lfClick = true;
            if (openFileDialog.ShowDialog() == DialogResult.Cancel)
                lfClick = false;
        }

        /// <summary>
        /// Only the flag that is still set decides the target box, and it is cleared after the
        /// copy. A dialog opened with neither flag set changes nothing.
        /// </summary>
        private void openFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            if (ifClick)
            {
                textBoxInputFile.Text = openFileDialog.FileName;
                ifClick = false;
                textBoxInputFile.Select();
            }
            else if (lfClick)
            {
                textBoxLF.Text = openFileDialog.FileName;
                lfClick = false;
                textBoxLF.Select();
            }
        }

        private void saveFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            textBoxOutputFile.Text = saveFileDialog.FileName;
            ofClick = false;
            textBoxOutputFile.Select();
        }

        /// <summary>
        /// Index 1 is "User" in the Items list. Any other choice hides the parameter-file box and
        /// empties it. Start only checks that box while it is visible, and writes "-" in place of a
        /// path unless the choice is "User".
        /// </summary>
        private void comboBoxParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((sender as ComboBox).SelectedIndex == 1)
            {
                textBoxLF.Visible = true;
                simpleButtonLF.Visible = true;
            }
            else
            {
                textBoxLF.Visible = false;
                simpleButtonLF.Visible = false;
                textBoxLF.Text = "";
            }
        }

        /// <summary>
        /// Blocks letters, punctuation, separators, symbols and white space, so digits and control
        /// keys such as Backspace pass. Because '.' and '-' are punctuation, the six boxes wired to
        /// this handler accept only unsigned whole numbers when typed.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsLetter(e.KeyChar) &&
                !char.IsPunctuation(e.KeyChar) &&
                !char.IsSeparator(e.KeyChar) &&
                !char.IsSymbol(e.KeyChar) &&
                !char.IsWhiteSpace(e.KeyChar))
            {
                // Let it handle the keystroke.
            }
            else
            {
                // Swallow that lousy keystroke.
                e.Handled = true;
            }
        }

        private void textBoxLagranianMultiplier_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(textBoxLagranianMultiplier, "");
        }

        /// <summary>
        /// An empty box passes here, and the Start click reports it instead. A value that does not
        /// parse as a float, or that is negative, cancels validation, selects the text and shows
        /// the error. AutoValidate.EnableAllowFocusChange still lets focus move on.
        /// </summary>
        private void textBoxLagranianMultiplier_Validating(object sender, CancelEventArgs e)
        {
            float result;
            if (textBoxLagranianMultiplier.TextLength > 0)
            {
                if (!float.TryParse(textBoxLagranianMultiplier.Text, out result) || result < 0)
                {
                    e.Cancel = true;
                    textBoxLagranianMultiplier.Select(0, textBoxLagranianMultiplier.Text.Length);
                    this.errorProvider.SetError(this.textBoxLagranianMultiplier, "Only float number is allowed");
                }
            }
        }

        /// <summary>
        /// Each Validated handler clears the error icon of its own control, which a Validating
        /// handler or the Start checks may have set.
        /// </summary>
        private void textBoxProbesX_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(textBoxProbesX, "");
        }

        private void textBoxProbesY_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(textBoxProbesY, "");
        }

        private void textBoxProbesZ_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(textBoxProbesZ, "");
        }

        private void textBoxMeasurements_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(textBoxMeasurements, "");
        }

        private void textBoxMaxNoIterations_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(textBoxMaxNoIterations, "");
        }

        private void textBoxNoLSMRIterations_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(textBoxNoLSMRIterations, "");
        }

        private void comboBoxInversionType_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(comboBoxInversionType, "");
        }

        private void comboBoxParameters_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(comboBoxParameters, "");
        }

        private void textBoxLF_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(textBoxLF, "");
        }

        private void comboBoxDT_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(comboBoxDT, "");
        }

        private void comboBoxAT_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(comboBoxAT, "");
        }

        private void textBoxInputFile_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(textBoxInputFile, "");
        }

        private void textBoxOutputFile_Validated(object sender, EventArgs e)
        {
            errorProvider.SetError(textBoxOutputFile, "");
        }

        /// <summary>
        /// Clicking either starts a run or stops one, depending on the button's current caption.
        /// The output-chunk bookkeeping, the progress bar and iterationNo are reset first, on both
        /// paths.
        /// </summary>
        private void simpleButtonStart_Click(object sender, EventArgs e)
        {
            string error = "";
            frmMain frm = GetFrmParent();
            
            int count = 0;

            procOutputLengths = new int[10];
            for (; count < 10; count++)
            {
                procOutputLengths[count] = 0;
            }

            frm.progressBar.Value = 0;
            iterationNo = 1;

            // The caption is the only record of whether a run is active. Run3dinv restores "Start
            // 3D Inversion" when the solver ends.
            if (simpleButtonStart.Text == "Start 3D Inversion")
            {
                // Closes the graph forms of an earlier run, and the loop below empties the images
                // folder. Those files are overwritten by name as the new iterations arrive.
                foreach (var item in MdiParent.MdiChildren)
                {
                    if (item.GetType().Equals(typeof(frmGraph)))
                    {
                        item.Close();
                    }
                }

                //delete images from folder
                string[] files = Directory.GetFiles(Application.StartupPath + "/images");
                foreach (string file in files)
                {
                    File.Delete(file);
                }

                // The checks run in order and stop at the first failure. Only that control gets an
                // error icon and nothing is started, but the Graph3D menu item below is still
                // disabled.
                if (textBoxProbesX.Text.Length == 0)
                {
                    error = "Please insert a number";
                    this.errorProvider.SetError(this.textBoxProbesX, error);
                }
                else if (textBoxProbesY.Text.Length == 0)
                {
                    error = "Please insert a number";
                    this.errorProvider.SetError(this.textBoxProbesY, error);
                }
                else if (textBoxProbesZ.Text.Length == 0)
                {
                    error = "Please insert a number";
                    this.errorProvider.SetError(this.textBoxProbesZ, error);
                }
                else if (textBoxMeasurements.Text.Length == 0)
                {
                    error = "Please insert a number";
                    this.errorProvider.SetError(this.textBoxMeasurements, error);
                }
                else if (comboBoxDT.SelectedIndex < 0)
                {
                    error = "Please select data type";
                    this.errorProvider.SetError(this.comboBoxDT, error);
                }
                else if (comboBoxAT.SelectedIndex < 0)
                {
                    error = "Please select array type";
                    this.errorProvider.SetError(this.comboBoxAT, error);
                }
                else if (textBoxInputFile.Text.Length == 0)
                {
                    error = "Please select input file";
                    this.errorProvider.SetError(this.textBoxInputFile, error);
                }
                else if (textBoxInputFile.Text.Contains(" "))
                {
                    error = "Input file path must not contain spaces";
                    this.errorProvider.SetError(this.textBoxInputFile, error);
                }
                else if (textBoxOutputFile.Text.Length == 0)
                {
                    error = "Please select output file";
                    this.errorProvider.SetError(this.textBoxOutputFile, error);
                }
                else if (textBoxOutputFile.Text.Contains(" "))
                {
                    error = "Output file path must not contain spaces";
                    this.errorProvider.SetError(this.textBoxOutputFile, error);
                }
                else if (textBoxMaxNoIterations.Text.Length == 0)
                {
                    error = "Please insert a number";
                    this.errorProvider.SetError(this.textBoxMaxNoIterations, error);
                }
                else if (textBoxNoLSMRIterations.Text.Length == 0)
                {
                    error = "Please insert a number";
                    this.errorProvider.SetError(this.textBoxNoLSMRIterations, error);
                }
                else if (textBoxLagranianMultiplier.Text.Length == 0)
                {
                    error = "Please insert a float number";
                    this.errorProvider.SetError(this.textBoxLagranianMultiplier, error);
                }
                else if (comboBoxInversionType.SelectedIndex < 0)
                {
                    error = "Please define inversion type";
                    this.errorProvider.SetError(this.comboBoxInversionType, error);
                }
                else if (comboBoxParameters.SelectedIndex < 0)
                {
                    error = "Please define parameters";
                    this.errorProvider.SetError(this.comboBoxParameters, error);
                }
                else if (textBoxLF.Visible == true && textBoxLF.Text.Length == 0)
                {
                    error = "Please select file";
                    this.errorProvider.SetError(this.textBoxLF, error);
                }
                else if (textBoxLF.Visible == true && textBoxLF.Text.Contains(" "))
                {
                    error = "File path must not contain spaces";
                    this.errorProvider.SetError(this.textBoxLF, error);
                }
                else
                {
                    // In this branch error is always empty. The caption flips before the file is
                    // written, and each failure path below sets it back.
                    if (error == "")
                        simpleButtonStart.Text = "Stop 3D Inversion";

                    //write input to 3dinv.in file
                    try
                    {
                        // The relative name resolves against the current working directory, the
                        // same one the cmd child inherits when Run3dinv passes it "3dinv.in".
                        StreamWriter sw = new StreamWriter("3dinv.in");
                        sw.WriteLine("$3D_INVERSION_INPUT_FILE");
                        sw.WriteLine("$-----------------------------------------------------------------------");
                        sw.WriteLine("$MAX_PROBES_X");
                        sw.WriteLine(textBoxProbesX.Text);
                        sw.WriteLine("$MAX_PROBES_Y");
                        sw.WriteLine(textBoxProbesY.Text);
                        sw.WriteLine("$MAX_LAYERS");
                        sw.WriteLine(textBoxProbesZ.Text);
                        sw.WriteLine("$MAX_MEASUREMENTS");
                        sw.WriteLine(textBoxMeasurements.Text);
                        sw.WriteLine("$-----------------------------------------------------------------------");
                        sw.WriteLine("$DATA_TYPE(resistivity=1,resistance=2,res3dinv_(loke)=3)");
                        // The combo boxes are drop-down lists, so their Text is always one of
                        // their Items. Each item maps to the code in the key line, for example
                        // "Res (Ohms)" gives 2.
                        if (comboBoxDT.Text == "Rho (Ohm-m)")
                            sw.WriteLine("1");
                        else if (comboBoxDT.Text == "Res (Ohms)")
                            sw.WriteLine("2");
                        else if (comboBoxDT.Text == "Res3dinv")
                            sw.WriteLine("3");
                        // Array type codes skip 2: the four items give 1, 3, 4 and 5.
                        sw.WriteLine("$ARRAY_TYPE_(4_Electrode=1,3_Electrode=3,2_Electrode=4,Mixed_DD-PD=5)");
                        if (comboBoxAT.Text == "4 Electrode")
                            sw.WriteLine("1");
                        else if (comboBoxAT.Text == "3 Electrode")
                            sw.WriteLine("3");
                        else if (comboBoxAT.Text == "2 Electrode")
                            sw.WriteLine("4");
                        else if (comboBoxAT.Text == "Mixed DD-PD")
                            sw.WriteLine("5");
                        sw.WriteLine("$DATA_INPUT_FILENAME");
                        sw.WriteLine(textBoxInputFile.Text);
                        sw.WriteLine("$INFO_OUTPUT_FILENAME");
                        sw.WriteLine(textBoxOutputFile.Text);
                        sw.WriteLine("$-----------------------------------------------------------------------");
                        sw.WriteLine("$MAXIMUM_NUMBER_OF_ITERATIONS");
                        sw.WriteLine(textBoxMaxNoIterations.Text);
                        sw.WriteLine("$NUMBER_OF_LSMR_ITERATIONS");
                        sw.WriteLine(textBoxNoLSMRIterations.Text);
                        sw.WriteLine("$INVERSION_TYPE_(Quasi-Newton=1,Gauss-Newton=2)");
                        if (comboBoxInversionType.Text == "Quasi-Newton")
                            sw.WriteLine("1");
                        else if (comboBoxInversionType.Text == "Gauss-Newton")
                            sw.WriteLine("2");
                        sw.WriteLine("$LAGRANIAN_MULTIPLIER");
                        sw.WriteLine(textBoxLagranianMultiplier.Text);
                        sw.WriteLine("$DEFINE_PARAMETERS_(auto=0,user=1)");
                        if (comboBoxParameters.Text == "Auto")
                            sw.WriteLine("0");
                        else if (comboBoxParameters.Text == "User")
                            sw.WriteLine("1");
                        // The parameter-file key is always written. Auto runs get "-" in place of
                        // a path.
                        sw.WriteLine("$PARAMETER_USER_FILENAME");
                        if (comboBoxParameters.Text == "User")
                            sw.WriteLine(textBoxLF.Text);
                        else
                            sw.WriteLine("-");
                        sw.WriteLine("$END");
                        sw.Close();
                    }
                    catch (Exception exc)
                    {
                        // The message is shown in the output box and the caption is restored, so
                        // no worker thread starts.
                        outputBox.Text = "Exception: " + exc.Message;
                        outputBox.Visible = true;
                        simpleButtonStart.Text = "Start 3D Inversion";
                        return;
                    }

                    // The file is emptied before the solver starts, because the worker counts its
                    // lines to track progress. A file that cannot be made starts nothing.
                    if (!validateOutput())
                    {
                        simpleButtonStart.Text = "Start 3D Inversion";
                        return;
                    }

                    // Run3dinv reads the output path from this static when it scans the header, so
                    // it must be set before the thread starts. The Inf Results menu item stays
                    // disabled while the run is active.
                    frmMain.outFilename = textBoxOutputFile.Text;
                    frm.barButtonItemInfResults.Enabled = false;
                    runProcess = new Thread(new ThreadStart(Run3dinv));
                    runProcess.Start();
                    
                    outputBox.Visible = true;
                    frm.progressBar.Visible = true;
                    frm.barStaticItemStatus.Caption = "3dInv process running...";
                }
            }
            else // Stopping the thread
            {
                // This only raises the flag. The worker kills the solver on its next poll, within
                // about 100 ms.
                flagStop = true;
                frm.progressBar.Visible = false;
                frm.barStaticItemStatus.Caption = "3dInv process stopped.";
            }

            // Runs on every path, including failed checks. Run3dinv enables the item again only
            // when a run ends without flagStop set.
            frm.barSubItemGraph3D.Enabled = false;
        }

        /// <summary>
        /// Runs on the worker thread from start to finish. It launches the solver, waits for
        /// output, sizes the progress bar from the header, then polls every 100 ms until the
        /// process exits or flagStop is set. Every control change goes through
        /// SetControlPropertyValue or Invoke.
        /// </summary>
        public void Run3dinv()
        {
            // Uses the x64 solver folder when PROCESSOR_ARCHITECTURE is AMD64, and the x86 folder
            // for any other value.
            string processor_arch = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE").ToString();
            string arch = "x86";
            if (processor_arch == "AMD64")
                arch = "x64";

            // Produces arguments such as /c "<StartupPath>\x64\3dinv72" 3dinv.in. The quotes keep
            // a startup path that contains spaces in one piece.
            string proc_path = "/c \"" + Application.StartupPath + "\\" + arch + "\\3dinv72\" 3dinv.in";

            ProcessStartInfo startInfo = new ProcessStartInfo("cmd", proc_path);
            {
                startInfo.RedirectStandardOutput = true;
            }
            procOutput = new StringBuilder("");
            
            // Redirecting standard output requires UseShellExecute to be false. CreateNoWindow
            // keeps the console hidden.
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;

            proc = new Process();
            proc.StartInfo = startInfo;
            proc.OutputDataReceived += new DataReceivedEventHandler(procOutputHandler);
            proc.Start();
            // BeginOutputReadLine starts asynchronous reads that raise OutputDataReceived once per
            // line, which procOutputHandler handles.
            proc.BeginOutputReadLine();

            frmMain frm = GetFrmParent();
            this.procStop = false;
            this.flagStop = false;

            int lineCnt = 0;
            // Polls until the solver has written at least one line to the output file, since the
            // header parsed below is not there before that. A solver that had ended while the file
            // was still empty has failed, and the run ends as stopped.
            while (lineCnt == 0 && !flagStop)
            {
                // The exit state is read before the line count. Any line the solver wrote before
                // exiting is then already counted, so a zero count with exited true really means
                // nothing was written.
                bool exited = proc.HasExited;
                lineCnt = CountLinesInFile(textBoxOutputFile.Text);
                if (lineCnt == 0 && exited)
                    flagStop = true;
                System.Threading.Thread.Sleep(100);
            }

            //search in .out file for layers & points
            FileStream fs = new FileStream(frmMain.outFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            String line;
            int counter = 0;
            try
            {
                StreamReader sr = new StreamReader(fs);
                while ((line = sr.ReadLine()) != null)
                {
                    if (line.Contains("\t    layer points=>"))
                    {
                        string[] arr = line.Split(' ');
                        frmMain.inlayerPoints = Int32.Parse(arr[arr.Length - 1]);
                    }
                    counter++;
                }
            }
            finally
            {
                if (fs != null)
                    fs.Dispose();
            }
            
            // An estimate of how long the output file will get. With 5 iterations, 100 layer
            // points and 20 LSMR iterations it is 5 * (100 + 20 + 10) = 650 lines.
            int expectedLineCount = Int32.Parse(textBoxMaxNoIterations.Text) * (frmMain.inlayerPoints + Int32.Parse(textBoxNoLSMRIterations.Text) + 10);
            SetControlPropertyValue(frm.progressBar, "Maximum", expectedLineCount);
            while (!proc.HasExited)
            {
                // Killing cmd by name is done first. Any process named 3dinv72 is killed,
                // including one started outside this form.
                if (flagStop)
                {
                    // Killing cmd does not end the solver it launched, so any process named
                    // 3dinv72 is killed by name first; cmd may end with it.
                    foreach (Process prc in Process.GetProcesses())
                    {
                        if (prc.ProcessName == "3dinv72")
                            prc.Kill();
                    }

                    if (!proc.HasExited)
                        proc.Kill();
                    // Waits for cmd to end before releasing it, then leaves the loop so the
                    // failure captions below are shown.
                    proc.WaitForExit();
                    proc.Close();
                    proc = null;
                    break;
                }
                else
                {
	                //output to inf file
	                SetControlPropertyValue(outputBox, "Text", OutputText());

	                //Check
	                int linesWritten = CountLinesInFile(textBoxOutputFile.Text);
	                // The value only advances while it is below the estimate, because a
	                // ProgressBar rejects a Value above its Maximum. On success it is set to the
	                // Maximum.
	                if (linesWritten < expectedLineCount)
		                SetControlPropertyValue(frm.progressBar, "Value", linesWritten);
	                imageResults(textBoxOutputFile.Text);
	                System.Threading.Thread.Sleep(100);
                }
            }

            // Without a main form handle, no status is shown and only procStop is updated.
            if (frm.IsHandleCreated == true)
            {
                // A run that ends with flagStop set shows the failed caption, whether a Stop
                // click, closing the form or the empty-output check set the flag. This replaces
                // the "stopped" caption that the Stop click set.
                if (flagStop)
                {
                    frm.Invoke((MethodInvoker)delegate { frm.barStaticItemStatus.Caption = "3dInv process failed."; });
                    SetControlPropertyValue(simpleButtonStart, "Text", "Start 3D Inversion");
                    SetControlPropertyValue(frm.progressBar, "Visible", false);
                }
                else
                {
	                SetControlPropertyValue(outputBox, "Text", OutputText());
	                SetControlPropertyValue(frm.progressBar, "Value", frm.progressBar.Maximum);
	                frm.Invoke((MethodInvoker)delegate { frm.barStaticItemStatus.Caption = "3dInv process executed successfully."; });
					SetControlPropertyValue(simpleButtonStart, "Text", "Start 3D Inversion");
                    frm.Invoke((MethodInvoker)delegate { frm.barSubItemGraph3D.Enabled = true; });
					
                }
            }
            this.procStop = true;
        }

        /// <summary>
        /// Sets a property by name, ignoring case, through reflection. For example "maximum"
        /// matches ProgressBar.Maximum. On another thread it calls itself again on the control's UI
        /// thread through Invoke, which waits for it. A control without a handle is silently
        /// skipped.
        /// </summary>
        private void SetControlPropertyValue(Control oControl, string propName, object propValue)
        {
            if (oControl.IsHandleCreated == true)
            {
                if (oControl.InvokeRequired)
                {
                    SetControlValueCallback d = new SetControlValueCallback(SetControlPropertyValue);
                    oControl.Invoke(d, new object[] { oControl, propName, propValue });
                }
                else
                {
                    foreach (PropertyInfo prop in oControl.GetType().GetProperties())
                    {
                        if (prop.Name.ToUpper() == propName.ToUpper())
                            prop.SetValue(oControl, propValue, null);
                    }
                }
            }
        }

        /// <summary>
        /// Counts lines by reading the file to its end. FileShare.ReadWrite lets it read while the
        /// solver still holds the file open for writing. FileMode.Open needs the file to exist,
        /// which validateOutput ensures before the worker starts.
        /// </summary>
        private static int CountLinesInFile(string f)
        {
            int counter = 0;
            FileStream fs = new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            String line;
            try
            {
                StreamReader sr = new StreamReader(fs);
                while ((line = sr.ReadLine()) != null)
                {
                    counter++;
                }
            }
            finally
            {
                if (fs != null)
                    fs.Dispose();
            }

            return counter;
        }

        /// <summary>
        /// Adds each non-empty stdout line as one chunk and records that chunk's length in the
        /// first free slot. For slot k, the length is the total minus the sum of slots 0 to k-1.
        /// When slot 9 fills, the oldest chunk's characters are cut from the front and the slots
        /// shift down. The buffer is then back to nine chunks, and the next line fills slot 9
        /// again.
        /// </summary>
        private static void procOutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            if (!String.IsNullOrEmpty(outLine.Data))
            {
                lock (procOutput)
                {
                    procOutput.Append(Environment.NewLine + outLine.Data);
                    int count = 0;
                    for (; count < 10; count++)
                    {
                        if (procOutputLengths[count] == 0)
                        {
                            if (count > 0)
                                procOutputLengths[count] = procOutput.Length - sumArray(procOutputLengths, count);
                            else
                            procOutputLengths[count] = procOutput.Length;
                            break;
                        }
                    }
                    if (procOutputLengths[9] != 0)
                    {
                        procOutput.Remove(0, procOutputLengths[0]);
                        shiftArray(procOutputLengths);
                    }
                }
            }
        }
        /// <summary>
        /// The solver's last lines, read under the lock that procOutputHandler writes them under.
        /// </summary>
        private static string OutputText()
        {
            lock (procOutput)
                return procOutput.ToString();
        }

        /// <summary>
        /// Drops slot 0 and moves slots 1 to 9 down one place, then frees slot 9. [5, 7, 9, ...]
        /// becomes [7, 9, ..., 0].
        /// </summary>
        private static void shiftArray(int[] arr)
        {
            for (int i = 0; i < 9; i++)
                arr[i] = arr[i + 1];
            arr[9] = 0;
        }
        /// <summary>
        /// Sums the first k slots. With [5, 7, 9, ...] and k = 3 it returns 21.
        /// </summary>
        private static int sumArray(int[] arr, int k)
        {
            int s = 0;
            for (int i = 0; i < k; i++)
                s += arr[i];

            return s;
        }

        /// <summary>
        /// An empty box passes here, and the Start click reports it. A path that does not exist
        /// cancels validation.
        /// </summary>
        private void textBoxInputFile_Validating(object sender, CancelEventArgs e)
        {
            if (textBoxInputFile.Text.Length > 0)
            {
                FileInfo cFi = new FileInfo(textBoxInputFile.Text);
                if (!cFi.Exists)
                {
                    e.Cancel = true;
                    this.errorProvider.SetError(this.textBoxInputFile, "The specified file does not exist");
                }
                else
                {
                    e.Cancel = false;
                    this.errorProvider.SetError(this.textBoxInputFile, "");
                }
            }
        }

        /// <summary>
        /// Validation calls validateOutput. Leaving this box therefore deletes and recreates an
        /// existing unlocked file at that path, emptying it.
        /// </summary>
        private void textBoxOutputFile_Validating(object sender, CancelEventArgs e)
        {
            if (!(validateOutput()))
                e.Cancel = true;
        }
        /// <summary>
        /// Empties the output file by deleting and recreating it when it is not locked, so old
        /// iterations are not read again. It returns false for an empty path, and for a file that
        /// cannot be made, whose reason the error provider shows.
        /// </summary>
        public bool validateOutput()
        {
            bool valid = false;
            if (textBoxOutputFile.Text.Length > 0)
            {
                FileInfo cFi = new FileInfo(textBoxOutputFile.Text);
                if (cFi.Exists)
                {
                    if (!IsFileLocked(cFi))
                    {
                        cFi.Delete();
                        using (FileStream fs = cFi.Create()) { }
                    }
                    valid = true;
                }
                else
                {
                    try
                    {
                        using (FileStream fs = cFi.Create()) { }
                        valid = true;
                    }
                    catch (Exception exc)
                    {
                        this.errorProvider.SetError(this.textBoxOutputFile, exc.Message);
                    }
                }
            }
            return valid;
        }

        private void textBoxLF_Validating(object sender, CancelEventArgs e)
        {
            if (textBoxLF.Text.Length > 0)
            {
                FileInfo cFi = new FileInfo(textBoxLF.Text);
                if (!cFi.Exists)
                {
                    e.Cancel = true;
                    this.errorProvider.SetError(this.textBoxLF, "The specified file does not exist");
                }
                else
                {
                    e.Cancel = false;
                    this.errorProvider.SetError(this.textBoxLF, "");
                }
            }
        }

        /// <summary>
        /// Scans the output file, tracking the last "ITERATION=&gt; N " line and the block length,
        /// which is layer points + 8 lines. When the scan reaches the line that ends that block and
        /// the iteration is newer than the last one rendered, a second pass reopens the file and
        /// parses that iteration. Because each finished block triggers once, several iterations
        /// written between polls are rendered one after another.
        /// </summary>
        public void imageResults(string outFile)
        {
            FileStream fs = new FileStream(outFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            String line;
            int counter = 1;
            int count = 0;
            int lineMargin = 0;
            // Until a "layer points=>" line is seen, a block is taken as 1000 lines long.
            int numLines = 1000;
            try
            {
                StreamReader sr = new StreamReader(fs);
                while ((line = sr.ReadLine()) != null)
                {
                    if (flagStop) break;
                    // The match is exact and includes the trailing space. counter ends one past
                    // the newest iteration number seen.
                    if (line.Equals("ITERATION=> " + counter + " "))
                    {
                        lineMargin = count;
                        counter++;
                    }
                    if (line.Contains("\t    layer points=>"))
                    {
                        string[] arr = line.Split(' ');
                        frmMain.inlayerPoints = Int32.Parse(arr[arr.Length - 1]);
                        numLines = frmMain.inlayerPoints + 8;
                    }

                    // count is the zero-based index of the current line. Equality holds on the
                    // line numLines after the latest iteration marker.
                    if (count == lineMargin + numLines)
                    {
                        // Example: iterationNo is 1 and the file holds "ITERATION=> 1 ", so
                        // counter is 2. Iteration 1 is rendered and iterationNo becomes 2. Later
                        // polls skip it until "ITERATION=> 2 " raises counter to 3.
                        if (iterationNo < counter)
                        {
                            iterationNo++;
                            //read from line margin and make images
                            FileStream fs2 = new FileStream(outFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            string line_2;
                            try
                            {
                                StreamReader sr2 = new StreamReader(fs2);
                                while ((line_2 = sr2.ReadLine()) != null)
                                {
                                    if (flagStop) break;
                                    // The PARAMETERS and LAYERS header lines are picked up while
                                    // this pass reads from the start of the file. The line after
                                    // LAYERS holds the points per layer as its last token.
                                    if (line_2.Contains("\t      PARAMETERS=>"))
                                    {
                                        string[] arr = line_2.Split(' ');
                                        parameters = Int32.Parse(arr[arr.Length-1]);
                                        frmMain.parameters = parameters;
                                    }
                                    if (line_2.Contains("\t          LAYERS=>"))
                                    {
                                        string[] arr = line_2.Split(' ');
                                        layers = Int32.Parse(arr[arr.Length - 1]);

                                        frmMain.inLayers = layers;

                                        line_2 = sr2.ReadLine();

                                        string[] arr_2 = line_2.Split(' ');
                                        layerPoints = Int32.Parse(arr_2[arr_2.Length - 1]);
                                    }
                                    // The fourth line after the marker holds the depths. The
                                    // points follow directly after it.
                                    if (line_2.Equals("ITERATION=> " + (counter - 1) + " "))
                                    {
                                        line_2 = sr2.ReadLine();
                                        line_2 = sr2.ReadLine();
                                        line_2 = sr2.ReadLine();
                                        line_2 = sr2.ReadLine();
                                        //array depth section
                                        string[] depth_arr = line_2.Split(' ');
                                        string depth_str = "";
                                        int counter_depth = 0;
                                        for (; counter_depth < depth_arr.Length; counter_depth++)
                                        {
                                            if (!(depth_arr[counter_depth].Equals("")))
                                                depth_str += depth_arr[counter_depth].Replace("'", "") + " ";
                                        }
                                        string[] depth_arr_2 = depth_str.Split(' ');

                                        frmMain.depths = depth_arr_2;

                                        float[] x, y;
                                        float[,] z, zlog;

                                        x = new float[layerPoints];
                                        y = new float[layerPoints];
                                        z = new float[layerPoints, layers];
                                        zlog = new float[layerPoints, layers];

                                        pointColors = new System.Windows.Media.Color[layerPoints, layers];

                                        bool xSliceFound = false, ySliceFound = false;
                                        int pointCount = 0;
                                        // Each point line is split on single spaces. Token 0 is x,
                                        // token 1 is y, and tokens 2 onward are one value per
                                        // layer. zlog keeps the base-10 logarithm of each value,
                                        // which sets the colour scale.
                                        while (pointCount < layerPoints)
                                        {
                                            line_2 = sr2.ReadLine();
                                            string[] arr = line_2.Split(' ');
                                            x[pointCount] = float.Parse(arr[0]);
                                            y[pointCount] = float.Parse(arr[1]);

                                            if (pointCount > 0)
                                            {
                                                // Only the first change counts. With x going 0, 0,
                                                // 5, 5, 10 the slice is 5.
                                                if (x[pointCount] != x[pointCount - 1] && !xSliceFound)
                                                {
                                                    //xSlice
                                                    xSlice = (x[pointCount]) - (x[pointCount - 1]);
                                                    xSliceFound = true;
                                                }
                                                if (y[pointCount] != y[pointCount - 1] && !ySliceFound)
                                                {
                                                    //ySlice
                                                    ySlice = (y[pointCount]) - (y[pointCount - 1]);
                                                    ySliceFound = true;
                                                }
                                            }

                                            for (int layer = 0; layer < layers; layer++)
                                            {
                                                z[pointCount, layer] = float.Parse(arr[layer + 2]);
                                                zlog[pointCount, layer] = (float) Math.Log10(double.Parse(arr[layer + 2]));
                                            }
                                            pointCount++;
                                        }

                                        //Read rms
                                        line_2 = sr2.ReadLine();
                                        line_2 = sr2.ReadLine();
                                        string[] arr_rms = line_2.Split(' ');
                                        rms = float.Parse(arr_rms[arr_rms.Length - 2]);

                                        //create image
                                        int xPoints = 1, yPoints = 1;
                                        // xPoints counts x changes before the first y change, and
                                        // yPoints counts every y change. Points are ordered by
                                        // rows of equal y. For x = 0,1,2,0,1,2 and y = 0,0,0,1,1,1
                                        // this gives a 3 by 2 grid.
                                        for (pointCount = 0; pointCount < x.Length - 1; pointCount++)
                                        {
                                            if (y[pointCount + 1] != y[pointCount])
                                                break;
                                            if (x[pointCount + 1] != x[pointCount])
                                                xPoints++;
                                        }

                                        for (pointCount = 0; pointCount < x.Length - 1; pointCount++)
                                        {
                                            if (y[pointCount + 1] != y[pointCount])
                                                yPoints++;
                                        }

                                        // The log range is taken over every layer, so all layer
                                        // images of one iteration share one colour scale.
                                        float izMin = getMin(zlog);
                                        float izMax = getMax(zlog);

                                        minZ = getMin(z);
                                        maxZ = getMax(z);

                                        for (int layer = 0; layer < layers; layer++)
                                        {
                                            if (flagStop) break;
                                            float[] imgZ = new float[layerPoints];
                                            for (int point = 0; point < layerPoints; point++)
                                                imgZ[point] = zlog[point, layer];

                                            // Files go into the images folder that Start empties,
                                            // named by iteration and layer. Iteration 3, layer 0
                                            // gives img03_00.png, and writeBitmap adds an "oriG"
                                            // copy.
                                            ImgGenerator imgGen = new ImgGenerator(layerPoints, izMin, izMax, xPoints, yPoints, Application.StartupPath + "/images/", "img" + (counter - 1).ToString("00") + "_" + layer.ToString("00") + ".png");
                                            imgGen.GenerateBitmap(x, y, imgZ, layer);
                                            imgGen.writeBitmap();
                                        }
                                        // Opens one graph form per rendered iteration. createGraph
                                        // marshals to the UI thread when needed.
                                        createGraph(counter - 1, (int)minZ, (int)maxZ, x, y, zlog, xPoints, yPoints);
                                    }
                                }
                            }
                            finally
                            {
                                if (fs2 != null)
                                    fs2.Dispose();
                            }
                        }
                        
                    }
                    count++;
                }
            }
            finally
            {
                if (fs != null)
                    fs.Dispose();
            }
        }
        private delegate void SetControlValueCallback(Control oControl, string propName, object propValue);

        /// <summary>
        /// Renders one layer of one iteration. The constructor sets up the 1-pixel-per-point map
        /// and a 20x copy. GenerateBitmap colours both, and writeBitmap labels them, saves them and
        /// disposes them, so calls must come in that order.
        /// </summary>
        public class ImgGenerator
        {
            private float[,] controlPoints;
            private Bitmap imgMap;
            private Bitmap imgMap2;
            public int numControlPoints;
            public float minValue;
            public float maxValue;
            public int width;
            public int height;
            public string path;
            public string fileName;
            private string[] colormap = new string[101];

            public ImgGenerator(int numControlPoints, float minValue, float maxValue, int width, int height, string path, string fileName)
            {
                this.numControlPoints = numControlPoints;
                // Sized from the static layerPoints rather than the numControlPoints argument.
                controlPoints = new float[layerPoints, 3];
                imgMap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                imgMap2 = new Bitmap(width * 20, height * 20, PixelFormat.Format32bppArgb);
                this.minValue = minValue;
                this.maxValue = maxValue;
                this.width = width;
                this.height = height;
                this.path = Path.GetFullPath(path);
                this.fileName = fileName;
                colormap = new string[101];

                // 101 colours in RRGGBB hex, indexed by a value scaled into 0..100 in
                // GenerateBitmap.
                colormap[0] = "9966FF"; colormap[1] = "9160FF"; colormap[2] = "895BFF"; colormap[3] = "8256FF"; colormap[4] = "7A51FF";
                colormap[5] = "724CFF"; colormap[6] = "6B47FF"; colormap[7] = "6342FF"; colormap[8] = "5B3DFF"; colormap[9] = "5438FF";
                colormap[10] = "4C33FF"; colormap[11] = "442DFF"; colormap[12] = "3D28FF"; colormap[13] = "3523FF"; colormap[14] = "2D1EFF";
                colormap[15] = "2619FF"; colormap[16] = "1E14FF"; colormap[17] = "160FFF"; colormap[18] = "0F0AFF"; colormap[19] = "0705FF";
                colormap[20] = "0000FF"; colormap[21] = "000CF2"; colormap[22] = "0019E5"; colormap[23] = "0026D8"; colormap[24] = "0033CC";
                colormap[25] = "003FBF"; colormap[26] = "004CB2"; colormap[27] = "0059A5"; colormap[28] = "006699"; colormap[29] = "00728C";
                colormap[30] = "007F7F"; colormap[31] = "008C72"; colormap[32] = "009966"; colormap[33] = "00A559"; colormap[34] = "00B24C";
                colormap[35] = "00BF3F"; colormap[36] = "00CC32"; colormap[37] = "00D826"; colormap[38] = "00E519"; colormap[39] = "00F20C";
                colormap[40] = "00FF00"; colormap[41] = "0CFF00"; colormap[42] = "19FF00"; colormap[43] = "26FF00"; colormap[44] = "33FF00";
                colormap[45] = "3FFF00"; colormap[46] = "4CFF00"; colormap[47] = "59FF00"; colormap[48] = "66FF00"; colormap[49] = "72FF00";
                colormap[50] = "7FFF00"; colormap[51] = "8CFF00"; colormap[52] = "99FF00"; colormap[53] = "A5FF00"; colormap[54] = "B2FF00";
                colormap[55] = "BFFF00"; colormap[56] = "CCFF00"; colormap[57] = "D8FF00"; colormap[58] = "E5FF00"; colormap[59] = "F2FF00";
                colormap[60] = "FFFF00"; colormap[61] = "FFF700"; colormap[62] = "FFEF00"; colormap[63] = "FFE800"; colormap[64] = "FFE000";
                colormap[65] = "FFD800"; colormap[66] = "FFD100"; colormap[67] = "FFC900"; colormap[68] = "FFC100"; colormap[69] = "FFBA00";
                colormap[70] = "FFB200"; colormap[71] = "FFAA00"; colormap[72] = "FFA300"; colormap[73] = "FF9B00"; colormap[74] = "FF9300";
                colormap[75] = "FF8C00"; colormap[76] = "FF8400"; colormap[77] = "FF7C00"; colormap[78] = "FF7500"; colormap[79] = "FF6D00";
                colormap[80] = "FF6600"; colormap[81] = "FF6000"; colormap[82] = "FF5B00"; colormap[83] = "FF5600"; colormap[84] = "FF5100";
                colormap[85] = "FF4C00"; colormap[86] = "FF4700"; colormap[87] = "FF4200"; colormap[88] = "FF3D00"; colormap[89] = "FF3800";
                colormap[90] = "FF3300"; colormap[91] = "FF2D00"; colormap[92] = "FF2800"; colormap[93] = "FF2300"; colormap[94] = "FF1E00";
                colormap[95] = "FF1900"; colormap[96] = "FF1400"; colormap[97] = "FF0F00"; colormap[98] = "FF0A00"; colormap[99] = "FF0500";
                colormap[100] = "FF0000";
            }
            /// <summary>
            /// Colours each point from its scaled value, records the colour in the shared
            /// pointColors for this layer, then paints both bitmaps. Points are read in order,
            /// width x height of them.
            /// </summary>
            public void GenerateBitmap(float[] inputX, float[] inputY, float[] inputZ, int layer)
            {
                for (var i = 0; i < numControlPoints; i++)
                {
                    controlPoints[i, 0] = inputX[i];
                    controlPoints[i, 1] = inputY[i];
                    // Scales the value into 0..100 for the colormap. For example min 1, max 3 and
                    // value 2 give 50. If max equals min, every value takes 0.
                    controlPoints[i, 2] = maxValue > minValue ? Math.Abs(inputZ[i] - minValue) * 255 / (maxValue - minValue) : 0;
                    controlPoints[i, 2] = (controlPoints[i, 2] * 100.0f) / 255.0f;
                    // The scaled value is truncated to an index. 50.7 uses entry 50, and the
                    // maximum value uses entry 100.
                    Color pixelColor = hexToRGB(colormap[(int)(controlPoints[i, 2])]);
                    pointColors[i, layer] = System.Windows.Media.Color.FromArgb(pixelColor.A, pixelColor.R, pixelColor.G, pixelColor.B);
                }


                /* Pixels rendering */
                int blockX = 1, blockY = 1, count = 0, startHeight;

                // Rows are filled from the bottom row up and left to right. The first row of
                // points, which has the first y, ends up at the bottom of the image.
                startHeight = height - 1;
                for (var h = 0; h < height; h++)
                {
                    for (var w = 0; w < width; w++)
                    {
                        imgMap.SetPixel(w, startHeight, hexToRGB(colormap[(int)controlPoints[count, 2]]));
                        count++;
                    }
                    startHeight--;
                }

                // The scan visits rows from the bottom. Each time it reaches the anchor (blockX,
                // blockY), it paints a 20 by 20 square in columns w-19..w and rows
                // startHeight..startHeight+19 with the next point's colour. The anchor then moves
                // 20 columns right, or after the last column returns to column 19 and moves 20
                // rows up.
                blockX = 19;
                blockY = height * 20 - 21;

                count = 0;
                startHeight = height * 20 - 1;
                for (var h = 0; h < height * 20; h++)
                {
                    for (var w = 0; w < width * 20; w++)
                    {
                        //the point matches the center 20x20 pointed by* in the mini-matrix below
                        if (w == blockX && startHeight == blockY)
                        {
                            if (blockX == width * 20 - 1)
                            {
                                blockX = 19;
                                if (blockY == 19)
                                    blockY = 0;
                                else
                                    blockY -= 20;
                            }
                            else
                                blockX += 20;
                            /*
                             *  * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                                * * * * * * * * * *
                             */
                            //render the 20x20 matrix
                            for (var _w = 0; _w < 20; _w++)
                            {
                                for (var _h = 0; _h < 20; _h++)
                                {
                                    imgMap2.SetPixel(w - _w, startHeight + _h, hexToRGB(colormap[(int)controlPoints[count, 2]]));
                                }
                            }
                            count++;
                        }
                    }
                    startHeight--;
                }

                // The same array object is handed to frmMain after each layer, so frmMain sees
                // every layer that has been filled so far.
                frmMain.pointColors = pointColors;
            }

            /// <summary>
            /// Maps a wavelength in nanometres to RGB in piecewise linear steps. Values outside
            /// 350..780 give black, and intensity fades near both ends. For 465 this gives red 0,
            /// green 0.5 and blue 1, which become (0, 128, 255).
            /// </summary>
            public Color getColorFromValue(int Wavelength, float maxValue)
            {
                double Red, Green, Blue;
                double alpha, newGamma = 1;
                int IntensityMax = 255;

                if (Wavelength >= 350 && Wavelength <= 439)
                {
                    Red = -(Wavelength - 440.0) / (440.0 - 350.0);
                    Green = 0.0;
                    Blue = 1.0;
                }
                else if (Wavelength >= 440 && Wavelength <= 489)
                {
                    Red = 0.0;
                    Green = (Wavelength - 440.0) / (490.0 - 440.0);
                    Blue = 1.0;
                }
                else if (Wavelength >= 490 && Wavelength <= 509)
                {
                    Red = 0.0;
                    Green = 1.0;
                    Blue = -(Wavelength - 510.0) / (510.0 - 490.0);
                }
                else if (Wavelength >= 510 && Wavelength <= 579)
                {
                    Red = (Wavelength - 510.0) / (580.0 - 510.0);
                    Green = 1.0;
                    Blue = 0.0;
                }
                else if (Wavelength >= 580 && Wavelength <= 644)
                {
                    Red = 1.0;
                    Green = -(Wavelength - 645.0) / (645.0 - 580.0);
                    Blue = 0.0;
                }
                else if (Wavelength >= 645 && Wavelength <= 780)
                {
                    Red = 1.0;
                    Green = 0.0;
                    Blue = 0.0;
                }
                else
                {
                    Red = 0.0;
                    Green = 0.0;
                    Blue = 0.0;
                }

                // Let the intensity fall off near the vision limits  
                if (Wavelength >= 350 && Wavelength <= 419)
                    alpha = 0.3 + 0.7 * (Wavelength - 350.0) / (420.0 - 350.0);
                else if (Wavelength >= 420 && Wavelength <= 700)
                    alpha = 1.0;
                else if (Wavelength >= 701 && Wavelength <= 780)
                    alpha = 0.3 + 0.7 * (780.0 - Wavelength) / (780.0 - 700.0);
                else
                    alpha = 0.0;

                // Adjust the values based on the factors
                int r, g, b;

                r = factorAdjust(Red, alpha, IntensityMax, newGamma);
                g = factorAdjust(Green, alpha, IntensityMax, newGamma);
                b = factorAdjust(Blue, alpha, IntensityMax, newGamma);

                return Color.FromArgb(r, g, b);
            }

            /// <summary>
            /// Each reads two hex digits at offsets 0, 2 and 4. "1A2B3C" gives 26, 43 and 60, and
            /// hexToRGB builds an opaque colour from them.
            /// </summary>
            public int hexToR(string h) { return int.Parse(h.Substring(0, 2), System.Globalization.NumberStyles.HexNumber); }
            public int hexToG(string h) { return int.Parse(h.Substring(2, 2), System.Globalization.NumberStyles.HexNumber); }
            public int hexToB(string h) { return int.Parse(h.Substring(4, 2), System.Globalization.NumberStyles.HexNumber); }
            public Color hexToRGB(string hex)
            {
                int r = hexToR(hex);
                    int g = hexToG(hex);
                    int b = hexToB(hex);
                return System.Drawing.Color.FromArgb(r, g, b);
            }

            /// <summary>
            /// Zero stays zero. Otherwise the channel is round(255 * (Color * Factor)^Gamma), so
            /// 0.5 with factor 1 and gamma 1 gives 128.
            /// </summary>
            private int factorAdjust(double Color, double Factor, int IntensityMax, double Gamma)
            {
                if (Color == 0.0)
                    return 0;
                else
                    return (int)Math.Round(IntensityMax * Math.Pow(Color * Factor, Gamma));
            }

            /// <summary>
            /// The smooth 20x enlargement is labelled through ImageLabeled with the grid spacing
            /// and saved under fileName. The blocky imgMap2 is labelled and saved with an "oriG"
            /// prefix. Both source bitmaps are disposed at the end, so this must be the last call
            /// on the instance.
            /// </summary>
            public void writeBitmap()
            {
                //add data labels and save output png
                Bitmap b, b2;
                b = (Bitmap)EnlargeImage(imgMap, 20);
                
                ImageLabeled gr = new ImageLabeled(xSlice, ySlice, width*20, height*20);
                gr.InitializeGraph();
                gr.CreateGraph(b);
                b.Dispose();
                b = gr.GetGraph();
                b.Save(Path.GetFullPath(path) + fileName, ImageFormat.Png);
                b.Dispose();

                gr.InitializeGraph();
                gr.CreateGraph(imgMap2);
                b2 = gr.GetGraph();
                b2.Save(Path.GetFullPath(path) + "oriG" + fileName, ImageFormat.Png);
                b2.Dispose();
                imgMap.Dispose();
                imgMap2.Dispose();
            }

            /// <summary>
            /// Works on 24-bit bytes, one colour channel at a time, skipping the outer pixel ring.
            /// Each byte takes the largest absolute difference among the four opposite neighbour
            /// pairs: two diagonals, vertical and horizontal, each 3 bytes or one row apart. It is
            /// raised to that value when it exceeds the threshold and the byte. The clone is the
            /// read source, so changes do not feed back, and b is changed in place and returned.
            /// </summary>
            public unsafe Bitmap EdgeEnhance(Bitmap b, byte nThreshold)
            {
                Bitmap bmSrc = (Bitmap)b.Clone();

                BitmapData bmData = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                BitmapData bmSrc_Data = bmSrc.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

                int stride = bmData.Stride;
                System.IntPtr Scan0 = bmData.Scan0;
                System.IntPtr SrcScan0 = bmSrc_Data.Scan0;

                unsafe
                {
                    byte* p = (byte*)(void*)Scan0;
                    byte* pSrc = (byte*)(void*)SrcScan0;
                    int nOffset = stride - b.Width * 3;
                    int nWidth = b.Width * 3;
                    int nPixel = 0, nPixel2 = 0;
                    // Moves to row 1, byte 3. Each row then advances past its last 3 bytes, the
                    // stride padding and the first 3 bytes of the next row.
                    p += stride;
                    pSrc += stride;
                    for (int y = 1; y < b.Height - 1; ++y)
                    {
                        p += 3; pSrc += 3;
                        for (int x = 3; x < nWidth - 3; ++x)
                        {
                            nPixel = Math.Abs(pSrc[-stride + 3] - pSrc[stride - 3]);
                            nPixel2 = (Math.Abs(pSrc[stride + 3] - pSrc[-stride - 3]));
                            if (nPixel2 > nPixel) nPixel = nPixel2;

                            nPixel2 = Math.Abs(pSrc[-stride] - pSrc[stride]);
                            if (nPixel2 > nPixel) nPixel = nPixel2;

                            nPixel2 = Math.Abs(pSrc[3] - pSrc[-3]);
                            if (nPixel2 > nPixel) nPixel = nPixel2;

                            if (nPixel > nThreshold && nPixel > *p)
                                *p = (byte)Math.Max(*p, nPixel);

                            ++p; ++pSrc;
                        }
                        p += nOffset + 3; pSrc += nOffset + 3;
                    }
                }

                b.UnlockBits(bmData);
                bmSrc.UnlockBits(bmSrc_Data);

                return b;
            }

            /// <summary>
            /// Returns the live map, not a copy, or a new blank bitmap when none exists.
            /// </summary>
            public Bitmap getBitmap()
            {
                if (imgMap != null)
                    return imgMap;
                else
                    return new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            }

            /// <summary>
            /// Draws the original stretched into a bitmap scale times larger with high-quality
            /// bilinear interpolation. A 4x3 image at scale 20 becomes 80x60.
            /// </summary>
            public Image EnlargeImage(Image original, int scale)
            {
                var bitmap = new Bitmap(original.Width * scale, original.Height * scale);
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    graphics.DrawImage(original, new Rectangle(Point.Empty, bitmap.Size));
                }
                return bitmap;
            }

            /// <summary>
            /// Applies the kernel to each 3x3 window read from b and writes the result to the
            /// window's centre in a clone. The border pixels therefore keep their original values.
            /// RGBArray[i, j] holds column offset i and row offset j, matching Matrix[i, j]. Each
            /// channel is divided by Factor, has Offset added and is clamped to 0..255, while alpha
            /// comes from the centre pixel.
            /// </summary>
            public Bitmap Convolution3x3(Bitmap b, ConvolutionMatrix m)
            {
                Bitmap bmTemp = (Bitmap)b.Clone();

                //Avoid taking edges into account
                Color[,] RGBArray = new Color[3, 3];

                int argb, rgb, rgb2, rgb3;
                for (int y = 0; y < b.Height - 2; ++y)
                    for (int x = 0; x < b.Width - 2; ++x)
                    {
                        RGBArray[0, 0] = b.GetPixel(x, y);
                        RGBArray[0, 1] = b.GetPixel(x, y + 1);
                        RGBArray[0, 2] = b.GetPixel(x, y + 2);
                        RGBArray[1, 0] = b.GetPixel(x + 1, y);
                        RGBArray[1, 1] = b.GetPixel(x + 1, y + 1);
                        RGBArray[1, 2] = b.GetPixel(x + 1, y + 2);
                        RGBArray[2, 0] = b.GetPixel(x + 2, y);
                        RGBArray[2, 1] = b.GetPixel(x + 2, y + 1);
                        RGBArray[2, 2] = b.GetPixel(x + 2, y + 2);

                        //Calculate the convolution sum for each channel
                        argb = RGBArray[1, 1].A;
                        rgb = (int)((RGBArray[0, 0].R * m.Matrix[0, 0] +
                                   RGBArray[1, 0].R * m.Matrix[1, 0] +
                                   RGBArray[2, 0].R * m.Matrix[2, 0] +
                                   RGBArray[0, 1].R * m.Matrix[0, 1] +
                                   RGBArray[1, 1].R * m.Matrix[1, 1] +
                                   RGBArray[2, 1].R * m.Matrix[2, 1] +
                                   RGBArray[0, 2].R * m.Matrix[0, 2] +
                                   RGBArray[1, 2].R * m.Matrix[1, 2] +
                                   RGBArray[2, 2].R * m.Matrix[2, 2]) / m.Factor + m.Offset);
                        if (rgb < 0)
                        {
                            rgb = 0;
                        }
                        else if (rgb > 255)
                        {
                            rgb = 255;
                        }

                        rgb2 = (int)((RGBArray[0, 0].G * m.Matrix[0, 0] +
                                    RGBArray[1, 0].G * m.Matrix[1, 0] +
                                    RGBArray[2, 0].G * m.Matrix[2, 0] +
                                    RGBArray[0, 1].G * m.Matrix[0, 1] +
                                    RGBArray[1, 1].G * m.Matrix[1, 1] +
                                    RGBArray[2, 1].G * m.Matrix[2, 1] +
                                    RGBArray[0, 2].G * m.Matrix[0, 2] +
                                    RGBArray[1, 2].G * m.Matrix[1, 2] +
                                    RGBArray[2, 2].G * m.Matrix[2, 2]) / m.Factor + m.Offset);
                        if (rgb2 < 0)
                        {
                            rgb2 = 0;
                        }
                        else if (rgb2 > 255)
                        {
                            rgb2 = 255;
                        }

                        rgb3 = (int)((RGBArray[0, 0].B * m.Matrix[0, 0] +
                                    RGBArray[1, 0].B * m.Matrix[1, 0] +
                                    RGBArray[2, 0].B * m.Matrix[2, 0] +
                                    RGBArray[0, 1].B * m.Matrix[0, 1] +
                                    RGBArray[1, 1].B * m.Matrix[1, 1] +
                                    RGBArray[2, 1].B * m.Matrix[2, 1] +
                                    RGBArray[0, 2].B * m.Matrix[0, 2] +
                                    RGBArray[1, 2].B * m.Matrix[1, 2] +
                                    RGBArray[2, 2].B * m.Matrix[2, 2]) / m.Factor + m.Offset);
                        if (rgb3 < 0)
                        {
                            rgb3 = 0;
                        }
                        else if (rgb3 > 255)
                        {
                            rgb3 = 255;
                        }

                        bmTemp.SetPixel(x + 1, y + 1, Color.FromArgb(argb, rgb, rgb2, rgb3));
                    }

                return bmTemp;
            }

            /// <summary>
            /// The kernel puts weight in the centre, -2 on the four side neighbours and 0 in the
            /// corners. Dividing by weight - 8 makes it sum to 1. With weight 11 on a flat area of
            /// 100 the result is (1100 - 800) / 3 + 1 = 101, because Offset stays 1.
            /// </summary>
            public Bitmap ApplySharpen(double weight, Bitmap img)
            {
                ConvolutionMatrix m = new ConvolutionMatrix(3);

                m.SetAll(1);
                m.Matrix[0, 0] = 0;
                m.Matrix[1, 0] = -2;
                m.Matrix[2, 0] = 0;

                m.Matrix[0, 1] = -2;
                m.Matrix[1, 1] = weight;
                m.Matrix[2, 1] = -2;

                m.Matrix[0, 2] = 0;
                m.Matrix[1, 2] = -2;
                m.Matrix[2, 2] = 0;

                m.Factor = weight - 8;

                return Convolution3x3(img, m);
            }
        }

        /// <summary>
        /// A square kernel for Convolution3x3. Factor divides each sum and Offset is added
        /// afterwards; both start at 1.
        /// </summary>
        public class ConvolutionMatrix
        {
            public double[,] Matrix;
            public int MatrixSize = 3;
            public double Factor = 1;
            public double Offset = 1;

            public ConvolutionMatrix(int size)
            {
                MatrixSize = size;
                Matrix = new double[size, size];
            }

            public void SetAll(double value)
            {
                for (int i = 0; i < MatrixSize; i++)
                    for (int j = 0; j < MatrixSize; j++)
                        Matrix[i, j] = value;
            }
        }

        /* Graph 2D*/
        private delegate void createGraphCallBack(int iter, int min, int max, float[] inX, float[] inY, float[,] inZlog, int xPoints, int yPoints);
        /// <summary>
        /// Invoke waits, so the worker thread pauses until the graph form has been created and
        /// shown on the UI thread. The form takes the RMS value parsed last into the static rms.
        /// </summary>
        public void createGraph(int iter, int min, int max, float[] inX, float[] inY, float[,] inZlog, int xPoints, int yPoints)
        {
            if (this.MdiParent.InvokeRequired)
            {
                createGraphCallBack CallBack = new createGraphCallBack(createGraph);
                this.Invoke(CallBack, new object[] { iter, min, max, inX, inY, inZlog, xPoints, yPoints });
            }
            else
            {
                frmGraph frmG = new frmGraph(iter, frmInput.rms, min, max, inX, inY, inZlog, xPoints, yPoints);
                frmG.MdiParent = this.MdiParent;
                frmG.Show();
            }
        }

        //when form is closed, do
        private void frmInput_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Raising the flag makes the worker kill the solver on its next poll and lets
            // imageResults stop early.
            flagStop = true;
            frmMain frm = GetFrmParent();
            frm.barStaticItemStatus.Caption = "System ready.";
            frm.ShowMainPanelAfterLastChild(this);
            frm.progressBar.Visible = false;
        }

        /// <summary>
        /// Raised before FormClosed, so the worker and imageResults can start stopping as soon as
        /// closing begins.
        /// </summary>
        private void frmInput_FormClosing(object sender, FormClosingEventArgs e)
        {
            flagStop = true;
        }

        /// <summary>
        /// Seeds from [0, 0] and scans every layer column, but only the first layerPoints rows, a
        /// count taken from the static field rather than the array. getMax works the same way.
        /// </summary>
        public float getMin(float[,] ar)
        {
            float min = ar[0, 0];
            for (int i = 0; i <= ar.GetUpperBound(1); ++i)
            {
                for (int j = 0; j < layerPoints; ++j)
                    if (ar[j, i] < min)
                        min = ar[j, i];
            }
            return min;
        }

        public float getMax(float[,] ar)
        {
            float max = ar[0, 0];
            for (int i = 0; i <= ar.GetUpperBound(1); ++i)
            {
                for (int j = 0; j < layerPoints; ++j)
                    if (ar[j, i] > max)
                        max = ar[j, i];
            }
            return max;
        }

        /// <summary>
        /// Trying an exclusive read-write open is the test. An IOException counts as locked, while
        /// other exceptions, such as missing access rights, propagate to the caller.
        /// </summary>
        public bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires their handlers. The digit-only KeyPress
        /// filter goes on the probe, layer, measurement and both iteration boxes, and Validating on
        /// the multiplier and the three path boxes. AutoValidate.EnableAllowFocusChange lets focus
        /// leave a box even when its Validating handler cancels. The parameter-file box and its
        /// button start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxProbes = new System.Windows.Forms.GroupBox();
            this.labelMeasurements = new System.Windows.Forms.Label();
            this.textBoxMeasurements = new System.Windows.Forms.TextBox();
            this.labelProbesZ = new System.Windows.Forms.Label();
            this.textBoxProbesZ = new System.Windows.Forms.TextBox();
            this.labelProbesY = new System.Windows.Forms.Label();
            this.textBoxProbesY = new System.Windows.Forms.TextBox();
            this.labelProbesX = new System.Windows.Forms.Label();
            this.textBoxProbesX = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.simpleButtonOF = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonIF = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxAT = new System.Windows.Forms.ComboBox();
            this.comboBoxDT = new System.Windows.Forms.ComboBox();
            this.textBoxOutputFile = new System.Windows.Forms.TextBox();
            this.textBoxInputFile = new System.Windows.Forms.TextBox();
            this.labelOutputFile = new System.Windows.Forms.Label();
            this.labelInputFile = new System.Windows.Forms.Label();
            this.labelArrayType = new System.Windows.Forms.Label();
            this.labelDataType = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxInversionType = new System.Windows.Forms.ComboBox();
            this.simpleButtonLF = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxParameters = new System.Windows.Forms.ComboBox();
            this.labelInversionType = new System.Windows.Forms.Label();
            this.textBoxLF = new System.Windows.Forms.TextBox();
            this.labelDefineParams = new System.Windows.Forms.Label();
            this.labelLagranianMultiplier = new System.Windows.Forms.Label();
            this.textBoxLagranianMultiplier = new System.Windows.Forms.TextBox();
            this.labelNoofLSMRIterations = new System.Windows.Forms.Label();
            this.textBoxNoLSMRIterations = new System.Windows.Forms.TextBox();
            this.labelMaxNoIterations = new System.Windows.Forms.Label();
            this.textBoxMaxNoIterations = new System.Windows.Forms.TextBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.simpleButtonStart = new DevExpress.XtraEditors.SimpleButton();
            this.outputBox = new System.Windows.Forms.RichTextBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.groupBoxProbes.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxProbes
            // 
            this.groupBoxProbes.Controls.Add(this.labelMeasurements);
            this.groupBoxProbes.Controls.Add(this.textBoxMeasurements);
            this.groupBoxProbes.Controls.Add(this.labelProbesZ);
            this.groupBoxProbes.Controls.Add(this.textBoxProbesZ);
            this.groupBoxProbes.Controls.Add(this.labelProbesY);
            this.groupBoxProbes.Controls.Add(this.textBoxProbesY);
            this.groupBoxProbes.Controls.Add(this.labelProbesX);
            this.groupBoxProbes.Controls.Add(this.textBoxProbesX);
            this.groupBoxProbes.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.groupBoxProbes.Location = new System.Drawing.Point(12, 15);
            this.groupBoxProbes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxProbes.Name = "groupBoxProbes";
            this.groupBoxProbes.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxProbes.Size = new System.Drawing.Size(254, 155);
            this.groupBoxProbes.TabIndex = 1;
            this.groupBoxProbes.TabStop = false;
            this.groupBoxProbes.Text = "Probes and Measurements";
            // 
            // labelMeasurements
            // 
            this.labelMeasurements.AutoSize = true;
            this.labelMeasurements.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelMeasurements.Location = new System.Drawing.Point(6, 126);
            this.labelMeasurements.Name = "labelMeasurements";
            this.labelMeasurements.Size = new System.Drawing.Size(107, 16);
            this.labelMeasurements.TabIndex = 7;
            this.labelMeasurements.Text = "Max Measurements:";
            // 
            // textBoxMeasurements
            // 
            this.textBoxMeasurements.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxMeasurements.Location = new System.Drawing.Point(119, 122);
            this.textBoxMeasurements.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxMeasurements.Name = "textBoxMeasurements";
            this.textBoxMeasurements.Size = new System.Drawing.Size(80, 20);
            this.textBoxMeasurements.TabIndex = 3;
            this.textBoxMeasurements.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBoxMeasurements.Validated += new System.EventHandler(this.textBoxMeasurements_Validated);
            // 
            // labelProbesZ
            // 
            this.labelProbesZ.AutoSize = true;
            this.labelProbesZ.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelProbesZ.Location = new System.Drawing.Point(6, 94);
            this.labelProbesZ.Name = "labelProbesZ";
            this.labelProbesZ.Size = new System.Drawing.Size(69, 16);
            this.labelProbesZ.TabIndex = 5;
            this.labelProbesZ.Text = "Max Layers:";
            // 
            // textBoxProbesZ
            // 
            this.textBoxProbesZ.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxProbesZ.Location = new System.Drawing.Point(119, 90);
            this.textBoxProbesZ.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxProbesZ.Name = "textBoxProbesZ";
            this.textBoxProbesZ.Size = new System.Drawing.Size(80, 20);
            this.textBoxProbesZ.TabIndex = 2;
            this.textBoxProbesZ.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBoxProbesZ.Validated += new System.EventHandler(this.textBoxProbesZ_Validated);
            // 
            // labelProbesY
            // 
            this.labelProbesY.AutoSize = true;
            this.labelProbesY.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelProbesY.Location = new System.Drawing.Point(6, 62);
            this.labelProbesY.Name = "labelProbesY";
            this.labelProbesY.Size = new System.Drawing.Size(79, 16);
            this.labelProbesY.TabIndex = 3;
            this.labelProbesY.Text = "Max Probes Y:";
            // 
            // textBoxProbesY
            // 
            this.textBoxProbesY.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxProbesY.Location = new System.Drawing.Point(119, 58);
            this.textBoxProbesY.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxProbesY.Name = "textBoxProbesY";
            this.textBoxProbesY.Size = new System.Drawing.Size(80, 20);
            this.textBoxProbesY.TabIndex = 1;
            this.textBoxProbesY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBoxProbesY.Validated += new System.EventHandler(this.textBoxProbesY_Validated);
            // 
            // labelProbesX
            // 
            this.labelProbesX.AutoSize = true;
            this.labelProbesX.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelProbesX.Location = new System.Drawing.Point(6, 30);
            this.labelProbesX.Name = "labelProbesX";
            this.labelProbesX.Size = new System.Drawing.Size(79, 16);
            this.labelProbesX.TabIndex = 1;
            this.labelProbesX.Text = "Max Probes X:";
            // 
            // textBoxProbesX
            // 
            this.textBoxProbesX.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxProbesX.Location = new System.Drawing.Point(119, 26);
            this.textBoxProbesX.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxProbesX.Name = "textBoxProbesX";
            this.textBoxProbesX.Size = new System.Drawing.Size(80, 20);
            this.textBoxProbesX.TabIndex = 0;
            this.textBoxProbesX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBoxProbesX.Validated += new System.EventHandler(this.textBoxProbesX_Validated);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.simpleButtonOF);
            this.groupBox1.Controls.Add(this.simpleButtonIF);
            this.groupBox1.Controls.Add(this.comboBoxAT);
            this.groupBox1.Controls.Add(this.comboBoxDT);
            this.groupBox1.Controls.Add(this.textBoxOutputFile);
            this.groupBox1.Controls.Add(this.textBoxInputFile);
            this.groupBox1.Controls.Add(this.labelOutputFile);
            this.groupBox1.Controls.Add(this.labelInputFile);
            this.groupBox1.Controls.Add(this.labelArrayType);
            this.groupBox1.Controls.Add(this.labelDataType);
            this.groupBox1.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.groupBox1.Location = new System.Drawing.Point(280, 15);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(492, 155);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data and Files";
            // 
            // simpleButtonOF
            // 
            this.simpleButtonOF.Location = new System.Drawing.Point(433, 119);
            this.simpleButtonOF.Name = "simpleButtonOF";
            this.simpleButtonOF.Size = new System.Drawing.Size(50, 25);
            this.simpleButtonOF.TabIndex = 8;
            this.simpleButtonOF.Text = "Browse";
            this.simpleButtonOF.Click += new System.EventHandler(this.simpleButtonOF_Click);
            // 
            // simpleButtonIF
            // 
            this.simpleButtonIF.Location = new System.Drawing.Point(433, 87);
            this.simpleButtonIF.Name = "simpleButtonIF";
            this.simpleButtonIF.Size = new System.Drawing.Size(50, 25);
            this.simpleButtonIF.TabIndex = 6;
            this.simpleButtonIF.Text = "Browse";
            this.simpleButtonIF.Click += new System.EventHandler(this.simpleButtonIF_Click);
            // 
            // comboBoxAT
            // 
            this.comboBoxAT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAT.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.comboBoxAT.FormattingEnabled = true;
            this.comboBoxAT.Items.AddRange(new object[] {
            "4 Electrode",
            "3 Electrode",
            "2 Electrode",
            "Mixed DD-PD"});
            this.comboBoxAT.Location = new System.Drawing.Point(123, 59);
            this.comboBoxAT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxAT.Name = "comboBoxAT";
            this.comboBoxAT.Size = new System.Drawing.Size(90, 24);
            this.comboBoxAT.TabIndex = 5;
            this.comboBoxAT.Validated += new System.EventHandler(this.comboBoxAT_Validated);
            // 
            // comboBoxDT
            // 
            this.comboBoxDT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDT.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.comboBoxDT.FormattingEnabled = true;
            this.comboBoxDT.Items.AddRange(new object[] {
            "Rho (Ohm-m)",
            "Res (Ohms)",
            "Res3dinv"});
            this.comboBoxDT.Location = new System.Drawing.Point(123, 27);
            this.comboBoxDT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxDT.Name = "comboBoxDT";
            this.comboBoxDT.Size = new System.Drawing.Size(90, 24);
            this.comboBoxDT.TabIndex = 4;
            this.comboBoxDT.Validated += new System.EventHandler(this.comboBoxDT_Validated);
            // 
            // textBoxOutputFile
            // 
            this.textBoxOutputFile.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxOutputFile.Location = new System.Drawing.Point(123, 123);
            this.textBoxOutputFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxOutputFile.Name = "textBoxOutputFile";
            this.textBoxOutputFile.Size = new System.Drawing.Size(291, 20);
            this.textBoxOutputFile.TabIndex = 9;
            this.textBoxOutputFile.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxOutputFile_Validating);
            this.textBoxOutputFile.Validated += new System.EventHandler(this.textBoxOutputFile_Validated);
            // 
            // textBoxInputFile
            // 
            this.textBoxInputFile.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxInputFile.Location = new System.Drawing.Point(123, 91);
            this.textBoxInputFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxInputFile.Name = "textBoxInputFile";
            this.textBoxInputFile.Size = new System.Drawing.Size(291, 20);
            this.textBoxInputFile.TabIndex = 7;
            this.textBoxInputFile.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxInputFile_Validating);
            this.textBoxInputFile.Validated += new System.EventHandler(this.textBoxInputFile_Validated);
            // 
            // labelOutputFile
            // 
            this.labelOutputFile.AutoSize = true;
            this.labelOutputFile.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelOutputFile.Location = new System.Drawing.Point(6, 126);
            this.labelOutputFile.Name = "labelOutputFile";
            this.labelOutputFile.Size = new System.Drawing.Size(91, 16);
            this.labelOutputFile.TabIndex = 7;
            this.labelOutputFile.Text = "Info Output File:";
            // 
            // labelInputFile
            // 
            this.labelInputFile.AutoSize = true;
            this.labelInputFile.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelInputFile.Location = new System.Drawing.Point(6, 94);
            this.labelInputFile.Name = "labelInputFile";
            this.labelInputFile.Size = new System.Drawing.Size(59, 16);
            this.labelInputFile.TabIndex = 5;
            this.labelInputFile.Text = "Input File:";
            // 
            // labelArrayType
            // 
            this.labelArrayType.AutoSize = true;
            this.labelArrayType.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelArrayType.Location = new System.Drawing.Point(6, 60);
            this.labelArrayType.Name = "labelArrayType";
            this.labelArrayType.Size = new System.Drawing.Size(67, 16);
            this.labelArrayType.TabIndex = 3;
            this.labelArrayType.Text = "Array Type:";
            // 
            // labelDataType
            // 
            this.labelDataType.AutoSize = true;
            this.labelDataType.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelDataType.Location = new System.Drawing.Point(6, 30);
            this.labelDataType.Name = "labelDataType";
            this.labelDataType.Size = new System.Drawing.Size(63, 16);
            this.labelDataType.TabIndex = 1;
            this.labelDataType.Text = "Data Type:";
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_FileOk);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBoxInversionType);
            this.groupBox2.Controls.Add(this.simpleButtonLF);
            this.groupBox2.Controls.Add(this.comboBoxParameters);
            this.groupBox2.Controls.Add(this.labelInversionType);
            this.groupBox2.Controls.Add(this.textBoxLF);
            this.groupBox2.Controls.Add(this.labelDefineParams);
            this.groupBox2.Controls.Add(this.labelLagranianMultiplier);
            this.groupBox2.Controls.Add(this.textBoxLagranianMultiplier);
            this.groupBox2.Controls.Add(this.labelNoofLSMRIterations);
            this.groupBox2.Controls.Add(this.textBoxNoLSMRIterations);
            this.groupBox2.Controls.Add(this.labelMaxNoIterations);
            this.groupBox2.Controls.Add(this.textBoxMaxNoIterations);
            this.groupBox2.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.groupBox2.Location = new System.Drawing.Point(12, 178);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Size = new System.Drawing.Size(760, 93);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Iterations and Parameters";
            // 
            // comboBoxInversionType
            // 
            this.comboBoxInversionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInversionType.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.comboBoxInversionType.FormattingEnabled = true;
            this.comboBoxInversionType.Items.AddRange(new object[] {
            "Quasi-Newton",
            "Gauss-Newton"});
            this.comboBoxInversionType.Location = new System.Drawing.Point(394, 27);
            this.comboBoxInversionType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxInversionType.Name = "comboBoxInversionType";
            this.comboBoxInversionType.Size = new System.Drawing.Size(100, 24);
            this.comboBoxInversionType.TabIndex = 12;
            this.comboBoxInversionType.Validated += new System.EventHandler(this.comboBoxInversionType_Validated);
            // 
            // simpleButtonLF
            // 
            this.simpleButtonLF.Location = new System.Drawing.Point(704, 55);
            this.simpleButtonLF.Name = "simpleButtonLF";
            this.simpleButtonLF.Size = new System.Drawing.Size(50, 25);
            this.simpleButtonLF.TabIndex = 15;
            this.simpleButtonLF.Text = "Browse";
            this.simpleButtonLF.Visible = false;
            this.simpleButtonLF.Click += new System.EventHandler(this.simpleButtonLF_Click);
            // 
            // comboBoxParameters
            // 
            this.comboBoxParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParameters.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.comboBoxParameters.FormattingEnabled = true;
            this.comboBoxParameters.Items.AddRange(new object[] {
            "Auto",
            "User"});
            this.comboBoxParameters.Location = new System.Drawing.Point(394, 59);
            this.comboBoxParameters.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxParameters.Name = "comboBoxParameters";
            this.comboBoxParameters.Size = new System.Drawing.Size(65, 24);
            this.comboBoxParameters.TabIndex = 14;
            this.comboBoxParameters.SelectedIndexChanged += new System.EventHandler(this.comboBoxParameters_SelectedIndexChanged);
            this.comboBoxParameters.Validated += new System.EventHandler(this.comboBoxParameters_Validated);
            // 
            // labelInversionType
            // 
            this.labelInversionType.AutoSize = true;
            this.labelInversionType.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelInversionType.Location = new System.Drawing.Point(277, 30);
            this.labelInversionType.Name = "labelInversionType";
            this.labelInversionType.Size = new System.Drawing.Size(86, 16);
            this.labelInversionType.TabIndex = 16;
            this.labelInversionType.Text = "Inversion Type:";
            // 
            // textBoxLF
            // 
            this.textBoxLF.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxLF.Location = new System.Drawing.Point(483, 58);
            this.textBoxLF.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxLF.Name = "textBoxLF";
            this.textBoxLF.Size = new System.Drawing.Size(199, 20);
            this.textBoxLF.TabIndex = 16;
            this.textBoxLF.Visible = false;
            this.textBoxLF.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxLF_Validating);
            this.textBoxLF.Validated += new System.EventHandler(this.textBoxLF_Validated);
            // 
            // labelDefineParams
            // 
            this.labelDefineParams.AutoSize = true;
            this.labelDefineParams.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelDefineParams.Location = new System.Drawing.Point(277, 62);
            this.labelDefineParams.Name = "labelDefineParams";
            this.labelDefineParams.Size = new System.Drawing.Size(105, 16);
            this.labelDefineParams.TabIndex = 7;
            this.labelDefineParams.Text = "Define Parameters:";
            // 
            // labelLagranianMultiplier
            // 
            this.labelLagranianMultiplier.AutoSize = true;
            this.labelLagranianMultiplier.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelLagranianMultiplier.Location = new System.Drawing.Point(518, 29);
            this.labelLagranianMultiplier.Name = "labelLagranianMultiplier";
            this.labelLagranianMultiplier.Size = new System.Drawing.Size(111, 16);
            this.labelLagranianMultiplier.TabIndex = 5;
            this.labelLagranianMultiplier.Text = "Lagranian Multiplier:";
            // 
            // textBoxLagranianMultiplier
            // 
            this.textBoxLagranianMultiplier.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxLagranianMultiplier.Location = new System.Drawing.Point(635, 25);
            this.textBoxLagranianMultiplier.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxLagranianMultiplier.Name = "textBoxLagranianMultiplier";
            this.textBoxLagranianMultiplier.Size = new System.Drawing.Size(50, 20);
            this.textBoxLagranianMultiplier.TabIndex = 13;
            this.textBoxLagranianMultiplier.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxLagranianMultiplier_Validating);
            this.textBoxLagranianMultiplier.Validated += new System.EventHandler(this.textBoxLagranianMultiplier_Validated);
            // 
            // labelNoofLSMRIterations
            // 
            this.labelNoofLSMRIterations.AutoSize = true;
            this.labelNoofLSMRIterations.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelNoofLSMRIterations.Location = new System.Drawing.Point(6, 62);
            this.labelNoofLSMRIterations.Name = "labelNoofLSMRIterations";
            this.labelNoofLSMRIterations.Size = new System.Drawing.Size(145, 16);
            this.labelNoofLSMRIterations.TabIndex = 3;
            this.labelNoofLSMRIterations.Text = "Number of LSMR Iterations:";
            // 
            // textBoxNoLSMRIterations
            // 
            this.textBoxNoLSMRIterations.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxNoLSMRIterations.Location = new System.Drawing.Point(174, 58);
            this.textBoxNoLSMRIterations.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxNoLSMRIterations.Name = "textBoxNoLSMRIterations";
            this.textBoxNoLSMRIterations.Size = new System.Drawing.Size(65, 20);
            this.textBoxNoLSMRIterations.TabIndex = 11;
            this.textBoxNoLSMRIterations.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBoxNoLSMRIterations.Validated += new System.EventHandler(this.textBoxNoLSMRIterations_Validated);
            // 
            // labelMaxNoIterations
            // 
            this.labelMaxNoIterations.AutoSize = true;
            this.labelMaxNoIterations.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.labelMaxNoIterations.Location = new System.Drawing.Point(6, 30);
            this.labelMaxNoIterations.Name = "labelMaxNoIterations";
            this.labelMaxNoIterations.Size = new System.Drawing.Size(162, 16);
            this.labelMaxNoIterations.TabIndex = 1;
            this.labelMaxNoIterations.Text = "Maximun Number of iterations:";
            // 
            // textBoxMaxNoIterations
            // 
            this.textBoxMaxNoIterations.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.textBoxMaxNoIterations.Location = new System.Drawing.Point(174, 26);
            this.textBoxMaxNoIterations.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxMaxNoIterations.Name = "textBoxMaxNoIterations";
            this.textBoxMaxNoIterations.Size = new System.Drawing.Size(65, 20);
            this.textBoxMaxNoIterations.TabIndex = 10;
            this.textBoxMaxNoIterations.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBoxMaxNoIterations.Validated += new System.EventHandler(this.textBoxMaxNoIterations_Validated);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // simpleButtonStart
            // 
            this.simpleButtonStart.AllowFocus = false;
            this.simpleButtonStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonStart.Location = new System.Drawing.Point(669, 516);
            this.simpleButtonStart.Name = "simpleButtonStart";
            this.simpleButtonStart.Size = new System.Drawing.Size(110, 40);
            this.simpleButtonStart.TabIndex = 17;
            this.simpleButtonStart.Text = "Start 3D Inversion";
            this.simpleButtonStart.Click += new System.EventHandler(this.simpleButtonStart_Click);
            // 
            // outputBox
            // 
            this.outputBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.outputBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.outputBox.Location = new System.Drawing.Point(13, 280);
            this.outputBox.Name = "outputBox";
            this.outputBox.ReadOnly = true;
            this.outputBox.Size = new System.Drawing.Size(640, 185);
            this.outputBox.TabIndex = 17;
            this.outputBox.TabStop = false;
            this.outputBox.Text = "";
            this.outputBox.Visible = false;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "INV Files (*.inv)|*.inv|INF Files (*.inf)|*.inf|Text files (*.txt)|*.txt|All files (*.*)|*.*";
            this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog_FileOk);
            // 
            // frmInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.outputBox);
            this.Controls.Add(this.simpleButtonStart);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxProbes);
            this.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmInput";
            this.Text = "Insert Data";
            this.TransparencyKey = System.Drawing.SystemColors.Window;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInput_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInput_FormClosed);
            this.Load += new System.EventHandler(this.frmInput_Load);
            this.groupBoxProbes.ResumeLayout(false);
            this.groupBoxProbes.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
