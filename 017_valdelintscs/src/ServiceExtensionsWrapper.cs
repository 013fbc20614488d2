/*
 * Declares ServiceExtensionsWrapper with no members, so ServiceExtensionsWrapperSkeleton supplies
 * everything.
 */
namespace valdelin.tscs
{
public class ServiceExtensionsWrapper : ServiceExtensionsWrapperSkeleton
{
}
}
