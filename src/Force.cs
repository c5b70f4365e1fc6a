namespace symmetry
{
    /// <summary>
    /// A force that a ForceSimulator applies on every item (ItemForce) or on every spring
    /// (isSpringForce).
    /// </summary>
    public interface Force
    {
        bool ItemForce { get; }

        bool isSpringForce();

        void getForce(ForceItem item);

        void getForce(Spring spring);
    }
}
