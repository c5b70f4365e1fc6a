namespace symmetry
{
    /// <summary>
    /// Moves the items of a ForceSimulator by one time step under their forces.
    /// </summary>
    public interface Integrator
    {
        void integrate(ForceSimulator sim, long timestep);
    }
}
