using DevExpress.Xpf.Editors;
using FENTATIA.UI.Common;
using Xunit;
using Req = FENTATIA.UI.Common.PasswordExtensions.PasswordRequirements;

namespace FENTATIA.Tests.UI.Controls
{
    // The password editor rates a password by the requirements it meets (length, digit, both cases,
    // symbol) and lists the ones it does not meet yet.
    public class PasswordRequirementsTests
    {
        [Fact]
        public void StrengthFollowsTheRequirementsMet()
        {
            Assert.Equal(PasswordStrength.Strong, "Abcdefghijk1!".GetPasswordStrength(out var unmet, 12));
            Assert.Equal(Req.None, unmet);

            Assert.Equal(PasswordStrength.Fair, "abcdefghijkl1".GetPasswordStrength(out unmet, 12));
            Assert.Equal(Req.UpLow | Req.Special, unmet);

            Assert.Equal(PasswordStrength.Weak, "abc".GetPasswordStrength(out unmet, 12));
            Assert.Equal(Req.Length | Req.Numeric | Req.UpLow | Req.Special, unmet);
        }
    }
}
