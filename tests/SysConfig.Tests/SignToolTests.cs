/*
 * Checks that calling a method on the signing control before its ActiveX control exists throws
 * InvalidActiveXStateException, whose text is "Invoke:" followed by the method name.
 */
using System.Windows.Forms;
using AxPPAXSignToolLib;
using Xunit;

namespace SysConfig.Tests
{
    public class SignToolTests
    {
        [Fact]
        public void CallWithoutCreatedControlThrowsNamingTheMethod()
        {
            // The control is never shown or added to a form, so its ActiveX control is not
            // created.
            using (var sign = new AxPPAXSignTool())
            {
                var ex = Assert.Throws<AxHost.InvalidActiveXStateException>(() => sign.SetPenWidth(2));
                Assert.Equal("Invoke:SetPenWidth", ex.ToString());
            }
        }
    }
}
