/*
 * Shows the points in frmMain.gridPoints as a rotatable 3D scatter chart in the viewport, lets the
 * user hide points whose value v falls outside a range chosen by two sliders or typed bounds, and
 * saves the view as a PNG. Each plot method builds a ScatterChart3D, fills one item per non-null
 * point, and hands the chart's meshes to Model3D.UpdateModel, which returns the viewport index
 * kept in m_nChartModelIndex. The chart's data bounds set up m_transformMatrix, and TransformChart
 * applies that matrix to the model; mouse drags update the same matrix and apply it again. Slider
 * values are treated as base-10 logarithms: the text boxes show 10 to the slider value, and typed
 * bounds are turned back with Log10. Status messages go to the frmMain window found through the
 * foreground window handle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;


namespace _3dInv
{
    /// <summary>
    /// Interaction logic for Graph3D.xaml
    /// </summary>
    /// <param name="m_transformMatrix">
    /// To set data and define axes
    /// </param>
    /// <param name="m_nChartModelIndex">
    /// To indicate the index of 3D chart model
    /// </param>
    /// <param name="m_nSurfaceChartGridNo">
    /// Number of grids for Surface Chart
    /// </param>
    /// <param name="m_nScatterPlotDataNo">
    /// Number of data for Scatter Plot
    /// </param>
    /// <param name="m_selectRect">
    /// A list of data required to draw a rectangle for partial 3D Scatter Plot.
    /// </param>
    /// <param name="m_nRectModelIndex">
    /// To indicate the index of selection rectangle model
    /// </param>
    /// <param name="maxZvalue">
    /// To store the maximum z-axis value from the data of Scatter Plot
    /// </param>
    /// <param name="minZvalue">
    /// To store the minimum z-axis value from the data of Scatter Plot
    /// </param>

    public partial class Graph3D : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Replaced by a fresh chart on every plot call, so only the most recent filter's data is
        /// held here.
        /// </summary>
        private Chart3D                    m_3dChart;               // 3D Chart Object 

        /// <summary>
        /// Shared by the plot methods, which set its projection from the data bounds, and by the
        /// mouse handlers, which feed it drag positions; TransformChart reads its m_totalMatrix.
        /// </summary>
        public TransformMatrix             m_transformMatrix       // To transform data into 3D scene
                                         = new TransformMatrix();
        /// <summary>
        /// Stays -1 until the first UpdateModel call, and TransformChart does nothing while it is
        /// -1; each redraw passes the previous index back in.
        /// </summary>
        public int                         m_nChartModelIndex      // Index of 3D chart model
                                         = -1;
        public int                         m_nSurfaceChartGridNo   // Number of grids for Surface Plot
                                         = 100;
        /// <summary>
        /// Overwritten in the constructor with the length of frmMain.gridPoints, and reused by the
        /// slider handlers for every partial redraw.
        /// </summary>
        public int                         m_nScatterPlotDataNo    // Number of data for Scatter Plot
                                         = 1000;

        /// <summary>
        /// Both corners are set to the same point in the constructor, so it starts as a zero-size
        /// rectangle.
        /// </summary>
        private ViewportRect               m_selectRect            // A shape to indicate selection rect
                                         = new ViewportRect();
        public int                         m_nRectModelIndex       // Index of selection rect model
                                         = -1;
        /// <summary>
        /// Start as sentinels that UserControl_Loaded narrows to the real range of v over the
        /// non-null points; if every entry is null they keep these values.
        /// </summary>
        public float minZvalue = 10000000, 
                     maxZvalue = -10000000;

        ///////////////////////////////////////////////////
        //constructor
        public Graph3D()
        {
            // Must run first, since viewport, camera and the sliders used below come from the
            // XAML.
            InitializeComponent();
            m_selectRect.SetRect(new Point(-0.5, -0.5), new Point(-0.5, -0.5));
            Model3D cModel3D = new Model3D();
            ArrayList rectMeshes = m_selectRect.GetMeshes();  // the array list of meshes for ViewportRect
            // The selection rectangle gets its own model index in the viewport, separate from the
            // chart's.
            m_nRectModelIndex = cModel3D.UpdateModel(rectMeshes, null, m_nRectModelIndex, viewport);

            // frmMain.gridPoints must already be filled before this control is built; null entries
            // in it are skipped when plotting.
            m_nScatterPlotDataNo = frmMain.gridPoints.Length;
            SimpleScatterPlot(m_nScatterPlotDataNo);
        }

        ///////////////////////////////////////////////////
        //Draw the full scatter plot
        public void SimpleScatterPlot(int nDotNo) 
        {
            // Only the full plot resets the zoom; partial plots keep whatever distance the mouse
            // wheel set.
            SetCamera();
            m_3dChart = new ScatterChart3D();
            m_3dChart.SetDataNo(nDotNo);
            for (int i = 0; i < nDotNo; i++)
            {
                if (frmMain.gridPoints[i] != null)
                {
                    ScatterPlotItem item = new ScatterPlotItem();
                    // Width uses the same factor of 10 that scales the coordinates below, divided
                    // by gridRes; the height is further divided by xyzRatio.
                    item.w = 10/frmMain.gridRes;
                    item.h = 10/frmMain.xyzRatio/frmMain.gridRes;
                    item.x = frmMain.gridPoints[i].x * 10;
                    item.y = frmMain.gridPoints[i].y * 10;
                    item.z = frmMain.gridPoints[i].z * 10;
                    item.v = frmMain.gridPoints[i].v;
                    item.shape = 0; //disk
                    item.color = frmMain.gridPoints[i].clr;
                    ((ScatterChart3D)m_3dChart).SetVertex(i, item);
                }
            }
            // The min and max values read below for the projection are taken from the chart after
            // this range step.
            m_3dChart.GetDataRange();
            m_3dChart.SetAxes();
            ArrayList meshes = ((ScatterChart3D)m_3dChart).GetMeshes();
            Model3D cModel3D = new Model3D();
            m_nChartModelIndex = cModel3D.UpdateModel(meshes, null, m_nChartModelIndex, viewport);

            float xa = m_3dChart.XMin();
            float xb = m_3dChart.XMax();
            float ya = m_3dChart.YMin();
            float yb = m_3dChart.YMax();
            float za = m_3dChart.ZMin();
            float zb = m_3dChart.ZMax();
            m_transformMatrix.CalculateProjectionMatrix(xa, xb, ya, yb, za, zb, 0.5);

            // Applies the freshly computed matrix to the model placed in the viewport above.
            TransformChart();
        }

        ///////////////////////////////////////////////////
        //Draw the partial scatter plot with different color for outlier
        public void PartialScatterPlot(int nDotNo, float min, float max)
        {
            // Unlike SimpleScatterPlot, the camera is left as it is, so moving a slider keeps the
            // current zoom.
            m_3dChart = new ScatterChart3D();
            m_3dChart.SetDataNo(nDotNo);
            for (int i = 0; i < nDotNo; i++)
            {
                if (frmMain.gridPoints[i] != null)
                {
                    ScatterPlotItem item = new ScatterPlotItem();
                    // Marker size comes from frmMain.pixelSize here, where the full plot uses a
                    // fixed 10.
                    item.w = frmMain.pixelSize/frmMain.gridRes;
                    item.h = frmMain.pixelSize / frmMain.xyzRatio / frmMain.gridRes;
                    item.x = frmMain.gridPoints[i].x * 10;
                    item.y = frmMain.gridPoints[i].y * 10;
                    item.z = frmMain.gridPoints[i].z * 10;
                    item.shape = 0; //disk
                    // Bounds are inclusive: with min 1 and max 2, points with v of 0.5 or 2.5 turn
                    // transparent while v of 1 or 2 keep their colour.
                    if (frmMain.gridPoints[i].v < min || frmMain.gridPoints[i].v > max)
                        item.color = System.Windows.Media.Colors.Transparent;
                    else item.color = frmMain.gridPoints[i].clr;
                    ((ScatterChart3D)m_3dChart).SetVertex(i, item);
                }
            }
            // The range is computed before transparent meshes are dropped, so hidden points still
            // count toward the axes and projection.
            m_3dChart.GetDataRange();
            m_3dChart.SetAxes();
            ArrayList meshes = ((ScatterChart3D)m_3dChart).GetMeshes();

            //Remove transparent color objects
            object[] arrayTemp = meshes.ToArray();
            // Iterates over a copied array so that removing items from meshes does not disturb the
            // loop's own indices.
            for (int i = 0; i < arrayTemp.Length; i++)
            {
                Mesh3D mesh = (Mesh3D)arrayTemp[i];
                // Only the colour of each mesh's first vertex decides whether the whole mesh is
                // dropped.
                if(mesh.GetColor(0) == System.Windows.Media.Colors.Transparent)
                    meshes.Remove(mesh);
            }

            Model3D cModel3D = new Model3D();
            m_nChartModelIndex = cModel3D.UpdateModel(meshes, null, m_nChartModelIndex, viewport);

            float xa = m_3dChart.XMin();
            float xb = m_3dChart.XMax();
            float ya = m_3dChart.YMin();
            float yb = m_3dChart.YMax();
            float za = m_3dChart.ZMin();
            float zb = m_3dChart.ZMax();
            m_transformMatrix.CalculateProjectionMatrix(xa, xb, ya, yb, za, zb, 0.5);
                
            TransformChart();
        }        

        ///////////////////////////////////////////////////
        //The following are mouse and keyboard events
        public void OnViewportMouseDown(object sender, MouseButtonEventArgs args) 
        {
            System.Windows.Point Point = args.GetPosition(viewport);
            // A left press starts a drag inside the transform matrix; the move handler below
            // relies on it.
            if (args.ChangedButton == MouseButton.Left)
                this.m_transformMatrix.OnLBtnDown(Point);
        }
        public void OnViewportMouseMove(object sender, System.Windows.Input.MouseEventArgs args) 
        {
            //Capture mouse position
            System.Windows.Point Point = args.GetPosition(viewport);

            //Enable mouse event when left button is down
            if (args.LeftButton == MouseButtonState.Pressed) 
            {
                // Every move with the left button held updates the matrix, and the chart is
                // transformed again right away.
                this.m_transformMatrix.OnMouseMove(Point, viewport);
                TransformChart();
            }   
        }
        public void OnViewportMouseUp(object sender, MouseButtonEventArgs args) 
        {
            if (args.ChangedButton == System.Windows.Input.MouseButton.Left)
                this.m_transformMatrix.OnLBtnUp();       
        }
        public void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs args) { }   
        ///////////////////////////////////////////////////
        //Transform 3D chart according to matrix
        private void TransformChart()
        {
            // No chart model has been placed yet, so there is nothing to transform.
            if(this.m_nChartModelIndex == -1) return;  
            ModelVisual3D model_Visual3D = (ModelVisual3D)viewport.Children[m_nChartModelIndex];
            if(model_Visual3D.Content == null) return;
            // The model's transform is expected to be a Transform3DGroup; the cast gives null for
            // any other transform type.
            Transform3DGroup transform_3DGroup = model_Visual3D.Content.Transform as Transform3DGroup; 

            //Transform based on new transform matrix
            transform_3DGroup.Children.Clear();
            // Clearing first means the group holds just this one matrix, so the total matrix
            // replaces the previous pose instead of stacking on it.
            transform_3DGroup.Children.Add(new MatrixTransform3D(m_transformMatrix.m_totalMatrix));
            // The status bar is updated only when the foreground window resolves to a frmMain;
            // otherwise it is skipped.
            frmMain form = (frmMain)frmMain.FromChildHandle(GetForegroundWindow());
            if (form != null)
            {
                form.barStaticItemStatus.Caption = "3D Graph rendered.";
                form.barStaticItemStatus.Refresh();
            }
   
        }

        /// <summary>
        /// Zooms in/out when mouse wheels turn
        /// </summary>
        private void Grid_MouseWheel(object sender,System.Windows.Input.MouseWheelEventArgs e)
        {
            // One standard wheel notch of 120 moves the camera by 0.25, and the move is kept only
            // if Z stays strictly between 1.25 and 4; from Z 1.5 a forward notch would give 1.25,
            // which is rejected.
            if ((camera.Position.Z - e.Delta / 480.0 > 1.25) && (camera.Position.Z - e.Delta / 480.0 < 4))
                camera.Position = new Point3D(camera.Position.X, camera.Position.Y, camera.Position.Z - e.Delta / 480.0);
        }

        /// <summary>
        /// Reset the camera distance
        /// </summary>
        private void SetCamera()
        {
            // Only the distance is reset; X and Y keep their current values.
            camera.Position = new Point3D(camera.Position.X, camera.Position.Y, 1.5);
        }

        /// <summary>
        /// Save current render state to an image
        /// </summary>
        private void renderButtonClick(object sender, RoutedEventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Save As";
            dialog.Filter = "PNG Format (*.png)|*.png";
            dialog.FileName = "3DGraph" ;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                double pixWidth = 2;
                // Renders at twice the pixel density (192 DPI); the width also adds mainPanel's
                // width, so a 600 by 400 viewport beside a 200-wide panel gives a 1602 by 802
                // bitmap, though only the viewport is drawn into it.
                RenderTargetBitmap bmp = new RenderTargetBitmap((int)(pixWidth * (viewport.ActualWidth + mainPanel.ActualWidth + 1.0)), (int)(pixWidth * (viewport.ActualHeight + 1.0)),
                    pixWidth * 96, pixWidth * 96, PixelFormats.Default);
                bmp.Render(this.viewport);

                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bmp));
                // The PNG is encoded into memory first; MemoryStream.ToArray still returns the
                // bytes after Close.
                MemoryStream stream = new MemoryStream();
                encoder.Save(stream);
                stream.Close();
                File.WriteAllBytes(dialog.FileName, stream.ToArray());

                frmMain form = (frmMain)frmMain.FromChildHandle(GetForegroundWindow());
                if (form != null)
                {
                    form.barStaticItemStatus.Caption = "Image saved successfully.";
                    form.barStaticItemStatus.Refresh();
                }
            }
        }

        /// <summary>
        /// Partial Scatter Plot
        /// </summary>
        private void sliderMin_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            frmMain form = (frmMain)frmMain.FromChildHandle(GetForegroundWindow());
            if (form != null)
            {
                form.barStaticItemStatus.Caption = "Rendering 3D Graph, please wait...";
                form.barStaticItemStatus.Refresh();
            }
            // Both sliders are read on every change, so each slider event redraws with the current
            // pair of bounds.
            this.PartialScatterPlot(m_nScatterPlotDataNo, (float)sliderMin.Value, (float)sliderMax.Value); 
            // The box shows the real value to at most two decimals; a slider value of 1.5 shows as
            // 31.62.
            this.minTextBox.Text = string.Format("{0:0.##}", Math.Pow(10, sliderMin.Value));
        }

        private void sliderMax_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            frmMain form = (frmMain)frmMain.FromChildHandle(GetForegroundWindow());
            if (form != null)
            {
                form.barStaticItemStatus.Caption = "Rendering 3D Graph, please wait...";
                form.barStaticItemStatus.Refresh();
            }
            this.PartialScatterPlot(m_nScatterPlotDataNo, (float)sliderMin.Value, (float)sliderMax.Value); 
            this.maxTextBox.Text = string.Format("{0:0.##}", Math.Pow(10, sliderMax.Value));
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Finds the range of v over the non-null points so the sliders span exactly the data.
            for (int i = 0; i < frmMain.gridPoints.Length; i++)
            {
                if (frmMain.gridPoints[i] == null) continue;
                if (minZvalue > frmMain.gridPoints[i].v) minZvalue = frmMain.gridPoints[i].v;
                if (maxZvalue < frmMain.gridPoints[i].v) maxZvalue = frmMain.gridPoints[i].v;
            }
            sliderMin.Minimum = minZvalue;
            sliderMin.Maximum = maxZvalue;
            // Both sliders start at the ends of the range, so no point is hidden at first.
            sliderMin.Value = sliderMin.Minimum;
            sliderMax.Minimum = minZvalue;
            sliderMax.Maximum = maxZvalue;
            sliderMax.Value = sliderMax.Maximum;
            this.minZ.ToolTip = "Min Value: " + string.Format("{0:0.##}", Math.Pow(10, sliderMin.Value));
            this.maxZ.ToolTip = "Max Value: " + string.Format("{0:0.##}", Math.Pow(10, sliderMax.Value));
            
        }

        private static bool textValidation(string text)
        {
            // Matches any run of characters that are neither digits nor dots; text passes only if
            // there is none, so "1.2.3" passes here and then fails to parse later.
            Regex regex = new Regex("[^0-9.]+");
            return !regex.IsMatch(text);
        }

        private void maxTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the input handled stops the rejected characters from reaching the text box.
            e.Handled = !textValidation(e.Text);
        }

        private void minTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !textValidation(e.Text);
        }

        private void buttonSubmit_Click(object sender, RoutedEventArgs e)
        {
            double maxValue, minValue;
            // A failed parse gives NaN, which fails every comparison in the check below and so
            // leads to the message.
            if (!Double.TryParse(this.maxTextBox.Text, out maxValue)) maxValue = Double.NaN;
            if (!Double.TryParse(this.minTextBox.Text, out minValue)) minValue = Double.NaN;
            // Bounds are rounded through the same 0.## format the text boxes show, so a value
            // copied from a box compares equal. Both come from sliderMin, whose range equals
            // sliderMax's. Zero or less has no logarithm for a slider, and leads to the message.
            double MAX = Double.Parse(string.Format("{0:0.##}", Math.Pow(10, sliderMin.Maximum)));
            double MIN = Double.Parse(string.Format("{0:0.##}", Math.Pow(10, sliderMin.Minimum)));
            // With a slider range of 0 to 2, typed bounds must lie within 1 to 100; a typed 0 is
            // refused since it has no logarithm.
            if (maxValue <= MAX && minValue >= MIN && Math.Min(minValue, maxValue) > 0)
            {
                frmMain form = (frmMain)frmMain.FromChildHandle(GetForegroundWindow());
                if (form != null)
                {
                    form.barStaticItemStatus.Caption = "Rendering 3D Graph, please wait...";
                    form.barStaticItemStatus.Refresh();
                }
                // Each assignment raises the slider's ValueChanged handler, which redraws and
                // rewrites that slider's text box with the rounded value.
                this.sliderMax.Value = Math.Log10(maxValue);
                this.sliderMin.Value = Math.Log10(minValue);
            }
            else System.Windows.MessageBox.Show("Min and Max values must be between\n" + (MIN.ToString() + " - " + MAX.ToString()));
               

        }

        private void expandMin_Expanded(object sender, RoutedEventArgs e)
        {
            // The submit button shows while at least one expander is open.
            this.buttonSubmit.Visibility = Visibility.Visible;
        }

        private void expandMax_Expanded(object sender, RoutedEventArgs e)
        {
            this.buttonSubmit.Visibility = Visibility.Visible;
        }

        private void expandMin_Collapsed(object sender, RoutedEventArgs e)
        {
            // The button is hidden only once both expanders are closed.
            if (expandMax.IsExpanded == false)
                this.buttonSubmit.Visibility = Visibility.Hidden;
        }

        private void expandMax_Collapsed(object sender, RoutedEventArgs e)
        {
            if (expandMin.IsExpanded == false)
                this.buttonSubmit.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Native call used to reach the hosting frmMain for status bar messages.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();
    }
}
