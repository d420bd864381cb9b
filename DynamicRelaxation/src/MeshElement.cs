namespace DynamicRelaxation
{
    /// <summary>
    /// One triangle of the mesh, as three indices into the node list in the order given.
    /// </summary>
    public class MeshElement
    {
        public int[] NodeIndices { get; set; }

        public MeshElement(int first, int second, int third)
        {
            this.NodeIndices = new[] { first, second, third };
        }
    }
}
