/*
 * Checks with Marshal that DAutoFunction_NUC places its four leading fields at the same offsets as
 * DAutoFunction, and fixes both marshaled sizes.
 */
namespace XElvimexCM140MCLLib.Tests
{
    using System.Runtime.InteropServices;
    using Xunit;

    public class LayoutTests
    {
        [Fact]
        public void AutoFunctionNucStartsWithTheAutoFunctionFields()
        {
            foreach (string field in new[] { "AEMode", "AEPeakRatio", "AWBMode", "AWBPeakRatio" })
            {
                Assert.Equal(Marshal.OffsetOf(typeof(DAutoFunction), field), Marshal.OffsetOf(typeof(DAutoFunction_NUC), field));
            }
            Assert.Equal(12, (int) Marshal.OffsetOf(typeof(DAutoFunction), "AWBPeakRatio"));
            Assert.Equal(16, Marshal.SizeOf(typeof(DAutoFunction)));
            // DAutoFunction ends 4 bytes after AWBPeakRatio at offset 12, and 28 leaves
            // DAutoFunction_NUC 12 bytes past that.
            Assert.Equal(28, Marshal.SizeOf(typeof(DAutoFunction_NUC)));
        }
    }
}
