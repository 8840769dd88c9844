namespace Rendario.Applications.SAL.GasInjection
{
    using System;

    using Rendario.Applications.SAL.Infrastructure;

    #region IGisPurgeAll interfaces

    /// <summary>
    /// Purge all action.
    /// </summary>
    public class GisPurgeAll : ActionDefault, IGisPurgeAll
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GisPurgeAll"/> class.
        /// </summary>
        /// <param name="startNotification">Start notification method.</param>
        public GisPurgeAll(Action startNotification)
            :
            base(startNotification)
        {
        }
    }
    #endregion IGisPurgeAll interfaces

    #region IPurgeWaitInterval interfaces

    /// <summary>
    /// Purge wait interval parameter.
    /// </summary>
    public class PurgeWaitInterval : ObjectModelParameterInteger, IPurgeWaitInterval
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PurgeWaitInterval"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the object.</param>
        public PurgeWaitInterval(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PurgeWaitInterval"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">The object name.</param>
        /// <param name="initialActualValue">The initial actual value.</param>
        /// <param name="limits">The limits.</param>
        /// <param name="lockObject">Lock object from consumer to lock when writing actual value.</param>
        public PurgeWaitInterval(ISessionInformation sessionInfo, string objectName, int initialActualValue, Limits<int> limits, object lockObject)
            :
            base(sessionInfo, objectName, initialActualValue, limits, lockObject)
        {
        }
    }
    #endregion IPurgeWaitInterval interfaces

    #region IGisPurge GIS port Purge interfaces

    /// <summary>
    /// Purge action.
    /// </summary>
    public class GisPurge : ActionDefault, IGisPurge
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GisPurge"/> class.
        /// </summary>
        /// <param name="startNotification">Start notification method.</param>
        public GisPurge(Action startNotification)
            :
            base(startNotification)
        {
        }
        #endregion
    }
    #endregion IGisPurge GIS port Purge interfaces

    #region ITimeBeforePurge interfaces

    /// <summary>
    /// Time before purge parameter.
    /// </summary>
    public class TimeBeforePurge : ObjectModelParameterInteger, ITimeBeforePurge
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeBeforePurge"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the object.</param>
        public TimeBeforePurge(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeBeforePurge"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>       
        /// <param name="objectName">The object name.</param>
        /// <param name="initialActualValue">The initial actual value.</param>
        /// <param name="limits">The limits.</param>
        /// <param name="lockObject">Lock object from consumer to lock when writing actual value.</param>
        public TimeBeforePurge(ISessionInformation sessionInfo, string objectName, int initialActualValue, Limits<int> limits, object lockObject)
            :
            base(sessionInfo, objectName, initialActualValue, limits, lockObject)
        {
        }
    }
    #endregion ITimeBeforePurge interfaces

    #region IPurgeDuration interfaces

    /// <summary>
    /// Purge duration parameter.
    /// </summary>
    public class PurgeDuration : ObjectModelParameterInteger, IPurgeDuration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PurgeDuration"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">Name of the object.</param>
        public PurgeDuration(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PurgeDuration"/> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectName">The object name.</param>
        /// <param name="initialActualValue">The initial actual value.</param>
        /// <param name="limits">The limits.</param>
        /// <param name="lockObject">Lock object from consumer to lock when writing actual value.</param>
        public PurgeDuration(ISessionInformation sessionInfo, string objectName, int initialActualValue, Limits<int> limits, object lockObject)
            :
            base(sessionInfo, objectName, initialActualValue, limits, lockObject)
        {
        }
    }
    #endregion IPurgeDuration interfaces
}
