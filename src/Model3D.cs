using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace _3dInv
{
    /// <summary>
    /// Turns a list of Mesh3D into one model of the viewport
    /// </summary>
    public class Model3D
    {
        /// <summary>
        /// Meshes of one colour share a geometry. A null material means each geometry gets a
        /// diffuse material of its colour. Returns the model's index in viewport.Children
        /// (a new one when modelIndex is -1).
        /// </summary>
        public int UpdateModel(ArrayList meshes, Material material, int modelIndex, Viewport3D viewport)
        {
            Dictionary<Color, MeshGeometry3D> geometries = new Dictionary<Color, MeshGeometry3D>();
            foreach (Mesh3D mesh in meshes)
            {
                // The vertices of a mesh all have one colour.
                MeshGeometry3D geometry;
                if (!geometries.TryGetValue(mesh.GetColor(0), out geometry))
                {
                    geometry = new MeshGeometry3D();
                    geometries.Add(mesh.GetColor(0), geometry);
                }
                int offset = geometry.Positions.Count;
                foreach (Point3D pt in mesh.m_points)
                    geometry.Positions.Add(pt);
                foreach (int n in mesh.m_triangles)
                    geometry.TriangleIndices.Add(offset + n);
            }

            Model3DGroup group = new Model3DGroup();
            foreach (KeyValuePair<Color, MeshGeometry3D> pair in geometries)
            {
                pair.Value.Freeze();
                Material mat = material ?? new DiffuseMaterial(new SolidColorBrush(pair.Key));
                group.Children.Add(new GeometryModel3D(pair.Value, mat));
            }
            // Graph3D.TransformChart fills this with the current matrix.
            group.Transform = new Transform3DGroup();

            if (modelIndex == -1)
            {
                ModelVisual3D visual = new ModelVisual3D();
                visual.Content = group;
                viewport.Children.Add(visual);
                return viewport.Children.Count - 1;
            }
            ((ModelVisual3D)viewport.Children[modelIndex]).Content = group;
            return modelIndex;
        }
    }
}
