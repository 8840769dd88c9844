namespace Rendario.Applications.SAL.GasInjection
{
    using System;

    using Rendario.Applications.SAL.Infrastructure;
    using Rendario.Common.Metadata;

    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using Microsoft.Practices.EnterpriseLibrary.PolicyInjection;

    /// <summary>
    /// Gis Needle object.
    /// </summary>
    internal class GisNeedle : IGisNeedle
    {
        #region Private Fields

        /// <summary>
        /// Gis Needle Control
        /// </summary>
        private GisNeedleControl gisNeedleControl;

        /// <summary>
        /// State of needle.
        /// </summary>
        private NeedleState state = NeedleState.Retracted;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GisNeedle"/> class.
        /// </summary>
        /// <param name="needleControl">Needle control allocated to all GIS ports</param>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="objectModelName">AOMAC path.</param>
        public GisNeedle(GisNeedleControl needleControl, SessionInformation sessionInfo, string objectModelName)
        {
            // A single needle control is shared by all GIS ports. Each needle passes itself to it
            // so the control knows which needle to move.
            this.gisNeedleControl = needleControl;
            
        }
        #endregion Constructor

        #region IGisNeedle members

        /// <summary>
        /// Inserts the gis needle.
        /// </summary>
        [Tag("SalInterfaceMethod")]
        public void Insert()
        {
            try
            {
                // The state field is cached and is not read back from the needle control.
                this.gisNeedleControl.InsertNeedle(this);
            }
            catch (Exception ex)
            {
                // Every failure is wrapped and passed through the "SalInterfaceExceptionPolicy"
                // policy. The wrapped exception is then rethrown whatever the policy returns, so
                // callers always see SALGasInjectionException.
                SALGasInjectionException insertNeedle = new SALGasInjectionException("Cannot insert GIS needle", ex);
                ExceptionPolicy.HandleException(insertNeedle, "SalInterfaceExceptionPolicy");
                throw insertNeedle;
            }
            finally
            {
                this.state = NeedleState.Inserted;
            }
        }

        /// <summary>
        /// Retracts the gis needle.
        /// </summary>
        [Tag("SalInterfaceMethod")]
        public void Retract()
        {
            try
            {
                // Uses the same shared control and the same wrap-and-rethrow rule as Insert.
                this.gisNeedleControl.RetractNeedle(this);
            }   
            catch (Exception ex)
            {
                SALGasInjectionException retractNeedle = new SALGasInjectionException("Cannot retract GIS needle", ex);
                ExceptionPolicy.HandleException(retractNeedle, "SalInterfaceExceptionPolicy");
                throw retractNeedle;
            }
            finally
            {
                this.state = NeedleState.Retracted;
            }
        }

        /// <summary>
        /// Gets the state of the gis needle.
        /// </summary>
        public NeedleState State
        {
            get
            {
                return this.state;
            }
        }

        /// <summary>
        /// Determines whether needle can be inserted.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if insert is allowed otherwise <c>false</c>.
        /// </returns>
        public bool DoInsert()
        {
            // No precondition is checked here; insertion is always permitted.
            return true;
        }

        /// <summary>
        /// Determines whether needls can be retracted.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if retract is allowed otherwise <c>false</c>.
        /// </returns>
        public bool DoRetract()
        {
            return true;
        }

        /// <summary>
        /// Determines whether needle is inserted.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if needle is inserted otherwise <c>false</c>.
        /// </returns>
        public bool IsInserted()
        {
            // Answers from the cached state only, which starts as Retracted.
            return this.State == NeedleState.Inserted;
        }

        /// <summary>
        /// Determines whether needle is retracted.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if needle is retracted otherwise <c>false</c>.
        /// </returns>
        public bool IsRetracted()
        {
            return this.State == NeedleState.Retracted;
        }
        #endregion IGisNeedle members
    }
}
