/*
 * A command-group stub that reuses CreateCommandContainerStub unchanged, so its Add, Remove and
 * RemoveAll follow the same throw-or-ignore rule.
 */
namespace guiFramework.stubs
{
    using guiFramework.shared.framework;

    /// <summary>
    /// Summary description for CommandGroupStub.
    /// </summary>
    public class CommandGroupStub : CreateCommandContainerStub, ICommandGroup
    {
        public CommandGroupStub()
        {
        }

        public CommandGroupStub(bool throwNotImplemented)
            : base(throwNotImplemented)
        {
        }
    }
}
