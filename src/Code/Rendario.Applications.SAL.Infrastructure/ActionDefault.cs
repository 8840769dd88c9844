namespace Rendario.Applications.SAL.Infrastructure
{
    using System;

    /// <summary>
    /// An action that runs its start notification when started.
    /// </summary>
    public class ActionDefault
    {
        /// <summary>
        /// Method run when the action starts.
        /// </summary>
        private readonly Action startNotification;

        /// <summary>
        /// Whether the action may be started.
        /// </summary>
        private volatile bool isStartable;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionDefault"/> class.
        /// </summary>
        /// <param name="startNotification">Start notification method.</param>
        public ActionDefault(Action startNotification)
        {
            // No null check is made here; a null notification fails only when Start is called.
            // isStartable starts false, so a new action cannot start until SetIsStartable(true) is
            // called.
            this.startNotification = startNotification;
        }

        /// <summary>
        /// Gets a value indicating whether the action is available.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                // Always true; only IsStartable ever blocks a start.
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the action may be started.
        /// </summary>
        public bool IsStartable
        {
            get
            {
                // The field is volatile, so a flag set on one thread is seen by readers on other
                // threads.
                return this.isStartable;
            }
        }

        /// <summary>
        /// Sets whether the action may be started.
        /// </summary>
        /// <param name="startable">if set to <c>true</c> the action may be started.</param>
        public void SetIsStartable(bool startable)
        {
            this.isStartable = startable;
        }

        /// <summary>
        /// Starts the action: runs the start notification on the caller's thread.
        /// </summary>
        /// <exception cref="InvalidOperationException">The action is not startable.</exception>
        public void Start()
        {
            // A start that is not allowed throws rather than being silently ignored.
            if (!this.isStartable)
            {
                throw new InvalidOperationException("Action is not startable");
            }

            // Runs synchronously, and any exception from the notification reaches the caller of
            // Start.
            this.startNotification();
        }
    }
}
