namespace Rendario.Applications.SAL.Infrastructure
{
    using System;

    /// <summary>
    /// Integer parameter of the object model.
    /// </summary>
    public class ObjectModelParameterInteger
    {
        /// <summary>
        /// The range the value must stay in.
        /// </summary>
        private readonly Limits<int> limits;

        /// <summary>
        /// Lock object from the consumer, locked when writing the value.
        /// </summary>
        private readonly object lockObject;

        /// <summary>
        /// The actual value.
        /// </summary>
        private int actualValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectModelParameterInteger"/> class, with no limits.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the object.</param>
        public ObjectModelParameterInteger(ISessionInformation sessionInfo, string objectName)
            : this(sessionInfo, objectName, 0, new Limits<int>(int.MinValue, int.MaxValue), new object())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectModelParameterInteger"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">The object name.</param>
        /// <param name="initialActualValue">The initial actual value.</param>
        /// <param name="limits">The limits.</param>
        /// <param name="lockObject">Lock object from consumer to lock when writing actual value.</param>
        public ObjectModelParameterInteger(ISessionInformation sessionInfo, string objectName, int initialActualValue, Limits<int> limits, object lockObject)
        {
            // The initial value is not checked against the limits, so it may lie outside them.
            this.actualValue = initialActualValue;
            this.limits = limits;
            this.lockObject = lockObject;
        }

        /// <summary>
        /// Gets or sets the actual value.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The value is outside the limits.</exception>
        public int ActualValue
        {
            get
            {
                return this.actualValue;
            }

            set
            {
                // Bounds are inclusive: with limits 0 to 5000, 5000 is accepted, while 5001 throws
                // and leaves the value unchanged.
                if (value < this.limits.Minimum || value > this.limits.Maximum)
                {
                    throw new ArgumentOutOfRangeException(
                        "value",
                        value,
                        string.Format("Value must be between {0} and {1}", this.limits.Minimum, this.limits.Maximum));
                }

                // Locks the consumer's object, so this write waits while the consumer holds that
                // lock. Reads through the getter take no lock, so a caller needing a stable value
                // locks the same object itself.
                lock (this.lockObject)
                {
                    this.actualValue = value;
                }
            }
        }
    }
}
