using System;
using System.Drawing;

namespace _3dInv
{
    /// <summary>
    /// Puts a layer picture on a white bitmap a margin larger on each side, with a tick and a label
    /// for each 20-pixel cell along the bottom and left edges. The x labels step by xSlice and the
    /// y labels by ySlice, counting rows from the bottom as GenerateBitmap draws them.
    /// </summary>
    public class ImageLabeled
    {
        public const int Margin = 30;
        public const int CellSize = 20;

        private float xSlice, ySlice;
        private int width, height;
        private Bitmap graph;

        public ImageLabeled(float xSlice, float ySlice, int width, int height)
        {
            this.xSlice = xSlice;
            this.ySlice = ySlice;
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Starts a fresh white bitmap; the one handed out by GetGraph before stays with its caller.
        /// </summary>
        public void InitializeGraph()
        {
            graph = new Bitmap(width + 2 * Margin, height + 2 * Margin);
            using (Graphics g = Graphics.FromImage(graph))
                g.Clear(Color.White);
        }

        public void CreateGraph(Bitmap picture)
        {
            using (Graphics g = Graphics.FromImage(graph))
            using (Font font = new Font("Trebuchet MS", 7F))
            {
                g.DrawImage(picture, Margin, Margin, width, height);

                StringFormat xFormat = new StringFormat();
                xFormat.Alignment = StringAlignment.Center;
                for (int i = 0; i < width / CellSize; i++)
                {
                    int x = Margin + i * CellSize + CellSize / 2;
                    g.DrawLine(Pens.Black, x, Margin + height, x, Margin + height + 4);
                    g.DrawString((i * xSlice).ToString("0.##"), font, Brushes.Black, x, Margin + height + 5, xFormat);
                }

                StringFormat yFormat = new StringFormat();
                yFormat.Alignment = StringAlignment.Far;
                yFormat.LineAlignment = StringAlignment.Center;
                for (int i = 0; i < height / CellSize; i++)
                {
                    int y = Margin + height - i * CellSize - CellSize / 2;
                    g.DrawLine(Pens.Black, Margin - 4, y, Margin, y);
                    g.DrawString((i * ySlice).ToString("0.##"), font, Brushes.Black, Margin - 4, y, yFormat);
                }
            }
        }

        public Bitmap GetGraph()
        {
            return graph;
        }
    }
}
