/*
 * NUnit fixture that checks the fixed palette ColorTool.Generate returns for indexes 0 through 10.
 */
using valdelin.gt;
using NUnit.Framework;
using System.Drawing;

namespace valdelin.gt.ut
{
    [TestFixture]
    public class TestFixture_ColorTool
    {
        [Test] public void Generate()
        {
            ColorTool tool = new ColorTool();
            // Each assertion pins one palette slot, so reordering the switch cases in Generate
            // fails here at the first moved color.
            Assert.AreEqual( Color.Blue, ColorTool.Generate(0) );
            Assert.AreEqual( Color.Red, ColorTool.Generate(1) );
            Assert.AreEqual( Color.Green, ColorTool.Generate(2) );
            Assert.AreEqual( Color.Gray, ColorTool.Generate(3) );
            Assert.AreEqual( Color.Cyan, ColorTool.Generate(4) );
            Assert.AreEqual( Color.Fuchsia, ColorTool.Generate(5) );
            Assert.AreEqual( Color.Orange, ColorTool.Generate(6) );
            Assert.AreEqual( Color.Yellow, ColorTool.Generate(7) );
            Assert.AreEqual( Color.Silver, ColorTool.Generate(8) );
            Assert.AreEqual( Color.LightGreen, ColorTool.Generate(9) );
            Assert.AreEqual( Color.Brown, ColorTool.Generate(10) );
        }
    }
}
