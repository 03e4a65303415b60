/*
 * Hook that acts on a Castle DynamicProxy invocation captured from a proxied call.
 */
namespace QuaveRa.Common.Contracts.Interceptors
{
    using Castle.DynamicProxy;

    public interface IBehaviourModifier
    {
        void Execute(IInvocation invocation);
    }
}
