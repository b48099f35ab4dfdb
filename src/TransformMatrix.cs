using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace _3dInv
{
    /// <summary>
    /// Projection of the data box and the rotation by mouse drags
    /// </summary>
    public class TransformMatrix
    {
        public Matrix3D m_totalMatrix = Matrix3D.Identity;     // projection, then rotation
        private Matrix3D m_projMatrix = Matrix3D.Identity;
        private Matrix3D m_viewMatrix = Matrix3D.Identity;
        private bool m_bDrag = false;
        private Point m_lastPoint;

        /// <summary>
        /// Centres the data box on the origin and scales it evenly so its longest side is k
        /// </summary>
        public void CalculateProjectionMatrix(double xMin, double xMax, double yMin, double yMax, double zMin, double zMax, double k)
        {
            double scale = k / Math.Max(xMax - xMin, Math.Max(yMax - yMin, zMax - zMin));
            m_projMatrix = Matrix3D.Identity;
            m_projMatrix.Translate(new Vector3D(-(xMin + xMax) / 2, -(yMin + yMax) / 2, -(zMin + zMax) / 2));
            m_projMatrix.Scale(new Vector3D(scale, scale, scale));
            m_totalMatrix = m_projMatrix * m_viewMatrix;
        }

        public void OnLBtnDown(Point pt)
        {
            m_bDrag = true;
            m_lastPoint = pt;
        }

        /// <summary>
        /// A drag across the whole viewport turns the model by 180 degrees: horizontal travel
        /// about the y-axis, vertical travel about the x-axis.
        /// </summary>
        public void OnMouseMove(Point pt, Viewport3D viewport)
        {
            if (!m_bDrag) return;
            double ay = 180 * (pt.X - m_lastPoint.X) / viewport.ActualWidth;
            double ax = 180 * (pt.Y - m_lastPoint.Y) / viewport.ActualHeight;
            m_viewMatrix.Rotate(new Quaternion(new Vector3D(0, 1, 0), ay));
            m_viewMatrix.Rotate(new Quaternion(new Vector3D(1, 0, 0), ax));
            m_totalMatrix = m_projMatrix * m_viewMatrix;
            m_lastPoint = pt;
        }

        public void OnLBtnUp()
        {
            m_bDrag = false;
        }
    }
}
