/*
 * Runs the main MDI window. It loads an input settings file into an input child form, accepts an
 * inversion results file, and builds a refined point grid from that results file for a 3D view.
 * One OpenFileDialog serves both loads, and the Filter string set by the clicked menu item decides
 * which path runs in FileOk. The grid build reads the file named by outFilename, turns each value
 * into its log10, finds vMin and vMax, and then adds interpolated points along x, then y, then
 * depth through the createPointArray overloads. The result is kept in the static gridPoints. New
 * points take their colors from the 101-entry colormap filled in frmMain_Load, so Load must run
 * before any grid is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Globalization;

namespace _3dInv
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// One grid sample: a position, a value and the display color used for it.
        /// </summary>
        public class gPointItem
        {
            public float x;
            public float y;
            public float z;
            /// <summary>
            /// In createGrid this holds the log10 of the value read from the file, not the raw
            /// value. It is also the value that gets interpolated and mapped to a color.
            /// </summary>
            public float v;
            public System.Windows.Media.Color clr;

            /// <summary>
            /// Leaves every field at its default; createPointArray fills the fields one by one for
            /// each interpolated point.
            /// </summary>
            public gPointItem()
            {
            }

            public gPointItem(float xf, float yf, float zf, float vf, System.Windows.Media.Color clrf)
            {
                x = xf;
                y = yf;
                z = zf;
                v = vf;
                clr = clrf;
            }
        }

        /// <summary>
        /// Together with inLayers, sets the size of the temporary [point-in-layer, layer] array in
        /// createGrid.
        /// </summary>
        public static int inlayerPoints;
        public static int inLayers;
        public static string[] depths;
         
        /// <summary>
        /// Holds 101 six-digit hex RGB strings, indexed 0 to 100 by the scaled value, and parsed by
        /// hexToRGB. The array is only filled in frmMain_Load.
        /// </summary>
        public string[] colormap = new string[101];
        /// <summary>
        /// Holds the colors of the original points, indexed [point within layer, layer] in the same
        /// way as the array read in createGrid.
        /// </summary>
        public static System.Windows.Media.Color[,] pointColors;
        /// <summary>
        /// Sets how many lines createGrid reads after the XYZ marker line, one point per line.
        /// </summary>
        public static int parameters; 

        /// <summary>
        /// Cache for the finished grid: createGrid rebuilds only while this is null. Each graph
        /// handler sets it to null first, so a fresh build always runs.
        /// </summary>
        public static gPointItem[] gridPoints = null; 
        /// <summary>
        /// Ratio of horizontal to vertical spacing, worked out in createGrid; it stays 1 until a
        /// grid has been built.
        /// </summary>
        public static float xyzRatio = 1;
        public static float pixelSize = 1;
        /// <summary>
        /// vMin and vMax are the log10 value range of the original points. They must be set before
        /// interpolation because the color index divides by their difference.
        /// </summary>
        public static float vMin;
        public static float vMax;
        /// <summary>
        /// Refinement factor: a gap between two neighbouring points is split into gridRes steps,
        /// which adds gridRes - 1 points.
        /// </summary>
        public static int gridRes = 2;
        /// <summary>
        /// Path of the results file, set in openFileDialog_FileOk and read by createGrid.
        /// </summary>
        public static string outFilename = "";

        public frmMain()
        {
            // Sets the culture before anything parses numbers, so Double.Parse in createGrid reads
            // '.' as the decimal separator whatever the machine locale is.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            InitializeComponent();

            string[] images = Directory.GetFiles(System.Windows.Forms.Application.StartupPath + @"/images");
        }

        private void barButtonItemExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Closing the form raises frmMain_FormClosing, which stops any running work and closes
            // the child forms.
            Close();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // The picture panel stays visible until a child form or a data load hides it.
            barStaticItemStatus.Caption = "System started";
            colormap[0] = "9966FF";
            colormap[1] = "9160FF";
            colormap[2] = "895BFF";
            colormap[3] = "8256FF";
            colormap[4] = "7A51FF";
            colormap[5] = "724CFF";
            colormap[6] = "6B47FF";
            colormap[7] = "6342FF";
            colormap[8] = "5B3DFF";
            colormap[9] = "5438FF";
            colormap[10] = "4C33FF";
            colormap[11] = "442DFF";
            colormap[12] = "3D28FF";
            colormap[13] = "3523FF";
            colormap[14] = "2D1EFF";
            colormap[15] = "2619FF";
            colormap[16] = "1E14FF";
            colormap[17] = "160FFF";
            colormap[18] = "0F0AFF";
            colormap[19] = "0705FF";
            colormap[20] = "0000FF";
            colormap[21] = "000CF2";
            colormap[22] = "0019E5";
            colormap[23] = "0026D8";
            colormap[24] = "0033CC";
            colormap[25] = "003FBF";
            colormap[26] = "004CB2";
            colormap[27] = "0059A5";
            colormap[28] = "006699";
            colormap[29] = "00728C";
            colormap[30] = "007F7F";
            colormap[31] = "008C72";
            colormap[32] = "009966";
            colormap[33] = "00A559";
            colormap[34] = "00B24C";
            colormap[35] = "00BF3F";
            colormap[36] = "00CC32";
            colormap[37] = "00D826";
            colormap[38] = "00E519";
            colormap[39] = "00F20C";
            colormap[40] = "00FF00";
            colormap[41] = "0CFF00";
            colormap[42] = "19FF00";
            colormap[43] = "26FF00";
            colormap[44] = "33FF00";
            colormap[45] = "3FFF00";
            colormap[46] = "4CFF00";
            colormap[47] = "59FF00";
            colormap[48] = "66FF00";
            colormap[49] = "72FF00";
            colormap[50] = "7FFF00";
            colormap[51] = "8CFF00";
            colormap[52] = "99FF00";
            colormap[53] = "A5FF00";
            colormap[54] = "B2FF00";
            colormap[55] = "BFFF00";
            colormap[56] = "CCFF00";
            colormap[57] = "D8FF00";
            colormap[58] = "E5FF00";
            colormap[59] = "F2FF00";
            colormap[60] = "FFFF00";
            colormap[61] = "FFF700";
            colormap[62] = "FFEF00";
            colormap[63] = "FFE800";
            colormap[64] = "FFE000";
            colormap[65] = "FFD800";
            colormap[66] = "FFD100";
            colormap[67] = "FFC900";
            colormap[68] = "FFC100";
            colormap[69] = "FFBA00";
            colormap[70] = "FFB200";
            colormap[71] = "FFAA00";
            colormap[72] = "FFA300";
            colormap[73] = "FF9B00";
            colormap[74] = "FF9300";
            colormap[75] = "FF8C00";
            colormap[76] = "FF8400";
            colormap[77] = "FF7C00";
            colormap[78] = "FF7500";
            colormap[79] = "FF6D00";
            colormap[80] = "FF6600";
            colormap[81] = "FF6000";
            colormap[82] = "FF5B00";
            colormap[83] = "FF5600";
            colormap[84] = "FF5100";
            colormap[85] = "FF4C00";
            colormap[86] = "FF4700";
            colormap[87] = "FF4200";
            colormap[88] = "FF3D00";
            colormap[89] = "FF3800";
            colormap[90] = "FF3300";
            colormap[91] = "FF2D00";
            colormap[92] = "FF2800";
            colormap[93] = "FF2300";
            colormap[94] = "FF1E00";
            colormap[95] = "FF1900";
            colormap[96] = "FF1400";
            colormap[97] = "FF0F00";
            colormap[98] = "FF0A00";
            colormap[99] = "FF0500";
            colormap[100] = "FF0000";

            // The 3D graph item is enabled again only after a results file has been loaded in
            // openFileDialog_FileOk.
            barSubItemGraph3D.Enabled = false;
         }

        #region "Functions"

        /// <summary>
        /// Returns the first MDI child whose runtime type is exactly formType, or null when there
        /// is none. Because Type objects are compared by reference, a form of a derived type does
        /// not match.
        /// </summary>
        public Form GetMdiChild(Type formType, bool createIfNull)
        {
            // forms loop
            foreach (Form frm in this.MdiChildren)
            {
                // matching type of form
                if (object.ReferenceEquals(frm.GetType(), formType))
                    // return this form
                    return frm;
            }
            return null;
        }

        /// <summary>
        /// When no child but the closing one is left, the main panel and results button come back.
        /// </summary>
        public void ShowMainPanelAfterLastChild(Form closing)
        {
            // TrueForAll is true for an empty array as well, so the panel also comes back when no
            // children are left at all.
            if (Array.TrueForAll(this.MdiChildren, child => child == closing))
            {
                MainPanel.Visible = true;
                barButtonItemInfResults.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps to a single input form: it reuses the open one if there is one, and creates it
        /// otherwise.
        /// </summary>
        public void InputData()
        {
            // see if the form is already open 
            frmInput frm = (frmInput)GetMdiChild(typeof(frmInput), false);
            if (frm == null)
            {
                // not open, create and show it
                frmInput child = new frmInput();
                child.MdiParent = this;
                child.Show();
            }
            else
            {
                // if it's open, activate it
                frm.Activate();
            }
        }
        #endregion

        #region"Archivo"
        private void barButtonItemInputData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            InputData();
            // Hides the background picture panel so the MDI child is not covered.
            MainPanel.Visible = false;
        }
        #endregion

        #region "Tabla de Datos"
        private void barButtonItemLoadData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // This exact Filter string is what openFileDialog_FileOk checks to pick the
            // settings-file path. The two strings must stay identical.
            openFileDialog.Filter = "3dinv File|*.in";
            openFileDialog.ShowDialog();
        }

        /// <summary>
        /// Runs only when the user confirms a file. The Filter left by whichever menu item opened
        /// the dialog chooses between reading a settings file into the input form and loading a
        /// results file.
        /// </summary>
        private void openFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            frmInput frm = (frmInput)GetMdiChild(typeof(frmInput), false);

            if (openFileDialog.Filter == "3dinv File|*.in")
            {
                // Creates the input form if needed, then fills its controls from the chosen file.
                // The form must already be shown so that its controls exist before ReadData writes
                // to them.
                if (frm == null)
                {
                    frmInput child = new frmInput();
                    child.MdiParent = this;
                    child.Show();
                    ReadData(child);
                }
                else
                {
                    frm.Activate();
                    ReadData(frm);
                }
            }
            else
            {
                // Results path: a short-lived input form is created only to run imageResults on
                // the file and is closed straight away. outFilename is kept for a later createGrid
                // call.
                frmInput child = new frmInput();
                child.MdiParent = this;
                outFilename = openFileDialog.FileName;
                child.imageResults(outFilename);
                child.Close();
                
                // Loading results makes the 3D graph available and locks the results button.
                // ShowMainPanelAfterLastChild turns that button back on when the last child
                // closes.
                if(!barSubItemGraph3D.Enabled)
                    barSubItemGraph3D.Enabled = true;
                barButtonItemInfResults.Enabled = false;
            }

            barStaticItemStatus.Caption = "Data loaded successfully.";
            barStaticItemStatus.Refresh();
            MainPanel.Visible = false;
        }

        /// <summary>
        /// Reads the settings file line by line. Each recognised marker line is followed by exactly
        /// one value line, which the branch reads at once. Lines that match no marker, including
        /// values left unread, are skipped.
        /// </summary>
        public void ReadData(frmInput frm)
        {
            StreamReader sr = new StreamReader(openFileDialog.FileName);
            string line = "";
            
            using (sr)
            while ((line = sr.ReadLine()) != null)
            {
                if (line.Equals("$MAX_PROBES_X"))
                {
                    frm.textBoxProbesX.Text = sr.ReadLine();
                    frm.textBoxProbesX.Select();
                }
                else if (line.Equals("$MAX_PROBES_Y"))
                {
                    frm.textBoxProbesY.Text = sr.ReadLine();
                    frm.textBoxProbesY.Select();
                }
                else if (line.Equals("$MAX_LAYERS"))
                {
                    frm.textBoxProbesZ.Text = sr.ReadLine();
                    frm.textBoxProbesZ.Select();
                }
                else if (line.Equals("$MAX_MEASUREMENTS"))
                {
                    frm.textBoxMeasurements.Text = sr.ReadLine();
                    frm.textBoxMeasurements.Select();
                }
                else if (line.Equals("$DATA_TYPE(resistivity=1,resistance=2,res3dinv_(loke)=3)"))
                {
                    line = sr.ReadLine();
                    // Data type codes 1, 2 and 3 map to combo indices 0, 1 and 2. Any other value
                    // leaves the selection as it was.
                    if (line.Equals("1"))
                        frm.comboBoxDT.SelectedIndex = 0;
                    else if (line.Equals("2"))
                        frm.comboBoxDT.SelectedIndex = 1;
                    else if (line.Equals("3"))
                        frm.comboBoxDT.SelectedIndex = 2;
                    frm.comboBoxDT.Select();
                }
                else if (line.Equals("$ARRAY_TYPE_(4_Electrode=1,3_Electrode=3,2_Electrode=4,Mixed_DD-PD=5)"))
                {
                    line = sr.ReadLine();
                    // Array type codes are not contiguous: 1, 3, 4 and 5 map to indices 0, 1, 2
                    // and 3. Code 2 has no entry.
                    if (line.Equals("1"))
                        frm.comboBoxAT.SelectedIndex = 0;
                    else if (line.Equals("3"))
                        frm.comboBoxAT.SelectedIndex = 1;
                    else if (line.Equals("4"))
                        frm.comboBoxAT.SelectedIndex = 2;
                    else if (line.Equals("5"))
                        frm.comboBoxAT.SelectedIndex = 3;
                    frm.comboBoxAT.Select();
                }
                else if (line.Equals("$DATA_INPUT_FILENAME"))
                {
                    frm.textBoxInputFile.Text = sr.ReadLine();
                    frm.textBoxInputFile.Select();
                }
                else if (line.Equals("$INFO_OUTPUT_FILENAME"))
                {
                    frm.textBoxOutputFile.Text = sr.ReadLine();
                    frm.textBoxOutputFile.Select();
                }
                else if (line.Equals("$MAXIMUM_NUMBER_OF_ITERATIONS"))
                {
                    frm.textBoxMaxNoIterations.Text = sr.ReadLine();
                    frm.textBoxMaxNoIterations.Select();
                }
                else if (line.Equals("$NUMBER_OF_LSMR_ITERATIONS"))
                {
                    frm.textBoxNoLSMRIterations.Text = sr.ReadLine();
                    frm.textBoxNoLSMRIterations.Select();
                }
                else if (line.Equals("$INVERSION_TYPE_(Quasi-Newton=1,Gauss-Newton=2)"))
                {
                    line = sr.ReadLine();
                    if (line.Equals("1"))
                        frm.comboBoxInversionType.SelectedIndex = 0;
                    else if(line.Equals("2"))
                        frm.comboBoxInversionType.SelectedIndex = 1;
                    frm.comboBoxInversionType.Select();
                }
                else if (line.Equals("$LAGRANIAN_MULTIPLIER"))
                {
                    frm.textBoxLagranianMultiplier.Text = sr.ReadLine();
                    frm.textBoxLagranianMultiplier.Select();
                }
                else if (line.Equals("$DEFINE_PARAMETERS_(auto=0,user=1)"))
                {
                    line = sr.ReadLine();
                    if (line.Equals("0"))
                        frm.comboBoxParameters.SelectedIndex = 0;
                    if (line.Equals("1"))
                        frm.comboBoxParameters.SelectedIndex = 1;
                    frm.comboBoxParameters.Select();
                }
                else if (line.Equals("$PARAMETER_USER_FILENAME"))
                {
                    // The file name is read only if user parameters were chosen earlier in the
                    // same file. Otherwise its value line stays unread and the loop skips it as an
                    // unknown line.
                    if (frm.comboBoxParameters.SelectedIndex == 1)
                    {
                        frm.textBoxLF.Text = sr.ReadLine();
                        frm.textBoxLF.Select();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// If an input form exists and has a process, the stop flag is set first, the form waits
        /// half a second, and then its worker thread is aborted. After that, every process with the
        /// name tested below is killed and all children are closed.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            frmInput frm = (frmInput)GetMdiChild(typeof(frmInput), false);

            if (frm != null)
            {
                if (frm.proc != null)
                {
                    frm.flagStop = true;
                    Thread.Sleep(500);
                    frm.runProcess.Abort();
                }

                foreach (Process process in Process.GetProcesses())
                {
                    if (process.ProcessName == "3dinv72")
                        process.Kill();
                }
            }

            foreach (Form f in this.MdiChildren)
            {
                f.Close();
            }
        }

        public void createGrid()
        {
            // Original points, indexed [point within layer, layer]. Every cell must be filled,
            // because getMin, getMax and the spacing calculations read all of them.
            gPointItem[,] ar = new gPointItem[inlayerPoints, inLayers];

            if (gridPoints == null)
            {
                // FileShare.ReadWrite lets the results file be opened even while another process
                // still has it open for writing.
                FileStream fs = new FileStream(outFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                using (fs)
                {
                    StreamReader sr = new StreamReader(fs);
                    string line;
                    int k = 0;
                    int l = 0;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.Equals("------------- XYZ FILE ---------------------"))
                        {
                            // Reads parameters lines. Each is split on single spaces into x, y, z
                            // and value, in that order. k counts points within a layer and moves
                            // on to the next layer l once it reaches frmInput.layerPoints.
                            for (int i = 0; i < parameters; i++)
                            {
                                line = sr.ReadLine();
                                string[] fields = line.Split(new char[] { ' ' });

                                if (k == frmInput.layerPoints)
                                {
                                    k = 0;
                                    l++;
                                }

                                // The value is stored as log10, so a value of 100 becomes 2.
                                // Original points keep their precomputed color from pointColors.
                                ar[k, l] = new gPointItem((float)Double.Parse(fields[0]), (float)Double.Parse(fields[1]), (float)Double.Parse(fields[2]), (float)Math.Log10(Double.Parse(fields[3])), pointColors[k, l]);
                                k++;
                            }
                        }
                    }
                }

                // These must run before the createPointArray calls below, because interpolated
                // colors are scaled against vMin and vMax.
                getMin(ar);
                getMax(ar);

                // Horizontal spacing of the first two points divided by the depth step between the
                // first two layers. With x 0 and 2 and depths 0 and -1, this gives 2 / 1 = 2, and
                // pixelSize becomes 20.
                xyzRatio = (ar[1, 0].x - ar[0, 0].x) / (ar[0, 0].z - ar[0, 1].z);
                pixelSize = (ar[1, 0].x - ar[0, 0].x) * 10;

                // First pass: new points are inserted along x between neighbours of a layer that
                // share the same y.
                gPointItem[] ymap2 = createPointArray(ar, "x");

                int r = 0;
                int i2 = 0;
                // r becomes the number of leading points that share the first y and depth, which
                // is the length of one refined x-row.
                while (i2 < ymap2.Length)
                {
                    if (i2 + 1 == ymap2.Length || ymap2[i2].y != ymap2[i2 + 1].y || ymap2[i2].z != ymap2[i2 + 1].z)
                    {
                        r++;
                        break;
                    }
                    r++;
                    i2++;
                }

                // cdiff becomes the number of y-rows at the first depth: one for each change of y,
                // plus one when the depth changes. For example, y values 0,0,0,1,1,1 followed by a
                // new depth give 2.
                int cdiff = 0;
                for (int i1 = 0; i1 < ymap2.Length; i1++)
                {
                    if (ymap2[i1].z == ymap2[i1 + 1].z)
                    {
                        if (ymap2[i1].y != ymap2[i1 + 1].y)
                            cdiff++;
                    }
                    else
                    {
                        cdiff++;
                        break;
                    }
                }

                // Reorders each layer block of r*cdiff points from x-rows into x-columns. The
                // inner kk loop steps by r to take the same x position from each later y-row at
                // that depth. With r = 3 and cdiff = 2, indices 0..5 become 0,3,1,4,2,5. This puts
                // points that share x next to each other for the y pass. jk then moves to the next
                // layer's block.
                int jk=0;
                gPointItem[,] ymap = new gPointItem[r*cdiff,inLayers];
                for (int j = 0; j < ymap.GetLength(1); j++)
                {
                    for (int i = 0; i < ymap.GetLength(0); i++)
                    {
                        for (int t = jk; t < jk+r; t++)
                        {
                            ymap[i, j] = ymap2[t];
                            i++;
                            for (int kk = t; kk + r < ymap2.Length && ymap2[kk].z == ymap2[kk + r].z; kk += r)
                            {
                                ymap[i, j] = ymap2[kk + r];
                                i++;
                            }
                        }
                    }
                    jk += (r*cdiff);
                }

                // Second pass: new points are inserted along y between neighbours that share the
                // same x.
                gPointItem[] zyxmap = createPointArray(ymap, "y");

                // c counts the leading points that share the first depth, which is the number of
                // refined points in one layer.
                int c = 1;
                int ja = 0;
                for (int i = 0; i < zyxmap.Length - 1; i++)
                {
                    if (zyxmap[i].z == zyxmap[i + 1].z)
                        c++;
                    else
                        break;
                }

                // Gathers the points at each (x,y) across all layers into one column, taking every
                // c-th point. With c = 4 and two layers, the order is 0,4,1,5,2,6,3,7. The last
                // pass can then interpolate along depth.
                gPointItem[] zyxmap2 = new gPointItem[c * inLayers];
                for (int i = 0; i < c; i++)
                {
                    int jd = i;
                    for (int j = 0; j < inLayers; j++)
                    {
                        zyxmap2[ja] = zyxmap[jd];
                        ja++;
                        jd += c;
                    }
                }

                // Third pass: new points are inserted along depth between neighbours that share
                // both x and y.
                gridPoints = createPointArray(zyxmap2);
            }
        }

        /// <summary>
        /// Inserts gridRes - 1 evenly spaced points between consecutive entries that share x and y,
        /// interpolating depth and value linearly. Other entries are copied as they are. For
        /// example, depths 0 and -3 with gridRes 3 give -1 and -2 in between.
        /// </summary>
        public gPointItem[] createPointArray(gPointItem[] gridPointsTemp)
        {
            gPointItem[] gridPointsTemp_n = new gPointItem[gridPointsTemp.Length * gridRes];
            int j = 0;

            // After writing the original point and its new points, i is stepped back once because
            // the for loop steps it again. A run therefore takes exactly gridRes slots.
            for (int i = 0; i < gridPointsTemp_n.Length; i++)
            {
                if (j < gridPointsTemp.Length)
                {
                    if (j + 1 < gridPointsTemp.Length && (gridPointsTemp[j + 1].x == gridPointsTemp[j].x) && (gridPointsTemp[j + 1].y == gridPointsTemp[j].y))
                    {
                        float zff = (gridPointsTemp[j + 1].z - gridPointsTemp[j].z) / gridRes;
                        float dif = (gridPointsTemp[j + 1].v - gridPointsTemp[j].v) / gridRes;

                        gridPointsTemp_n[i] = gridPointsTemp[j];
                        i++;

                        for (int l = 1; l <= gridRes - 1; l++)
                        {
                            gPointItem tempX = new gPointItem();
                            tempX.x = gridPointsTemp[j].x;
                            tempX.y = gridPointsTemp[j].y;
                            tempX.z = gridPointsTemp[j].z + (zff * l);
                            tempX.v = gridPointsTemp[j].v + (dif * l);

                            // Maps v linearly onto colormap indices 0 to 100; the *255 and /255
                            // cancel out. For example, with vMin 1, vMax 3 and v 2, the index is 1
                            // / 2 * 100 = 50. If vMax equals vMin, the index is 0.
                            int ptIndexX = vMax > vMin ? (int)(Math.Abs(tempX.v - vMin) * 255 / (vMax - vMin) * 100 / 255) : 0;
                            Color clrX = hexToRGB(colormap[ptIndexX]);
                            // The opaque GDI color is copied into the WPF Color type that
                            // gPointItem stores.
                            tempX.clr = System.Windows.Media.Color.FromArgb(clrX.A, clrX.R, clrX.G, clrX.B);

                            gridPointsTemp_n[i] = tempX;
                            i++;
                        }
                        i--;
                    }
                    else gridPointsTemp_n[i] = gridPointsTemp[j];

                    j++;
                }
            }

            // The output was sized for the worst case of gridRes slots per input point. Only the
            // entries before the first unfilled, null slot are kept.
            int tempL = 0;
            List<gPointItem> ll = new List<gPointItem>(gridPointsTemp_n);
            for (int i = 0; i < ll.Count; ++i)
            {
                if (ll[i] == null)
                {
                    tempL = i;
                    break;
                }
            }

            ll.RemoveRange(tempL, gridPointsTemp_n.Length - tempL);
            return ll.ToArray();
        }

        /// <summary>
        /// Flattens a [position, layer] array layer by layer and adds gridRes - 1 interpolated
        /// points between row neighbours. With axis "x", neighbours must share y and x is
        /// interpolated; with axis "y", neighbours must share x and y is interpolated. Depth is
        /// carried over unchanged.
        /// </summary>
        public gPointItem[] createPointArray(gPointItem[,] gridPointsTemp, string axis)
        {
            gPointItem[] gridPointsTemp_n = new gPointItem[gridPointsTemp.GetLength(0) * gridPointsTemp.GetLength(1) * gridRes];

            int j = 0;
            int k = 0;
            int l2 = 0;
            while (l2 < gridPointsTemp_n.Length)
            {
                // When a layer is used up, the method moves to the next layer and starts again at
                // its first position.
                if (j == gridPointsTemp.GetLength(0))
                {
                    j = 0;
                    k++;
                }

                // The last point of a row has no right-hand neighbour, so the branches below copy
                // it without interpolating.
                if ((j < gridPointsTemp.GetLength(0) - 1) && (k < inLayers))
                {
                    if (axis == "x")
                    {
                        if (gridPointsTemp[j + 1, k].y == gridPointsTemp[j, k].y)
                        {
                            float xff = (gridPointsTemp[j + 1, k].x - gridPointsTemp[j, k].x) / gridRes;
                            float dif = (gridPointsTemp[j + 1, k].v - gridPointsTemp[j, k].v) / gridRes;

                            gridPointsTemp_n[l2] = gridPointsTemp[j, k];
                            l2++;

                            for (int l = 1; l <= gridRes - 1; l++)
                            {
                                gPointItem tempX = new gPointItem();
                                tempX.x = gridPointsTemp[j, k].x + (xff * l);
                                tempX.y = gridPointsTemp[j, k].y;
                                tempX.z = gridPointsTemp[j, k].z;
                                tempX.v = gridPointsTemp[j, k].v + (dif * l);

                                // This uses the same 0 to 100 color index formula as the
                                // one-dimensional overload, based on vMin and vMax.
                                int ptIndexX = vMax > vMin ? (int)(Math.Abs(tempX.v - vMin) * 255 / (vMax - vMin) * 100 / 255) : 0;
                                Color clrX = hexToRGB(colormap[ptIndexX]);
                                tempX.clr = System.Windows.Media.Color.FromArgb(clrX.A, clrX.R, clrX.G, clrX.B);

                                gridPointsTemp_n[l2] = tempX;
                                l2++;
                            }
                            // The slot index is stepped back because the loop end steps it again,
                            // so an interpolated run takes gridRes slots.
                            l2--;
                        }
                        else
                        {
                            gridPointsTemp_n[l2] = gridPointsTemp[j, k];
                        }
                    }
                    else if (axis == "y")
                    {
                        if (gridPointsTemp[j + 1, k].x == gridPointsTemp[j, k].x)
                        {
                            float yff = (gridPointsTemp[j + 1, k].y - gridPointsTemp[j, k].y) / gridRes;
                            float dif = (gridPointsTemp[j + 1, k].v - gridPointsTemp[j, k].v) / gridRes;

                            gridPointsTemp_n[l2] = gridPointsTemp[j, k];
                            l2++;

                            for (int l = 1; l <= gridRes - 1; l++)
                            {
                                gPointItem tempX = new gPointItem();

                                tempX.x = gridPointsTemp[j, k].x;
                                tempX.y = gridPointsTemp[j, k].y + (yff * l);
                                tempX.z = gridPointsTemp[j, k].z;
                                tempX.v = gridPointsTemp[j, k].v + (dif * l);

                                int ptIndexX = vMax > vMin ? (int)(Math.Abs(tempX.v - vMin) * 255 / (vMax - vMin) * 100 / 255) : 0;
                                Color clrX = hexToRGB(colormap[ptIndexX]);
                                tempX.clr = System.Windows.Media.Color.FromArgb(clrX.A, clrX.R, clrX.G, clrX.B);

                                gridPointsTemp_n[l2] = tempX;
                                l2++;
                            }
                            l2--;
                        }
                        else
                        {
                            gridPointsTemp_n[l2] = gridPointsTemp[j, k];
                        }
                    }
                }
                else if ((j == gridPointsTemp.GetLength(0)-1) && (k < inLayers))
                {
                    gridPointsTemp_n[l2] = gridPointsTemp[j, k];
                }
                else if (j == gridPointsTemp.GetLength(0) - 1 && k == inLayers)
                {
                    // Once every layer has been consumed, k is stepped back to the last layer so
                    // the index stays in range, and then restored.
                    k--;
                    gridPointsTemp_n[l2] = gridPointsTemp[j, k];
                    k++;
                }
                j++;
                l2++;
            }

            int index = 0;
            List<gPointItem> ll = new List<gPointItem>(gridPointsTemp_n);
            for (int i = 0; i < ll.Count; ++i)
            {
                if (ll[i] == null)
                {
                    index = i;
                    break;
                }
            }

            // Keeps only the entries before the first null slot. The array was sized for gridRes
            // slots per input point.
            ll.RemoveRange(index, gridPointsTemp_n.Length - index);
            return ll.ToArray();
        }

        /// <summary>
        /// Scans every cell and sets the static vMin to the smallest log value.
        /// </summary>
        public void getMin(gPointItem[,] ar)
        {
            vMin = ar[0, 0].v;
            for (int y = 0; y <= ar.GetUpperBound(1); ++y)
            {
                for (int x = 0; x <= ar.GetUpperBound(0); ++x)
                {
                    if (ar[x, y].v < vMin)
                        vMin = ar[x, y].v;
                }
            }
        }

        /// <summary>
        /// Scans every cell and sets the static vMax to the largest log value.
        /// </summary>
        public void getMax(gPointItem[,] ar)
        {
            vMax = ar[0, 0].v;
            for (int y = 0; y <= ar.GetUpperBound(1); ++y)
            {
                for (int x = 0; x <= ar.GetUpperBound(0); ++x)
                {
                    if (ar[x, y].v > vMax)
                        vMax = ar[x, y].v;
                }
            }
        }

        /// <summary>
        /// hexToR, hexToG and hexToB each parse one two-character hex pair, found at offsets 0, 2
        /// and 4 of a six-character string.
        /// </summary>
        public int hexToR(string h) { return int.Parse(h.Substring(0, 2), System.Globalization.NumberStyles.HexNumber); }
        public int hexToG(string h) { return int.Parse(h.Substring(2, 2), System.Globalization.NumberStyles.HexNumber); }
        public int hexToB(string h) { return int.Parse(h.Substring(4, 2), System.Globalization.NumberStyles.HexNumber); }
        public Color hexToRGB(string hex)
        {
            int r = hexToR(hex);
            int g = hexToG(hex);
            int b = hexToB(hex);

            // The three-argument FromArgb always gives a fully opaque color.
            return Color.FromArgb(r, g, b);
        }

        #region"3D Graph"
        private void barButtonItemLow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Refresh draws the status text now, before createGrid runs on this same thread and
            // holds it up.
            barStaticItemStatus.Caption = "Rendering 3D Graph, please wait...";
            barStaticItemStatus.Refresh();

            // Clearing the cache makes createGrid read the results file again at the new
            // resolution.
            gridPoints = null;
            gridRes = 3;
            createGrid();
            frm3DGraph frm = new frm3DGraph();

            frm.MdiParent = this;
            frm.Show();
            MainPanel.Visible = false;
            // The graph item stays disabled until another results file is loaded.
            barSubItemGraph3D.Enabled = false;
        }

        private void barButtonItemMedium_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            barStaticItemStatus.Caption = "Rendering 3D Graph, please wait...";
            barStaticItemStatus.Refresh();

            gridPoints = null;
            gridRes = 4;
            createGrid();
            frm3DGraph frm = new frm3DGraph();

            frm.MdiParent = this;
            frm.Show();
            MainPanel.Visible = false;
            barSubItemGraph3D.Enabled = false;
        }

        private void barButtonItemHigh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            barStaticItemStatus.Caption = "Rendering 3D Graph, please wait...";
            barStaticItemStatus.Refresh();

            gridPoints = null;
            // Uses the same factor as the medium handler, so both give the same grid.
            gridRes = 4;
            createGrid(); 
            frm3DGraph frm = new frm3DGraph();

            frm.MdiParent = this;
            frm.Show();
            MainPanel.Visible = false;
            barSubItemGraph3D.Enabled = false;
        }

        /// <summary>
        /// The reachable graph action, since the Low, Medium and High buttons are never shown. It
        /// builds the grid with gridRes 3 and opens the graph window.
        /// </summary>
        private void barSubItemGraph3D_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            barStaticItemStatus.Caption = "Rendering 3D Graph, please wait...";
            barStaticItemStatus.Refresh();

            gridPoints = null;
            gridRes = 3;
            createGrid(); 
            frm3DGraph frm = new frm3DGraph();

            frm.MdiParent = this;
            frm.Show();
            MainPanel.Visible = false;
            barSubItemGraph3D.Enabled = false;
        }
        #endregion

        private void barButtonItemInfResults_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Any Filter other than the settings-file one sends openFileDialog_FileOk down the
            // results path.
            openFileDialog.Filter = "3dinv Results File|*.inf;*.inv";
            openFileDialog.ShowDialog();
        }
    }
}
