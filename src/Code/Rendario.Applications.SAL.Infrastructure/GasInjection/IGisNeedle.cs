namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// The needle of a GIS port.
    /// </summary>
    public interface IGisNeedle
    {
        /// <summary>
        /// Gets the state of the gis needle.
        /// </summary>
        NeedleState State { get; }

        /// <summary>
        /// Inserts the gis needle.
        /// </summary>
        void Insert();

        /// <summary>
        /// Retracts the gis needle.
        /// </summary>
        void Retract();

        /// <summary>
        /// Determines whether needle can be inserted.
        /// </summary>
        /// <returns><c>true</c> if insert is allowed otherwise <c>false</c>.</returns>
        bool DoInsert();

        /// <summary>
        /// Determines whether needle can be retracted.
        /// </summary>
        /// <returns><c>true</c> if retract is allowed otherwise <c>false</c>.</returns>
        bool DoRetract();

        /// <summary>
        /// Determines whether needle is inserted.
        /// </summary>
        /// <returns><c>true</c> if needle is inserted otherwise <c>false</c>.</returns>
        bool IsInserted();

        /// <summary>
        /// Determines whether needle is retracted.
        /// </summary>
        /// <returns><c>true</c> if needle is retracted otherwise <c>false</c>.</returns>
        bool IsRetracted();
    }
}
