/*
 * Declares NodeTestB with no members of its own, so NodeTestBSkeleton supplies everything.
 */
namespace valdelin.tscs
{
public class NodeTestB : NodeTestBSkeleton
{
}
}
