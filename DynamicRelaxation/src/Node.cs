/*
 * Stores a point mass's 3D position, velocity and force, plus a fixed flag and a 2D uvPoint.
 */
using System.Windows.Media.Media3D;

namespace DynamicRelaxation
{
    public class Node
    {
        public double Mass { get; set; }

        public Point3D Position { get; set; }

        public Vector3D Velocity { get; set; }

        public Vector3D Force { get; set; }

        public bool Fixed { get; set; }

        public System.Windows.Point uvPoint { get; set; }

        /// <summary>
        /// Velocity and Force start as zero vectors and Fixed as false.
        /// </summary>
        public Node(double mass, Point3D position)
        {
            this.Mass = mass;
            this.Position = position;
        }
    }
}
