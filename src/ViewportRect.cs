/*
 * Keeps two corner points and turns them into four thin gray ellipsoid meshes, one per edge, each
 * moved to the middle of its edge in the z = 0 plane. SetRect must be called first, or both
 * corners stay at the origin.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Media;

namespace _3dInv
{
    /// <summary>
    /// Selection rectangle in the viewport's plane (z = 0)
    /// </summary>
    public class ViewportRect
    {
        private const double m_lineWidth = 0.002;
        private Point m_p1, m_p2;

        public void SetRect(Point p1, Point p2)
        {
            m_p1 = p1;
            m_p2 = p2;
        }

        /// <summary>
        /// Four thin ellipsoids along the edges
        /// </summary>
        public ArrayList GetMeshes()
        {
            ArrayList meshes = new ArrayList();
            // Centre and half-extent per axis, and Abs makes the corner order irrelevant: corners
            // (0.2, 0.1) and (0, 0.5) give xc 0.1, dx 0.1, yc 0.3 and dy 0.2.
            double xc = (m_p1.X + m_p2.X) / 2, dx = Math.Abs(m_p2.X - m_p1.X) / 2;
            double yc = (m_p1.Y + m_p2.Y) / 2, dy = Math.Abs(m_p2.Y - m_p1.Y) / 2;
            AddLine(meshes, new Ellipse3D(dx, m_lineWidth, m_lineWidth, 6), xc, m_p1.Y);
            AddLine(meshes, new Ellipse3D(dx, m_lineWidth, m_lineWidth, 6), xc, m_p2.Y);
            AddLine(meshes, new Ellipse3D(m_lineWidth, dy, m_lineWidth, 6), m_p1.X, yc);
            AddLine(meshes, new Ellipse3D(m_lineWidth, dy, m_lineWidth, 6), m_p2.X, yc);
            return meshes;
        }

        private void AddLine(ArrayList meshes, Mesh3D line, double x, double y)
        {
            line.SetColor(Colors.Gray);
            line.Move(x, y, 0);
            meshes.Add(line);
        }
    }
}
