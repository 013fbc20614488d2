/*
 * Tracks how many PVC entries of one configured range have been handed out, and packages the
 * range's VPI/VCI settings into reservations. reserveRange copies the current settings, together
 * with the running allocation counter as the reservation's first index, and then advances the
 * counter. Successive calls therefore receive consecutive index blocks until resetAllocation sets
 * the counter back to zero. ReservedRange reservations can be copied or split into sub-ranges that
 * keep their index offset. A handler registered in the constructor stops an ATM plugin from
 * dropping the range from its pvcRangeList while more than one reference exists, and reports the
 * modules that still use it.
 */
using System;
using System.Collections;
using System.Text;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
    /// <summary>
    /// Range of multiple PVCs for fine grained configuration.
    /// </summary>
    public class PvcRange : PvcRangeSkeleton
    {
        /// <summary>
        /// Running count of entries handed out so far; it becomes the first index of the next
        /// reservation.
        /// </summary>
        long m_allocated = 0;

        /// <summary>
        /// PvcRange default constructor
        /// </summary>
        public PvcRange()
        {
            // Hooks the guard that vetoes reference releases while the range is shared.
            EventBeforeReleaseReference += this.beforeReferenceRemove;
        }

        /// <summary>
        /// Get/Set number of already allocated entries
        /// </summary>
        public long allocated
        {
            get
            {
                return this.m_allocated;
            }
            set
            {
                this.m_allocated = value;
            }
        }

        /// <summary>
        /// Reset allocation
        /// </summary>
        public void resetAllocation()
        {
            // After this, the next reserveRange starts again at index 0, so indexes already handed
            // out are handed out again.
            allocated = 0;
        }

        /// <summary>
        /// This function is a helper function that reserves a range.
        /// Returns reservation that contains attributes and allocated count;
        /// </summary>
        public PvcRange.ReservedRange reserveRange( int i_numberOfReservations )
        {
            // The reservation snapshots the current property values and takes allocated as its
            // firstIdx before the increment. For example, with allocated at 10, reserving 5 yields
            // firstIdx 10 and count 5, and leaves allocated at 15.
            PvcRange.ReservedRange reservation = new PvcRange.ReservedRange(i_numberOfReservations, vpiFirstId, vpiIncrementStep, 
                vpiIncrement, vpiUniqueCount, vciFirstId, vciIncrementStep, vciIncrement, vciUniqueCount, incrementMode, allocated); 
            allocated += i_numberOfReservations;
            return reservation;
        }


        /// <summary>
        /// Runs before a reference is released. It acts only when the range has more than one
        /// reference and the release comes from an ATMPlugin's pvcRangeList, and in that case it
        /// always throws.
        /// </summary>
        private void beforeReferenceRemove( object i_sender, ReferenceChangeEvent i_event )
        {
            // Once a PVC range is being used it shouldn't be allowed to change changed at all,
            // More so that it has several more stack elements under. We can be more exact and allow changes
            // only on the current stack element tree, but there is no gain for that complexity.
            if ( (RefCount > 1) &&
                (i_event.PropertyName == "pvcRangeList") &&
                i_event.Referrer is ATMPlugin )
            {
                ServerObjectBase.ReferenceInfo[] refInfoArray =  GetReferences();
                StringBuilder errorDescription = new StringBuilder();

                // Stack element that owns this range; referrers under it are left out of the
                // message.
                StackElementPlugin rangeStackElement = GetAncestor(typeof(StackElementPlugin)) as StackElementPlugin;

                // Used only as a set, so each module appears once in the message even if it holds
                // several references.
                Hashtable usedBy = new Hashtable();

                errorDescription.AppendFormat("The PVC range '{0}' cannot be deleted because is already used by:", name);
                for (int i = 0; i < refInfoArray.Length; i++ )
                {
                    ServerObjectBase referrer = refInfoArray[i].Referrer;
                    if (referrer == null)
                        continue;
                    StackElementPlugin refSe = null;

                    if ( referrer is StackElementPlugin )
                    {
                        refSe = referrer as StackElementPlugin;
                    }
                    else
                    {
                        // A referrer that is not a stack element is credited to its nearest stack
                        // element ancestor.
                        refSe = referrer.GetAncestor(typeof(StackElementPlugin)) as StackElementPlugin;
                    }

                    if (refSe.objectId != rangeStackElement.objectId )
                    {                        
                        if ( ! usedBy.ContainsKey(refSe) )
                        {
                            usedBy[refSe] = 0;
                            errorDescription.Append("\r\n").Append("- module '").Append( refSe.comment ).Append("'");
                        }
                        
                    }
                }
                // Throwing before the release stops the reference from being removed. If every
                // referrer sits under the range's own stack element, the message lists no modules.
                throw new ServerException("Valdelin.VerificationError", errorDescription.ToString() );
            }
        }        

        /// <summary>
        /// Pvc Range reservation info to return
        /// </summary>
        public class ReservedRange : valdelin.ct.ReservedRange
        {
            /// <summary>
            /// These defaults match the schema defaults of PvcRange, and the constructor overwrites
            /// each one.
            /// </summary>
            public long vpiFirstId = 0;
            public long vpiIncrementStep = 1;
            public long vpiIncrement = 1;
            public long vpiUniqueCount = 1;
            public long vciFirstId = 32;
            public long vciIncrementStep = 1;
            public long vciIncrement = 1;
            public long vciUniqueCount = 4063;
            public long incrementMode = 2;
            public long firstIdx = 0;
            public ReservedRange(int i_count, long i_vpiFirstId, long i_vpiIncrementStep, long i_vpiIncrement, long i_vpiUniqueCount,
                                 long i_vciFirstId, long i_vciIncrementStep, long i_vciIncrement, long i_vciUniqueCount, 
                                 long i_incrementMode, long i_firstIdx)
            {
                this.count = i_count;
                this.vpiFirstId = i_vpiFirstId;
                this.vpiIncrementStep = i_vpiIncrementStep;
                this.vpiIncrement = i_vpiIncrement;
                this.vpiUniqueCount = i_vpiUniqueCount;
                this.vciFirstId = i_vciFirstId;
                this.vciIncrementStep = i_vciIncrementStep;
                this.vciIncrement = i_vciIncrement;
                this.vciUniqueCount = i_vciUniqueCount;
                this.incrementMode = i_incrementMode;
                this.firstIdx = i_firstIdx;
            }


            public override ct.ReservedRange CreateCopy()
            {
                // Every field this class declares is a long, so the clone holds its own copies of
                // them.
                return this.MemberwiseClone() as valdelin.ct.ReservedRange;
            }

            public override ct.ReservedRange CreateSubRange(int i_startIndex, int i_count)
            {
                // With count 5, the call (2, 3) passes because 5 <= 5, while (3, 3) fails because
                // 6 > 5.
                Assert.Verify( ((i_startIndex + i_count) <= count), "Invalid sub-range");
                PvcRange.ReservedRange newReserve = CreateCopy() as PvcRange.ReservedRange;
                // The start index is relative to this range, so firstIdx 10 with start 2 gives a
                // sub-range beginning at index 12 of the parent allocation.
                newReserve.firstIdx += i_startIndex;
                newReserve.count = i_count;
                return newReserve;
            }
                
        }
    }
}
