/*
 * Describes a run of consecutive interface ids as a first id plus a count, with the count held by
 * the ReservedRange base. Copies, sub-ranges and expansion are all rebuilt from firstInterfaceId
 * and count, so those two values are the whole state of a range.
 */
#region Using Directives
using System.Collections;

#endregion
namespace valdelin
{
namespace ct
{
   // reserved items are all consecutive
   public class ReservedInterfaceRange : ReservedRange, IReservedResourceHolder, IInterfaceRangeHolder
   {
      /// <summary>
      /// The range covers ids firstInterfaceId through firstInterfaceId + count - 1.
      /// </summary>
      public int firstInterfaceId = 0;

      public ReservedInterfaceRange()
      {
      }

      public ReservedInterfaceRange(ReservedInterfaceRange i_intfRange) : this(i_intfRange.firstInterfaceId, i_intfRange.count)
      {
      }

      public ReservedInterfaceRange( int i_firstInterfaceId, int i_count )
                            : base(i_count)
      {
         firstInterfaceId = i_firstInterfaceId;
      }

      public int GetFirstInterfaceID()
      {
         return firstInterfaceId;
      }

      public int GetInterfaceRangeCount()
      {
         return count;
      }

      public System.Collections.ArrayList ExpandToReservedResourceList()
      {
         ArrayList a = new ArrayList();

         // build the list
         for( int i = 0; i < count; i++ )
         {
            ReservedResource i_resource = new ReservedResource();
            // With firstInterfaceId 10 and count 3 this yields resources with ids 10, 11 and 12; a
            // count of zero gives an empty list.
            i_resource.interfaceId = firstInterfaceId + i;
            a.Add( i_resource );
         }

         return a;
      }

      public override ReservedRange CreateCopy()
      {
         return new ReservedInterfaceRange( firstInterfaceId, count );
      }

      public override ReservedRange CreateSubRange(int i_startIndex, int i_count)
      {
         // The start index is relative to this range and the check only requires the sub-range to
         // end inside it, so a range starting at 10 with count 5 and CreateSubRange(2, 2) gives
         // first id 12, count 2.
         Assert.Verify( i_startIndex + i_count <= count, "Invalid sub-range" );
         return new ReservedInterfaceRange( firstInterfaceId + i_startIndex, i_count );
      }

    
      /// <summary>
      /// The base-class expansion hook yields one ReservedResource per interface id.
      /// </summary>
      public override ArrayList Expand()
      {
         return ExpandToReservedResourceList();
      }

   } // class ReservedInterfaceRange
}}
