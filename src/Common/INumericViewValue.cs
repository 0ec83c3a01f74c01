namespace Keysight.XFramework.Common
{
    /// <summary>
    /// A view value that represents a numeric value. This numeric value can additionally expose it's value
    /// via the method GetValueAsString.
    /// </summary>
    public interface INumericViewValue : IViewValue
    {
        /// <summary>
        /// Gets the value as a string. Since a Numeric ViewValue also contains a ts value and a ts_state value
        /// we cannot just use the Value / ValueAsString properties since those are the representation of the ts value.
        /// GetState will return the ts_state but only the string representation of ts_value. We need an additional
        /// method to get the string representation of the ts_value when ts_state is not ReadCompleted. This method allows us
        /// to do so.
        /// </summary>
        /// <param name="valueAsString">The value as string.</param>
        /// <param name="unitAsString">The unit as string.</param>
        void GetValueAsString(out string valueAsString, out string unitAsString);

        /// <summary>
        /// Step the value up or down by the Range.Precision amount.
        /// </summary>
        /// <remarks>This method can be used to implement cl up/down frammis.</remarks>
        /// <param name="steps">Indicates the number of steps to increment or decrement the value.  Positive for Up or Right, negative for Down or Left.</param>
        void Step(int steps);

        /// <summary>
        /// Step the value up by the Range.Precision amount.
        /// </summary>
        /// <remarks>This method can be used to implement cl up/down frammis.</remarks>
        void StepUp();

        /// <summary>
        /// Step the value down by the Range.Precision amount.
        /// </summary>
        /// <remarks>This method can be used to implement cl up/down frammis.</remarks>
        void StepDown();

        /// <summary>
        /// Step the value right by the Range.Precision amount.
        /// </summary>
        /// <remarks>This method can be used to implement cl right/left frammis.</remarks>
        void StepRight();

        /// <summary>
        /// Step the value left by the Range.Precision amount.
        /// </summary>
        /// <remarks>This method can be used to implement cl right/left frammis.</remarks>
        void StepLeft();

        /// <summary>
        /// Gets the units for this setting.
        /// </summary>
        Units Units { get; }
    }
}
