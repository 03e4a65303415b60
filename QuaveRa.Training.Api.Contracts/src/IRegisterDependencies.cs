namespace QuaveRa.Training.Api.Contracts
{
    /// <summary>
    ///     Arbitrary method dependency registration
    /// </summary>
    public interface IRegisterDependencies
    {
        /// <summary>
        ///     Register a dependency mapping pairing interface to implementation
        /// </summary>
        void Register<TInterface, TImplementation>() where TImplementation : TInterface;

        /// <summary>
        ///     Register a dependency mapping pairing interface to implementation identified uniquely
        /// </summary>
        void Register<TInterface, TImplementation>(string name) where TImplementation : TInterface;

        /// <summary>
        ///     Register a dependency mapping pairing interface to implementation
        /// </summary>
        void RegisterSingleton<TInterface, TImplementation>() where TImplementation : TInterface;
    }
}
