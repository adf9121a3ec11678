/*
 * Checks ValidateUserEquationName: names of up to four usable characters pass, while five
 * characters, an accented letter or null fail.
 */
using Control;
using Xunit;

namespace ConfigTool.Tests.Control
{
    public class UserEquationValidatorTests
    {
        [Theory]
        [InlineData("AB1", true)]
        [InlineData("ABCDE", false)]
        [InlineData("Ä", false)]
        [InlineData(null, false)]
        public void EquationNameIsAtMostFourUsableCharacters(string name, bool valid)
        {
            Assert.Equal(valid, new UserEquationValidator().ValidateUserEquationName(name));
        }
    }
}
