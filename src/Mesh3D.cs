using System;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace _3dInv
{
    /// <summary>
    /// Triangle mesh with a colour per vertex and its bounds
    /// </summary>
    public class Mesh3D
    {
        public Point3D[] m_points;      // vertex positions
        public int[] m_triangles;       // three vertex indices per triangle
        public Color[] m_colors;        // vertex colours
        public double m_xMin, m_xMax, m_yMin, m_yMax, m_zMin, m_zMax;

        public void SetSize(int nPoints, int nTriangles)
        {
            m_points = new Point3D[nPoints];
            m_colors = new Color[nPoints];
            m_triangles = new int[3 * nTriangles];
        }

        public void SetPoint(int i, double x, double y, double z)
        {
            m_points[i] = new Point3D(x, y, z);
        }

        public void SetTriangle(int n, int a, int b, int c)
        {
            m_triangles[3 * n] = a;
            m_triangles[3 * n + 1] = b;
            m_triangles[3 * n + 2] = c;
        }

        public Color GetColor(int i)
        {
            return m_colors[i];
        }

        /// <summary>
        /// Gives every vertex the same colour
        /// </summary>
        public void SetColor(Color clr)
        {
            for (int i = 0; i < m_colors.Length; i++)
                m_colors[i] = clr;
        }

        /// <summary>
        /// Moves the points and the bounds by an offset
        /// </summary>
        public void Move(double dx, double dy, double dz)
        {
            Vector3D offset = new Vector3D(dx, dy, dz);
            for (int i = 0; i < m_points.Length; i++)
                m_points[i] += offset;
            m_xMin += dx; m_xMax += dx;
            m_yMin += dy; m_yMax += dy;
            m_zMin += dz; m_zMax += dz;
        }
    }
}
