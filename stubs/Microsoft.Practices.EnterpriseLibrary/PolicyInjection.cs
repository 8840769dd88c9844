// Stand-in for Microsoft Enterprise Library (Policy Injection Application Block): no policies are configured, so no proxy is built.
namespace Microsoft.Practices.EnterpriseLibrary.PolicyInjection
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Creates objects that policies may apply to.
    /// </summary>
    public static class PolicyInjection
    {
        /// <summary>
        /// Creates a <typeparamref name="TObject"/> with the constructor that takes the given arguments.
        /// </summary>
        /// <typeparam name="TObject">The type to create; it may be internal.</typeparam>
        /// <typeparam name="TInterface">The interface the caller uses.</typeparam>
        /// <param name="args">The constructor arguments.</param>
        /// <returns>The object itself, as <typeparamref name="TInterface"/>.</returns>
        public static TInterface Create<TObject, TInterface>(params object[] args)
        {
            return (TInterface)Activator.CreateInstance(
                typeof(TObject),
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null,
                args,
                null);
        }
    }
}
