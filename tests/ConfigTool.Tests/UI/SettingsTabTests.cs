using System.Collections.Generic;
using Control;
using Xunit;

namespace ConfigTool.Tests.UI
{
    /// <summary>
    /// The settings tabs cannot run here (WPF); these go through the 001 calls the tabs make,
    /// in the form the tabs make them.
    /// </summary>
    public class SettingsTabTests
    {
        /// <summary>
        /// The user index tab validates an edited formula on tab change with the culture flag it
        /// passes (the text it shows is in the current culture).
        /// </summary>
        [Theory]
        [InlineData("", true, "")]
        [InlineData("[l]+[a]*1.5", true, "[L]+[A]*1.5")]
        [InlineData("pow2([L],2)-sqrt([B])", true, "POW2([L],2)-SQRT([B])")]
        [InlineData("[X]+1", false, "[X]+1")]
        [InlineData("SQRT([L]", false, "SQRT([L]")]
        [InlineData("[L]+", false, "[L]+")]
        [InlineData("FOO([L])", false, "FOO([L])")]
        public void UserEquationFormulaIsValidatedAsTheTabPassesIt(string formula, bool valid, string converted)
        {
            var items = new List<string> { "[L]", "[A]", "[B]" };
            var info = new UserEquationInfo(formula, string.Empty, "UE1", "UC1");

            bool result = new UserEquationValidator().ValidateUserEquation(items, ref info, out string newFormula, false);

            Assert.Equal(valid, result);
            Assert.Equal(converted, newFormula);
        }
    }
}
