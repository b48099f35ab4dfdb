/*
 * Tests drive the main form through the Gui helper: loading a results file, the graph windows and
 * PNG images it writes, the labelled frame around a picture, the mouse readout of a graph, and the
 * refined grid with its colours. The tests share static state on frmMain and frmInput and one
 * images folder, so each test sets what it later reads. Results makes edited temporary copies of
 * the sample file, so a test can vary the data without needing another data file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace _3dInv.Tests
{
    /// <summary>
    /// data/results.inv: a 3 x 3 grid (x 0, 2, 4; y 0, 1, 2), layers at depth 1 and 2, two
    /// iterations, and the XYZ block of the second.
    /// </summary>
    public class ResultsTests
    {
        /// <summary>
        /// Every load passes this filter to Gui.ChooseFile, together with the file to pick.
        /// </summary>
        private const string ResultsFilter = "3dinv Results File|*.inf;*.inv";

        [Fact]
        public void LoadingResultsOpensOneGraphPerIteration()
        {
            // The images folder is emptied first so the file list checked below holds only what
            // this load writes.
            Gui.EmptyImages();
            frmMain main = Gui.StartMain();
            try
            {
                Gui.ChooseFile(main, ResultsFilter, Gui.Data("results.inv"));

                // Titles are sorted so that the check does not depend on the order in which Graphs
                // returns the windows.
                Assert.Equal(new[] { "Iteration 1 - RMS 20 %", "Iteration 2 - RMS 10 %" }, Gui.Graphs(main).Select(f => f.Text).OrderBy(t => t));
                // Two iterations times two layers give four names under each prefix, numbered by
                // two-digit iteration and layer from 00; the ordinal sort keeps the order fixed
                // across cultures.
                Assert.Equal(new[] { "img01_00.png", "img01_01.png", "img02_00.png", "img02_01.png", "oriGimg01_00.png", "oriGimg01_01.png", "oriGimg02_00.png", "oriGimg02_01.png" },
                    Directory.GetFiles(Gui.Images).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                Assert.Equal("Data loaded successfully.", Gui.Status(main));
                Assert.True(Gui.MenuItem(main, "View 3D Graph").Enabled);
                Assert.False(Gui.MenuItem(main, "Application", "Load Inverse Results file").Enabled);

                // The main panel and the results item come back with the last graph only.
                Gui.Graphs(main)[0].Close();
                // DoEvents lets the close handling run before the state is checked.
                Application.DoEvents();
                Assert.False(main.MainPanel.Visible);
                Assert.False(Gui.MenuItem(main, "Application", "Load Inverse Results file").Enabled);
                Gui.Graphs(main)[0].Close();
                Application.DoEvents();
                Assert.True(main.MainPanel.Visible);
                Assert.True(Gui.MenuItem(main, "Application", "Load Inverse Results file").Enabled);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void EveryPointOfAUniformOrSingleLineResultIsDrawn()
        {
            // The margin frames each picture on every side, so pixel positions inside the picture
            // are offset by it.
            int m = ImageLabeled.Margin;
            frmMain main = Gui.StartMain();
            try
            {
                // Where all values are equal, every cell takes the lowest colour.
                Gui.ChooseFile(main, ResultsFilter, Uniform());
                Assert.Equal(2, Gui.Graphs(main).Length);
                // The point at m + 10 lies inside the first 20-pixel cell, clear of the frame.
                using (Bitmap cells = new Bitmap(Path.Combine(Gui.Images, "oriGimg02_01.png")))
                    Assert.Equal(main.hexToRGB(main.colormap[0]).ToArgb(), cells.GetPixel(m + 10, m + 10).ToArgb());

                // The three points of a single line give a picture three cells wide.
                foreach (Form graph in Gui.Graphs(main))
                    graph.Close();
                // The first pattern deletes the point lines whose second field is 1 or 2, leaving
                // only the y 0 row; the counts drop to match, from 9 points to 3 and from 18 (9 x
                // 2 layers) to 6.
                Gui.ChooseFile(main, ResultsFilter, Results("line", @"^\d [12] .*\n", "", "PARAMETERS=> 18", "PARAMETERS=> 6", "points=> 9", "points=> 3"));
                using (Bitmap cells = new Bitmap(Path.Combine(Gui.Images, "oriGimg02_00.png")))
                    Assert.Equal(new Size(3 * 20 + 2 * m, 20 + 2 * m), cells.Size);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void LabelledImageFramesThePictureWithALabelPerCell()
        {
            Bitmap picture = new Bitmap(60, 40);
            using (Graphics g = Graphics.FromImage(picture))
                g.Clear(Color.Red);
            ImageLabeled labeled = new ImageLabeled(1.5f, 2f, 60, 40);
            int m = ImageLabeled.Margin;

            labeled.InitializeGraph();
            labeled.CreateGraph(picture);
            Bitmap first = labeled.GetGraph();
            // The result is the picture plus the margin on each side, here 60 x 40 grown by 2m
            // each way.
            Assert.Equal(new Size(60 + 2 * m, 40 + 2 * m), first.Size);
            // The picture's last column on its top row is still red, so it is copied at offset (m,
            // m) without scaling.
            Assert.Equal(Color.Red.ToArgb(), first.GetPixel(m + 59, m).ToArgb());
            // x = m + 70 lies past the picture's right edge at m + 60, in a margin that stays
            // white.
            Assert.Equal(Color.White.ToArgb(), first.GetPixel(m + 70, m + 20).ToArgb());
            // Ticks and labels under the picture and left of it.
            Assert.True(Inked(first, m, m + 40, 60, m));
            Assert.True(Inked(first, 0, m, m, 40));
            Assert.False(Inked(first, m, 0, 60, m));

            // writeBitmap disposes the first result before it asks for a second picture.
            first.Dispose();
            labeled.InitializeGraph();
            labeled.CreateGraph(new Bitmap(60, 40));
            // The centre of the new blank picture must not show the red of the first one.
            Assert.NotEqual(Color.Red.ToArgb(), labeled.GetGraph().GetPixel(m + 30, m + 20).ToArgb());
        }

        /// <summary>
        /// data/results.inv with the value 50 at every point, layer and XYZ line.
        /// </summary>
        private static string Uniform()
        {
            // Each pattern keeps its leading fields through $1 and sets the trailing numbers to
            // 50.
            return Results("uniform", @"^(\d \d) \d+ \d+$", "$1 50 50", @"^(\d \d -\d) \d+$", "$1 50");
        }

        /// <summary>
        /// data/results.inv with each pattern, multiline, replaced by the text after it.
        /// </summary>
        private static string Results(string name, params string[] replacements)
        {
            string text = File.ReadAllText(Gui.Data("results.inv"));
            // Arguments come as pattern and replacement pairs, applied in order, so a later
            // pattern sees the text left by earlier ones.
            for (int i = 0; i < replacements.Length; i += 2)
                text = Regex.Replace(text, replacements[i], replacements[i + 1], RegexOptions.Multiline);
            // The name keeps the uniform and line copies apart; each run overwrites its own file.
            string file = Path.Combine(Path.GetTempPath(), "3dinv-" + name + ".inv");
            File.WriteAllText(file, text);
            return file;
        }

        /// <summary>
        /// True when any pixel in the w x h rectangle at (x, y) has brightness under 0.5; white and
        /// pure red (brightness (1 + 0) / 2 = 0.5) do not count.
        /// </summary>
        private static bool Inked(Bitmap b, int x, int y, int w, int h)
        {
            for (int i = x; i < x + w; i++)
                for (int j = y; j < y + h; j++)
                    if (b.GetPixel(i, j).GetBrightness() < 0.5f)
                        return true;
            return false;
        }

        [Fact]
        public void GraphReadsOutThePointUnderTheMouse()
        {
            Gui.EmptyImages();
            int m = ImageLabeled.Margin;
            // A blank image is saved under the iteration 7, layer 00 name, sized as a 60 x 40
            // picture inside the margin.
            new Bitmap(60 + 2 * m, 40 + 2 * m).Save(Path.Combine(Gui.Images, "img07_00.png"));
            frmInput.layers = 1;
            frmMain.depths = new[] { "1.5", "" };
            // 3 x 2 points, x fastest; the second row (y 1) is drawn on top.
            float[] x = { 0, 2, 4, 0, 2, 4 };
            float[] y = { 0, 0, 0, 1, 1, 1 };
            // Values are log10 per point and layer, so the readout shows 10^2 = 100 and 10^1.5 =
            // 31.62.
            float[,] zlog = { { 1 }, { 1.5f }, { 1 }, { 1 }, { 2 }, { 1 } };
            frmMain main = Gui.StartMain();
            try
            {
                frmGraph graph = new frmGraph(7, 12.5f, 10, 100, x, y, zlog, 3, 2);
                graph.MdiParent = main;
                graph.Show();
                Application.DoEvents();
                Assert.Equal("Iteration 7 - RMS 12.5 %", graph.Text);
                // Of the graph's picture boxes, the one tagged with an int is the one the readout
                // belongs to.
                PictureBox picture = Gui.All<PictureBox>(graph).Single(p => p.Tag is int);
                Label readout = Gui.Find<Label>(graph, "labelReadout");

                // With 3 x 2 points over 60 x 40, cells are 20 pixels; x 30 is column 1 (x 2) and
                // y 10 is the top row (y 1), whose log value 2 reads as 100.
                Gui.Call(picture, typeof(Control), "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, m + 30, m + 10, 0));
                Assert.Equal("x: 2   y: 1   value: 100", readout.Text);
                Gui.Call(picture, typeof(Control), "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, m + 30, m + 30, 0));
                Assert.Equal("x: 2   y: 0   value: 31.62", readout.Text);
                // y = m + 45 falls below the 40-pixel picture, so the readout is cleared.
                Gui.Call(picture, typeof(Control), "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, m + 30, m + 45, 0));
                Assert.Equal("", readout.Text);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void GridIsRefinedAlongXYAndZFromTheTopLayerToTheBottom()
        {
            frmMain main = Gui.StartMain();
            try
            {
                Gui.ChooseFile(main, ResultsFilter, Gui.Data("results.inv"));
                // gridPoints is cleared so that createGrid builds a new grid at resolution 3
                // instead of reusing the last one.
                frmMain.gridPoints = null;
                frmMain.gridRes = 3;
                main.createGrid();
                frmMain.gPointItem[] grid = frmMain.gridPoints;

                // 3 points a row give 7, 3 rows give 7, 2 layers give 4.
                Assert.Equal(7 * 7 * 4, grid.Length);
                Assert.Equal(49, grid.Select(p => Math.Round(p.x, 3) + " " + Math.Round(p.y, 3)).Distinct().Count());
                // Points come in runs of four, one x-y column each, with z going from -1 to -2 in
                // steps of a third.
                for (int i = 0; i < grid.Length; i += 4)
                {
                    Assert.Equal(new[] { -1, -1.333, -1.667, -2 }, grid.Skip(i).Take(4).Select(p => Math.Round(p.z, 3)));
                    Assert.Single(grid.Skip(i).Take(4).Select(p => p.x + " " + p.y).Distinct());
                }

                // x spacing 2 over the depth step 1.
                Assert.Equal(2f, frmMain.xyzRatio);
                Assert.Equal(20f, frmMain.pixelSize);

                // The lowest value is violet, the highest red, and every point takes the colormap
                // colour of its place between them.
                float vMin = grid.Min(p => p.v), vMax = grid.Max(p => p.v);
                // The grid holds log10 of the data, whose lowest value is 12 and highest 97.
                Assert.Equal((float)Math.Log10(12), vMin, 5);
                Assert.Equal((float)Math.Log10(97), vMax, 5);
                foreach (frmMain.gPointItem p in grid)
                {
                    // The 0.001 keeps a fraction such as 0.5, computed as 49.9999 after scaling,
                    // mapping to index 50.
                    Color expected = main.hexToRGB(main.colormap[(int)((p.v - vMin) / (vMax - vMin) * 100 + 0.001)]);
                    // Only red, green and blue are compared; alpha is not checked.
                    Assert.Equal(expected.R, p.clr.R);
                    Assert.Equal(expected.G, p.clr.G);
                    Assert.Equal(expected.B, p.clr.B);
                }

                // Where all values are equal, every point takes the lowest colour.
                Gui.ChooseFile(main, ResultsFilter, Uniform());
                frmMain.gridPoints = null;
                main.createGrid();
                Assert.Equal(7 * 7 * 4, frmMain.gridPoints.Length);
                Color lowest = main.hexToRGB(main.colormap[0]);
                // Here vMax equals vMin, so the formula above cannot be applied; every point must
                // take colormap[0].
                Assert.All(frmMain.gridPoints, p => Assert.Equal(new[] { lowest.R, lowest.G, lowest.B }, new[] { p.clr.R, p.clr.G, p.clr.B }));
            }
            finally
            {
                main.Close();
            }
        }
    }
}
