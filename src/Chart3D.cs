using System;
using System.Collections;
using System.Windows.Media;

namespace _3dInv
{
    public class ScatterPlotItem
    {
        public float x, y, z;   // position
        public float w, h;      // disk width and height
        public float v;         // value
        public int shape;       // 0: disk
        public Color color;
    }

    /// <summary>
    /// Data slots, their range and the axes
    /// </summary>
    public class Chart3D
    {
        protected const int m_nRes = 6;             // Ellipse3D resolution of disks and axes
        protected ScatterPlotItem[] m_vertices;     // null slots are skipped
        protected ArrayList m_axes = new ArrayList();
        protected float m_xMin, m_xMax, m_yMin, m_yMax, m_zMin, m_zMax;

        public void SetDataNo(int nData)
        {
            m_vertices = new ScatterPlotItem[nData];
        }

        public void GetDataRange()
        {
            m_xMin = m_yMin = m_zMin = float.MaxValue;
            m_xMax = m_yMax = m_zMax = float.MinValue;
            foreach (ScatterPlotItem item in m_vertices)
            {
                if (item == null) continue;
                m_xMin = Math.Min(m_xMin, item.x); m_xMax = Math.Max(m_xMax, item.x);
                m_yMin = Math.Min(m_yMin, item.y); m_yMax = Math.Max(m_yMax, item.y);
                m_zMin = Math.Min(m_zMin, item.z); m_zMax = Math.Max(m_zMax, item.z);
            }
        }

        /// <summary>
        /// Three thin ellipsoids along the edges of the data box that meet at its min corner
        /// </summary>
        public void SetAxes()
        {
            double r = 0.005 * Math.Max(m_xMax - m_xMin, Math.Max(m_yMax - m_yMin, m_zMax - m_zMin));
            m_axes.Clear();
            AddAxis(new Ellipse3D((m_xMax - m_xMin) / 2, r, r, m_nRes), (m_xMin + m_xMax) / 2, m_yMin, m_zMin, Colors.Red);
            AddAxis(new Ellipse3D(r, (m_yMax - m_yMin) / 2, r, m_nRes), m_xMin, (m_yMin + m_yMax) / 2, m_zMin, Colors.Green);
            AddAxis(new Ellipse3D(r, r, (m_zMax - m_zMin) / 2, m_nRes), m_xMin, m_yMin, (m_zMin + m_zMax) / 2, Colors.Blue);
        }

        private void AddAxis(Mesh3D axis, double x, double y, double z, Color clr)
        {
            axis.SetColor(clr);
            axis.Move(x, y, z);
            m_axes.Add(axis);
        }

        public float XMin() { return m_xMin; }
        public float XMax() { return m_xMax; }
        public float YMin() { return m_yMin; }
        public float YMax() { return m_yMax; }
        public float ZMin() { return m_zMin; }
        public float ZMax() { return m_zMax; }
    }

    public class ScatterChart3D : Chart3D
    {
        public void SetVertex(int i, ScatterPlotItem item)
        {
            m_vertices[i] = item;
        }

        /// <summary>
        /// A disk (shape 0) per item in its colour, then the axes
        /// </summary>
        public ArrayList GetMeshes()
        {
            ArrayList meshes = new ArrayList();
            foreach (ScatterPlotItem item in m_vertices)
            {
                if (item == null) continue;
                // w wide and h high, so neighbouring grid points touch
                Mesh3D disk = new Ellipse3D(item.w / 2, item.w / 2, item.h / 2, m_nRes);
                disk.SetColor(item.color);
                disk.Move(item.x, item.y, item.z);
                meshes.Add(disk);
            }
            meshes.AddRange(m_axes);
            return meshes;
        }
    }
}
