/*
 * Holds a test's id, name, user name and a dateTime kept as a bare long; the constructor only
 * copies these four values.
 */
namespace valdelin.ISessionPackage
{
    public struct TestInfo
    {
        public int id;
        public string testName;
        public string userName;
        public long dateTime;

        public TestInfo(int id, string testName, string userName, long dateTime)
        {
            this.id = id;
            this.testName = testName;
            this.userName = userName;
            this.dateTime = dateTime;
        }
    }
}
