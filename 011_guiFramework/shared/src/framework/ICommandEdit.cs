/*
 * Plain edit command that adds nothing to ICommandEditBase.
 */
namespace guiFramework.shared.framework
{
    public interface ICommandEdit : ICommandEditBase
    {
    }
}
