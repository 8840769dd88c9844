namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Holds a SAL object and the interface its callers are handed.
    /// </summary>
    /// <typeparam name="TClass">The implementing class.</typeparam>
    /// <typeparam name="TInterface">The interface handed to callers.</typeparam>
    public class SalProxyHelper<TClass, TInterface>
        where TClass : TInterface
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SalProxyHelper{TClass, TInterface}"/> class.
        /// </summary>
        /// <param name="classInstance">The class instance.</param>
        public SalProxyHelper(TClass classInstance)
        {
            // Any instance is accepted as given, including null.
            this.ClassInstance = classInstance;
        }

        /// <summary>
        /// Gets the class instance.
        /// </summary>
        public TClass ClassInstance { get; private set; }

        /// <summary>
        /// Gets the same instance as the interface handed to callers.
        /// </summary>
        public TInterface Proxy
        {
            get
            {
                // The TClass : TInterface constraint is what lets the instance be returned as
                // TInterface without a cast. For a class, callers of Proxy and ClassInstance share
                // one object.
                return this.ClassInstance;
            }
        }
    }
}
