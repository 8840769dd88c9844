namespace Rendario.Applications.SAL.Infrastructure
{
    using System;

    using Rendario.Common.Metadata;

    /// <summary>
    /// Boolean parameter of the object model.
    /// </summary>
    public class ObjectModelParameterBoolean
    {
        /// <summary>
        /// The actual value.
        /// </summary>
        private bool actualValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectModelParameterBoolean"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the object.</param>
        public ObjectModelParameterBoolean(ISessionInformation sessionInfo, string objectName)
        {
        }

        /// <summary>
        /// Raised when the actual value changes.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ActualValueChanged;

        /// <summary>
        /// Gets or sets the actual value.
        /// </summary>
        public bool ActualValue
        {
            get
            {
                // The value starts false; the constructor arguments are not used.
                return this.actualValue;
            }

            set
            {
                // Assigning the current value raises no event.
                if (this.actualValue == value)
                {
                    return;
                }

                this.actualValue = value;
                // The handler is copied to a local, so an unsubscribe between the null check and
                // the call cannot cause a null call. Handlers run on the setter's thread after the
                // value is stored.
                EventHandler<EventArgs<bool>> handler = this.ActualValueChanged;
                if (handler != null)
                {
                    handler(this, new EventArgs<bool>(value));
                }
            }
        }
    }
}
