/*
 * Registers interface-to-implementation mappings: plain, named, or as one shared singleton.
 */
namespace QuaveRa.Common.Contracts
{
    public interface IRegisterDependencies
    {
        /// <summary>
        /// The where clause rejects, at compile time, any implementation not assignable to
        /// TInterface.
        /// </summary>
        void Register<TInterface, TImplementation>() where TImplementation : TInterface;
        

        void Register<TInterface, TImplementation>(string name) where TImplementation : TInterface;
        
        
        void RegisterSingleton<TInterface, TImplementation>()
            where TImplementation : TInterface;
    }
}
