/*
 * A VLAN id range that hands out consecutive reservations, refuses release while other modules
 * still refer to it, and validates its priority and first id. ReserveRange copies the current
 * outer and inner VLAN settings into a VlanRangeInfo. It starts the new reservation at the running
 * allocated count, then advances that count. The constructor subscribes beforeReferenceRemove to
 * the before-release event, so that handler can throw a verification error during a release.
 */
using System.Collections;
using valdelin.ct;

namespace valdelin.tscs
{
  public class VlanIdRange : VlanIdRangeSkeleton
  {
    /// <summary>
    /// Count of ids already reserved; the next reservation starts at this offset.
    /// </summary>
    private long m_allocated = 0;

    public VlanIdRange()
    {
      this.EventBeforeReleaseReference += new ReferenceChangeHandler(this.beforeReferenceRemove);
    }

    public long allocated
    {
      get
      {
        return m_allocated;
      }
      set
      {
        m_allocated = value;
      }
    }

    /// <summary>
    /// Example: with allocated at 0, ReserveRange(10) starts at 0. A following ReserveRange(5)
    /// starts at 10 and leaves allocated at 15.
    /// </summary>
    public ReservedRange ReserveRange (long i_numberOfReservations) {
      VlanRangeInfo   vlanInfo     = new VlanRangeInfo (enable, firstId, incrementStep, increment, uniqueCount, priority,
                                                        innerEnable, innerFirstId, innerIncrementStep, innerIncrement,
                                                        innerUniqueCount, innerPriority, idIncrMode, etherType);
      ReservedRange   reservation  = new ReservedVlanRange (i_numberOfReservations, allocated, vlanInfo, false);
      allocated += i_numberOfReservations;
      return reservation;
    }
    private void beforeReferenceRemove(object i_sender, ReferenceChangeEvent i_event)
    {
        // Acts only when an EthernetPlugin releases its vlanRangeList reference while another
        // reference still exists (RefCount above 1).
        if (this.RefCount > 1 && (i_event.PropertyName == "vlanRangeList" && i_event.Referrer is EthernetPlugin))
        {
            ReferenceInfo[] arrayReferenceInfo = this.GetReferences();
            System.Text.StringBuilder localBuilder = new System.Text.StringBuilder();
            // The module owning this range, excluded from the list of users.
            StackElementPlugin localStackElement = GetAncestor(typeof(StackElementPlugin)) as StackElementPlugin;
            // Keys are modules already listed, so a module with several referring objects appears
            // only once.
            Hashtable uniqueHash = new Hashtable();
            localBuilder.AppendFormat("The Vlan range '{0}' cannot be deleted because is already used by:", this.name);
            for (int index = 0; index < arrayReferenceInfo.Length; index++)
            {
                ServerObjectBase referrer = arrayReferenceInfo[index].Referrer;
                if (referrer == null)
                    continue;
                StackElementPlugin localStackRef = null;
                // Each referrer is mapped to its StackElementPlugin, used directly if it is one,
                // otherwise found as its ancestor.
                if (referrer is StackElementPlugin)
                    localStackRef = referrer as StackElementPlugin;
                else
                    localStackRef = referrer.GetAncestor(typeof(StackElementPlugin)) as StackElementPlugin;

                if (localStackRef.objectId != localStackElement.objectId && !uniqueHash.ContainsKey(localStackRef))
                {
                    uniqueHash[localStackRef] = 0;
                    localBuilder.Append("\r\n").Append("- module '").Append(localStackRef.comment).Append("'");
                }
            }
            // The message names each other module on its own line and is passed as the argument of
            // the verification error.
            throw new ServerException("Valdelin.VerificationError", new object[1] { localBuilder.ToString() });
        }
    }

    protected override void Verifier(XProtocolObjectSkeleton.eValidateMode i_mode, Hashtable i_context, ValidationException i_vInfo)
    {
      // Disabled ranges skip all checks.
      if (!enable)
        return;
      const int minPriority = 0;
      const int maxPriority = 7;
      // Priority must lie in 0..7 inclusive. For example, 8 adds an error entry, and checking then
      // continues to the id.
      if (priority < minPriority || priority > maxPriority)
      {
        string msg = "VLAN Priority is not in the range " + minPriority + ".." + maxPriority;
        i_vInfo.Add(ToString(), "Valdelin.Property.Invalid.Vlan.Priority", priority, "priority", msg);
      }
      // firstId is accepted from 0 to 4096 inclusive. Errors are collected in i_vInfo rather than
      // thrown.
      const long lastId = 4096;
      if (firstId < 0 || firstId > lastId)
      {
        string msg = string.Format("VLAN Id is not in the range {0}..{1}", 0, lastId);
        i_vInfo.Add(ToString(), "Valdelin.Property.Invalid.Vlan.Id", firstId, "firstId", msg);
      }
    }
  }
}
