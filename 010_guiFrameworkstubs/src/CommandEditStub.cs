/*
 * An edit-command stub that adds nothing to CommandEditBaseStub; it only exposes the two
 * constructors, so ICommandEdit can be stubbed.
 */
namespace guiFramework.stubs
{
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for CommandEditStub.
    /// </summary>
    public class CommandEditStub : CommandEditBaseStub, ICommandEdit
    {
        public CommandEditStub()
        {
        }

        public CommandEditStub(bool throwNotImplemented)
            : base(throwNotImplemented) 
        {
        }
    }
}
