// Stands in for Infragistics.Shared.PropChangeInfo of the Infragistics controls: which property of
// which object changed, handed to the handlers of an appointment's property-change notification.
namespace Infragistics.Shared
{
    public delegate void PropChangeEventHandler(PropChangeInfo propChange);

    public class PropChangeInfo
    {
        private readonly object source;
        private readonly object propId;

        public PropChangeInfo(object source, object propId)
        {
            this.source = source;
            this.propId = propId;
        }

        public object Source
        {
            get { return source; }
        }

        public object PropId
        {
            get { return propId; }
        }
    }
}
