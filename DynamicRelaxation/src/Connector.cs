/*
 * Links two nodes with a natural length and stiffness.
 */
namespace DynamicRelaxation
{
    public class Connector
    {
        public Node Start { get; set; }

        public Node End { get; set; }

        public double NaturalLength { get; set; }

        public double Stiffness { get; set; }

        /// <summary>
        /// Only the endpoints are set; length and stiffness stay zero until assigned.
        /// </summary>
        public Connector(Node start, Node end)
        {
            this.Start = start;
            this.End = end;
        }
    }
}
