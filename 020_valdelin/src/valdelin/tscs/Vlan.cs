namespace valdelin.tscs
{
    using valdelin.ct;

    /// <summary>
    /// Represents the Vlan properties for an IP range
    /// </summary>
    /// <feature>
    /// <categories>
    ///     <category name="Ethernet" />
    /// </categories>
    /// </feature>
    public class Vlan : VlanSkeleton
    {
        /// <summary>
        /// Represents the Vlan properties for an IP range
        /// </summary>
        /// <feature>
        /// <categories>
        ///     <category name="Ethernet" />
        /// </categories>
        /// </feature>
        public Vlan() 
        {
            // Validators are attached as Changing handlers so that an out-of-range value throws
            // before it is stored. enabled, stepSize and incrementBy get no validator.
            EventPriorityChanging += new ValueChangeHandler(priorityChanging);
            EventIdChanging += new ValueChangeHandler(idChanging);
        }

        /// <summary>
        /// Validates the priority
        /// </summary>
        private void priorityChanging(object i_sender, ValueChangeEvent i_event)
        {
            // The cast is safe only because the setters always pass a long as the new value.
            long newVal = (long)i_event.NewValue;

            // The range 0..7 is inclusive at both ends. For example, 7 passes and 8 throws a
            // ValidationException.
            if (newVal >= 0 && newVal <= 7)
                return;

            string customMsg = "Value is not in the range 0..7";
            string resMsg = "Valdelin.Property.Invalid.Vlan.Priority";
            throw new ValidationException(resMsg, i_event.NewValue, i_event.PropertyName, customMsg);
        }

        /// <summary>
        /// Validates the vlan id
        /// </summary>
        private void idChanging(object i_sender, ValueChangeEvent i_event)
        {
            long newVal = (long)i_event.NewValue;

            // Both bounds are inclusive, so 1 and 4096 are accepted and 0 is rejected. The default
            // id of 0 is never checked, because the constructor sets the backing property directly
            // and not through the setter.
            long minVal = 1;
            long maxVal = 4096;

            if (newVal >= minVal && newVal <= maxVal)
                return;

            // The message is built from the bound variables so that it stays in step with the
            // check. With these bounds it reads "Value is not in the range 1..4096".
            string customMsg = string.Format("Value is not in the range {0}..{1}", minVal, maxVal);
            string resMsg = "Valdelin.Property.Invalid.Vlan.Id";
            throw new ValidationException(resMsg, i_event.NewValue, i_event.PropertyName, customMsg);
        }
    }
}
