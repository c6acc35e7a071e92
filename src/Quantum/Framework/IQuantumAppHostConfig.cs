namespace Quantum.Framework
{
    /// <summary>
    /// The application host's configuration, handed to each service register.
    /// </summary>
    public interface IQuantumAppHostConfig
    {
    }
}
