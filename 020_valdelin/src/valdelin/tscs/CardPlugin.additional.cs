using System.Runtime.CompilerServices;
using valdelin;
using valdelin.ct;
using valdelin.scs;

#pragma warning disable 109
namespace valdelin.tscs
{
	/// <summary>
    /// Base class for the subtype plugins of the hardware plugins.
	/// </summary>
	public class CardPlugin : CardPluginSkeleton
	{
        /// <summary>
        /// Gets location of card plugins xml file
        /// </summary>
        /// <returns></returns>
        public override string getElementDirectoryName()
        {
            // Subdirectory name from which the xml files of card plugins are located.
            return "cardplugins";
        }
        /// <summary>
        /// Gets card's classification
        /// </summary>
        /// <returns></returns>
        public virtual string GetCardClassification()
        {
            return "Ethernet";
        }
        /// <summary>
        /// Gets card's layer1 type
        /// </summary>
        /// <returns></returns>
        public virtual string GetLayer1Type()
        {
            // Subtypes are expected to override this; reaching the base version fails the
            // assertion, and the generic layer1 name is returned only when assertions do not stop
            // execution.
            Assert.Verify(false);
            return ChassisConfig.GetLayer1TypeName(IChassisConfigPackage.Layer1Type.Layer1GenericType);
        }
	} // end class CardPlugin
} // end namespace
#pragma warning restore 109
