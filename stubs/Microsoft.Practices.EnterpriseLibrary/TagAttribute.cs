// Stand-in for Microsoft Enterprise Library (Policy Injection Application Block): the tag that names a policy's matching rule.
namespace Microsoft.Practices.EnterpriseLibrary.PolicyInjection
{
    using System;

    /// <summary>
    /// Tags a method or property so that a policy can match it by its tag.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class TagAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TagAttribute"/> class.
        /// </summary>
        /// <param name="tag">The tag.</param>
        public TagAttribute(string tag)
        {
        }
    }
}
