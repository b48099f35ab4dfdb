using System;

namespace _3dInv
{
    public class Ellipse3D : Mesh3D
    {
        /// <summary>
        /// nRes - resolution, e.g., 36 points per circle
        /// define ellipsoid on xyz-coordinates : 
        /// x(a, t, s) = a sin θ cos φ
        /// y(b, t, s) = b sin θ sin φ
        /// z(h, t, s) = h cos θ
        /// </summary> 
        int m_nRes;

        public Ellipse3D(double a, double b, double h, int nRes)
        {
            // SetData reads m_nRes, which SetMesh sets, so SetMesh must run first.
            SetMesh(nRes);
            SetData(a, b, h);
        }

        /// <summary>
        /// Set up sphere triangle mesh
        /// </summary>
        /// <param name="nRes"> the number of points in circle</param>
        private void SetMesh(int nRes)
        {
            int nTriangles, nPoints;
            // Two poles plus nRes-2 rings of nRes points; nRes 36 gives 1226 points and 2448
            // triangles. nRes must be at least 3 for one ring to exist.
            nPoints = (nRes - 2) * nRes + 2;
            nTriangles = 2 * nRes * (nRes - 3) + 2 * nRes;
            SetSize(nPoints, nTriangles);

            int a, b, c, d, n, j;
            n = 0;
            int i = 1;
            // Point k of ring i sits at 1 + (i-1)*nRes + k, and j wraps the last point back to 0
            // to close the ring. Point 0 is the top pole.
            for (int k = 0; k < nRes; k++) // The first circle
            {
                if (k == (nRes - 1)) j = 0;
                else j = k + 1;
                a = 1 + (i-1)*nRes + k;
                b = 1 + (i-1)*nRes + j;
                c = 0;
                SetTriangle(n, a, b, c); ;
                n++;
            }
            // Each band joins ring i to ring i+1 with two triangles per quad.
            for (i = 1; i < nRes - 2; i++) // Middle section
            {
                for (int k = 0; k < nRes; k++)
                {
                    if (k == (nRes - 1)) j = 0;
                    else j = k + 1;
                    a = 1 + (i-1)*nRes + k;
                    b = 1 + (i-1)*nRes + j;
                    c = 1 + (i)*nRes + k;
                    d = 1 + (i)*nRes + j;
                    // Vertex order sets the face winding, so keep the pattern when editing.
                    SetTriangle(n, a, c, b);
                    SetTriangle(n + 1, c, d, b);
                    n += 2;
                }
            }
            i = nRes - 2;
            for (int k = 0; k < nRes; k++) // The last circle
            {
                if (k == (nRes - 1)) j = 0;
                else j = k + 1;
                a = 1 + (i-1) * nRes + k;
                b = 1 + (i-1) * nRes + j;
                c = nPoints - 1;
                SetTriangle(n, a, c, b);
                n++;
            }
            m_nRes = nRes;
        }

        /// <summary>
        /// Set up the points positions of the 3D circle
        /// </summary>
        /// <param name="a">for x-axis</param>
        /// <param name="b">for y-axis</param>
        /// <param name="h">for z-axis</param>
        private void SetData(double a, double b, double h)
        {
            // The longitude step splits a full turn into nRes points. The polar step spans pole to
            // pole in nRes-1 steps, so rings 1..nRes-2 exclude the poles. For nRes 36 the steps
            // are 10° and about 5.14°.
            double dTheta = 2 * 3.1415925f / m_nRes;
            double dSigma = 3.1415925f / (m_nRes - 1);

            SetPoint(0, 0, 0, h);
            double x, y, z;
            for (int i = 1; i < m_nRes - 1; i++)
            {
                for (int j = 0; j < m_nRes; j++)
                {
                    double th = j * dTheta;
                    double s = i * dSigma;

                    x = a * Math.Sin(s) * Math.Cos(th);
                    y = b * Math.Sin(s) * Math.Sin(th);
                    z = h * Math.Cos(s);
                    SetPoint((i - 1) * m_nRes + j + 1, x, y, z);
                }
            }
            // The bottom pole sits at nPoints-1, the index the last cap uses.
            SetPoint((m_nRes - 2) * m_nRes + 1, 0, 0, -h);

            m_xMin = -a; m_xMax = a;
            m_yMin = -b; m_yMax = b;
            m_zMin = -h; m_zMax = h;
        }
    }
}
