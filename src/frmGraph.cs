/*
 * Shows one iteration as an MDI child. The constructor adds a group box and picture box per layer,
 * taking the count from frmInput.layers and the titles from frmMain.depths, then loads each
 * layer's PNG from the images folder. Load draws the parent's colormap into the scale, and the
 * check box reloads every layer with the oriG prefix. A shared mouse handler maps a pixel to an
 * index into the arrays passed in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace _3dInv
{
    /// <summary>
    /// One iteration's result: the labelled picture of each layer that ImgGenerator wrote, a colour
    /// scale from min to max, and the x, y and value of the point under the mouse.
    /// </summary>
    public class frmGraph : Form
    {
        /// <summary>
        /// Kept from the constructor for the readout; inX and inY are indexed by point and inZlog
        /// by [point, layer], and inZlog holds log10 values.
        /// </summary>
        private int iter;
        private float[] inX, inY;
        private float[,] inZlog;
        private int xPoints, yPoints;
        /// <summary>
        /// Each box's Tag holds its layer index, so one mouse handler serves them all.
        /// </summary>
        private PictureBox[] pictureBoxLayers;

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.PictureBox pictureBoxScale;
        private System.Windows.Forms.Label labelMin;
        private System.Windows.Forms.Label labelMax;
        private System.Windows.Forms.CheckBox checkBoxCells;
        private System.Windows.Forms.Label labelReadout;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelLayers;
        private System.ComponentModel.IContainer components = null;

        public frmGraph(int iter, float rms, int min, int max, float[] inX, float[] inY, float[,] inZlog, int xPoints, int yPoints)
        {
            InitializeComponent();
            this.iter = iter;
            this.inX = inX;
            this.inY = inY;
            this.inZlog = inZlog;
            this.xPoints = xPoints;
            this.yPoints = yPoints;

            this.Text = "Iteration " + iter + " - RMS " + rms + " %";
            labelMin.Text = min.ToString();
            labelMax.Text = max.ToString();

            // The static layer count must match this iteration's image files, since Image.FromFile
            // throws on a missing file.
            pictureBoxLayers = new PictureBox[frmInput.layers];
            for (int layer = 0; layer < frmInput.layers; layer++)
            {
                GroupBox groupBox = new GroupBox();
                groupBox.AutoSize = true;
                groupBox.Text = "Layer " + (layer + 1) + " - Depth " + frmMain.depths[layer];

                PictureBox pictureBox = new PictureBox();
                pictureBox.Location = new Point(6, 20);
                pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
                pictureBox.Tag = layer;
                pictureBox.MouseMove += new MouseEventHandler(this.pictureBoxLayer_MouseMove);
                groupBox.Controls.Add(pictureBox);

                flowLayoutPanelLayers.Controls.Add(groupBox);
                pictureBoxLayers[layer] = pictureBox;
            }
            ShowPictures("");
        }

        private frmMain GetFrmParent()
        {
            return (frmMain)this.MdiParent;
        }

        /// <summary>
        /// Loads img{iter}_{layer}.png, or its "oriG" cell picture, through a copy, so that the file
        /// is not held open and the next run can delete it.
        /// </summary>
        private void ShowPictures(string prefix)
        {
            for (int layer = 0; layer < pictureBoxLayers.Length; layer++)
            {
                // For iteration 3, layer 0 and prefix oriG, the name is oriGimg03_00.png in the
                // images folder under the startup folder.
                string file = Application.StartupPath + "/images/" + prefix + "img" + iter.ToString("00") + "_" + layer.ToString("00") + ".png";
                using (Image image = Image.FromFile(file))
                {
                    // The old picture is disposed before the swap, since every call makes a new
                    // Bitmap.
                    if (pictureBoxLayers[layer].Image != null)
                        pictureBoxLayers[layer].Image.Dispose();
                    pictureBoxLayers[layer].Image = new Bitmap(image);
                }
            }
        }

        private void frmGraph_Load(object sender, EventArgs e)
        {
            // The scale shows the 101 colormap colours, two pixels each.
            frmMain frm = GetFrmParent();
            // The width fits a colormap of exactly 101 entries; any further entries would be drawn
            // past the right edge.
            Bitmap scale = new Bitmap(202, 15);
            using (Graphics g = Graphics.FromImage(scale))
            {
                for (int i = 0; i < frm.colormap.Length; i++)
                {
                    // Converted by the parent's hexToRGB; each brush is disposed after its fill.
                    using (SolidBrush brush = new SolidBrush(frm.hexToRGB(frm.colormap[i])))
                        g.FillRectangle(brush, i * 2, 0, 2, 15);
                }
            }
            pictureBoxScale.Image = scale;
        }

        private void checkBoxCells_CheckedChanged(object sender, EventArgs e)
        {
            ShowPictures(checkBoxCells.Checked ? "oriG" : "");
        }

        /// <summary>
        /// Finds the 20-pixel cell under the mouse inside the picture's margin; rows count from the
        /// bottom, x fastest, as the points were read.
        /// </summary>
        private void pictureBoxLayer_MouseMove(object sender, MouseEventArgs e)
        {
            int layer = (int)((PictureBox)sender).Tag;
            // Pixel offsets inside the margin; anything outside the xPoints by yPoints grid of
            // cells clears the readout.
            int px = e.X - ImageLabeled.Margin, py = e.Y - ImageLabeled.Margin;
            if (px < 0 || py < 0 || px >= xPoints * ImageLabeled.CellSize || py >= yPoints * ImageLabeled.CellSize)
            {
                labelReadout.Text = "";
                return;
            }
            // Picture rows run downward and points run upward: with CellSize 20, xPoints 3,
            // yPoints 2, px 45 and py 5, column 2 and row 0 give point (2 - 1 - 0) * 3 + 2 = 5.
            int point = (yPoints - 1 - py / ImageLabeled.CellSize) * xPoints + px / ImageLabeled.CellSize;
            // The stored log is turned back into the value as 10 to its power, shown with at most
            // two decimals.
            labelReadout.Text = "x: " + inX[point] + "   y: " + inY[point] + "   value: " + Math.Pow(10, inZlog[point, layer]).ToString("0.##");
        }

        private void frmGraph_FormClosed(object sender, FormClosedEventArgs e)
        {
            GetFrmParent().ShowMainPanelAfterLastChild(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.pictureBoxScale = new System.Windows.Forms.PictureBox();
            this.labelMin = new System.Windows.Forms.Label();
            this.labelMax = new System.Windows.Forms.Label();
            this.checkBoxCells = new System.Windows.Forms.CheckBox();
            this.labelReadout = new System.Windows.Forms.Label();
            this.flowLayoutPanelLayers = new System.Windows.Forms.FlowLayoutPanel();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.pictureBoxScale);
            this.panelTop.Controls.Add(this.labelMin);
            this.panelTop.Controls.Add(this.labelMax);
            this.panelTop.Controls.Add(this.checkBoxCells);
            this.panelTop.Controls.Add(this.labelReadout);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(784, 48);
            // 
            // pictureBoxScale
            // 
            this.pictureBoxScale.Location = new System.Drawing.Point(12, 8);
            this.pictureBoxScale.Name = "pictureBoxScale";
            this.pictureBoxScale.Size = new System.Drawing.Size(202, 15);
            // 
            // labelMin
            // 
            this.labelMin.AutoSize = true;
            this.labelMin.Location = new System.Drawing.Point(9, 26);
            this.labelMin.Name = "labelMin";
            // 
            // labelMax
            // 
            this.labelMax.Location = new System.Drawing.Point(134, 26);
            this.labelMax.Name = "labelMax";
            this.labelMax.Size = new System.Drawing.Size(83, 16);
            this.labelMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // checkBoxCells
            // 
            this.checkBoxCells.AutoSize = true;
            this.checkBoxCells.Location = new System.Drawing.Point(240, 12);
            this.checkBoxCells.Name = "checkBoxCells";
            this.checkBoxCells.Text = "Show cells";
            this.checkBoxCells.CheckedChanged += new System.EventHandler(this.checkBoxCells_CheckedChanged);
            // 
            // labelReadout
            // 
            this.labelReadout.AutoSize = true;
            this.labelReadout.Location = new System.Drawing.Point(350, 14);
            this.labelReadout.Name = "labelReadout";
            // 
            // flowLayoutPanelLayers
            // 
            this.flowLayoutPanelLayers.AutoScroll = true;
            this.flowLayoutPanelLayers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelLayers.Name = "flowLayoutPanelLayers";
            // 
            // frmGraph
            // 
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.flowLayoutPanelLayers);
            this.Controls.Add(this.panelTop);
            this.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.Name = "frmGraph";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGraph_FormClosed);
            this.Load += new System.EventHandler(this.frmGraph_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
