/*
 * Builds a 10 by 10 grid of nodes in the XY plane, joined by springs between horizontal and
 * vertical neighbours, and relaxes it under a Z-axis gravity force. The constructor creates the
 * nodes, connectors and a triangle mesh, fixes the four corners and assigns each node a normalised
 * UV point. OneStep advances the system in ten substeps, and RunSteps repeats OneStep. Mesh
 * elements refer to nodes by their position in Nodes, so the order in which nodes are added must
 * stay as it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;

namespace DynamicRelaxation
{
    public class DynamicRelaxationSystem
    {
        public List<Node> Nodes { get; set; }

        public List<Connector> Connectors { get; set; }

        public List<MeshElement> Mesh { get; set; }

        public double Gravity { get; set; }

        public DynamicRelaxationSystem()
        {
            // Nodes are added row by row, so the node in column i and row j is always at index
            // j*10+i; connector and mesh indices below depend on this.
            this.Nodes = new List<Node>();
            this.Connectors = new List<Connector>();
            this.Mesh = new List<MeshElement>();
            this.Gravity = 0;

            double stiffness = 100;

            // build system
            this.Nodes.Add(new Node(10.0, new Point3D(0.0, 0.0, 0.0)) { Fixed = true });
            for (int i = 1; i < 10; i++)
            {
                this.Nodes.Add(new Node(10.0, new Point3D(i * 1000, 0.0, 0.0)));
                this.Connectors.Add(new Connector(this.Nodes[i - 1], this.Nodes[i]) { NaturalLength = 1000.0, Stiffness = stiffness });
            }

            // y axis is a vertical line of nodes
            for (int j = 1; j < 10; j++)
            {
                this.Nodes.Add(new Node(10.0, new Point3D(0.0, j * 1000, 0.0)));
                // Column 0 of each row links only downward, because it has no left neighbour.
                this.Connectors.Add(new Connector(this.Nodes[j * 10], this.Nodes[(j - 1) * 10]) { NaturalLength = 1000.0, Stiffness = stiffness });

                // each other node
                for (int i = 1; i < 10; i++)
                {
                    // x coordinates
                    this.Nodes.Add(new Node(10.0, new Point3D(i * 1000, j * 1000, 0.0)));
                    // connector to previous node in x
                    this.Connectors.Add(new Connector(this.Nodes[j * 10 + i - 1], this.Nodes[j * 10 + i]) { NaturalLength = 1000, Stiffness = stiffness });

                    // connect vertically to the previous row no matter what
                    this.Connectors.Add(new Connector(this.Nodes[j * 10 + i], this.Nodes[(j - 1) * 10 + i]) { NaturalLength = 1000, Stiffness = stiffness });

                    // add a couple mesh elements
                    this.Mesh.Add(new MeshElement((j - 1) * 10 + i - 1, (j - 1) * 10 + i, j * 10 + i - 1));
                    // These two triangles split the grid cell whose lower-left node is
                    // (j-1)*10+i-1; for j=1 and i=1 they are (0,1,10) and (1,11,10).
                    this.Mesh.Add(new MeshElement((j - 1) * 10 + i, j * 10 + i, j * 10 + i - 1));
                }
            }

            // add some edge supports
            this.Nodes[99].Position = new Point3D(this.Nodes[99].Position.X, this.Nodes[99].Position.Y, 0);
            // Together with node 0, these lines fix the four corners: 9 and 99 on the right, 90 at
            // top left.
            this.Nodes[99].Fixed = true;

            this.Nodes[9].Position = new Point3D(this.Nodes[9].Position.X, this.Nodes[9].Position.Y, 0);
            this.Nodes[9].Fixed = true;

            this.Nodes[90].Position = new Point3D(this.Nodes[90].Position.X, this.Nodes[90].Position.Y, 0);
            this.Nodes[90].Fixed = true;

            // Make uv points:
            double uMin = this.Nodes.Min(a => a.Position.X);
            double vMin= this.Nodes.Min(a => a.Position.Y);
            double uMax = this.Nodes.Max(a => a.Position.X);
            double vMax = this.Nodes.Max(a => a.Position.Y);
            foreach (var n in Nodes)
            {
                // Maps X and Y linearly to the range 0 to 1; a node at X=3000 gets u = 3000/9000 ≈
                // 0.333.
                n.uvPoint = new System.Windows.Point((int)(n.Position.X - uMin) / (uMax - uMin), (n.Position.Y - vMin) / (vMax - vMin));
            }
        }

        public void OneStep(float timeStep)
        {
            float smallTimeStep = timeStep / 10;
            // 10 little steps per big 
            // update accelerations
            for (int i = 0; i < 10; i++)
            {
                foreach (Node node in this.Nodes)
                {
                    // Forces must be cleared every substep, because connectors and gravity add to
                    // them.
                    node.Force = new Vector3D(0, 0, 0);
                }

                foreach (Connector conn in this.Connectors)
                {
                    // set the force for each connector and add to the node
                    Vector3D force = conn.End.Position - conn.Start.Position;

                    // A stretched spring gives a negative f, which pulls the ends together. For
                    // example, with L=1100, L0=1000 and k=100, f is -10, and Start gains 10 times
                    // the full offset vector, a force of 11000 toward End.
                    double f = conn.Stiffness * (1 - (force.Length / conn.NaturalLength));

                    conn.Start.Force += force * -f;
                    conn.End.Force += force * +f;
                }

                foreach (Node node in this.Nodes)
                {
                    node.Force += new Vector3D(0, 0, this.Gravity);
                    if (!node.Fixed)
                    {
                        // Force is applied directly as acceleration, and the node's mass is not
                        // used.
                        node.Velocity += node.Force * smallTimeStep;

                        if (node.Velocity.Length > 0)
                        {
                            Vector3D direction = node.Velocity;
                            direction.Normalize();
                            // This drag equals -20 times the velocity, so each substep scales the
                            // velocity by (1 - 20·dt); with dt=0.01 it keeps 80%.
                            Vector3D drag = ((direction * 20) * (-node.Velocity.Length));
                            node.Velocity += drag * smallTimeStep;
                        }
                        


                        // The position uses the velocity just updated, which makes this a
                        // semi-implicit Euler step.
                        node.Position += node.Velocity * smallTimeStep;
                    }
                }
            }

        }

        public void RunSteps(int steps, float timeStep)
        {
            // Each call advances the simulation by steps × timeStep of time, split into 10
            // substeps per call.
            for (int i = 0; i < steps; i++)
            {
                this.OneStep(timeStep);
            }
        }
    }
}
