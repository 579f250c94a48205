namespace EurekaPluginManager
{
    /// <summary>
    /// A .NET plug-in of the simulator. The manager creates the first type of a plug-in assembly
    /// that implements this interface; the type must carry a GuidAttribute, its identifier.
    /// </summary>
    public interface IEurekaPlugin
    {
        string Name { get; }

        string Description { get; }

        /// <summary>
        /// Called once after loading, with the simulator's application object, or null when the
        /// manager found no running simulator.
        /// </summary>
        void Init(Eureka.Application app);

        /// <summary>
        /// Called when the plug-in is unloaded.
        /// </summary>
        void Dispose();
    }
}
