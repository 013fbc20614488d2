/*
 * Handles an XML event request by registering or unregistering this object with the request's
 * channel, then replying: a preliminary response after registering, a cancel error after
 * unregistering.
 */
namespace valdelin.ct
{
    public class XProtocolEvent 
    {
        public void ProcessMessage(XmlRequestContext i_context)
        {
            // Every request type other than registration falls through to deregister.
            if (i_context.requestType == XmlRequestContext.eRequestType.kEventRegistration)
                register(i_context);
            else
                deregister(i_context);
        }

        private void register(XmlRequestContext i_context)
        {
            i_context.Channel.RegisterEvent(this, i_context);

            i_context.BeginEventPreliminaryResponse();
            i_context.EndAndSendResponse();
        }

        private void deregister(XmlRequestContext i_context)
        {
            i_context.Channel.UnregisterEvent(this);

            i_context.SendError(new ServerException("Valdelin.Cancel"));
        }
    }
}
