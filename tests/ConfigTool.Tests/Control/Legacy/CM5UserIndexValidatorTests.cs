/*
 * Pins the CM5UserIndexValidator rules with xUnit theories. Each case builds a one-entry
 * UserIndexTable through Index and passes it to one validator method. The test then compares the
 * boolean result and, for formulas, the rewritten formula text the method hands back through its
 * out parameter.
 */
using Control;
using Xunit;

namespace ConfigTool.Tests.Control.Legacy
{
    /// <summary>The rules a CM-5 user index (name, formula, class rule) must meet before it is written.</summary>
    public class CM5UserIndexValidatorTests
    {
        private static UserIndexTable Index(string formula, string classRule = "")
        {
            // The index is always named "Gloss". The last argument is true only when a class rule
            // is given.
            return new UserIndexTable(1, "Gloss", formula, classRule, true, classRule != "");
        }

        [Theory]
        [InlineData("Gloss 1", true)]
        [InlineData("", false)]
        [InlineData("ElevenChars", false)]
        [InlineData("Glänzend", false)]
        public void NameIsUpToTenUsableCharacters(string name, bool valid)
        {
            // The cases show the rule: one to ten characters. "ElevenChars" fails on length, and
            // "Glänzend" fails although it has only eight characters, because of the umlaut.
            Assert.Equal(valid, new CM5UserIndexValidator().ValidateUserIndexName(name));
        }

        [Theory]
        [InlineData("(l + a) / 2", true, "(L+A)/2")]
        [InlineData("FOO(L)", false, "FOO(L)")]
        [InlineData("SQRT(L", false, "SQRT(L")]
        [InlineData("L+", false, "L+")]
        [InlineData("POW2(L)", false, "POW2(L)")]
        [InlineData("MAX(,L)", false, "MAX(,L)")]
        public void FormulaIsUpperCasedAndParsed(string formula, bool valid, string converted)
        {
            // newFormula is compared even when validation fails. On success it is upper-cased
            // without spaces, so "(l + a) / 2" becomes "(L+A)/2". The failing inputs come back
            // unchanged.
            Assert.Equal(valid, new CM5UserIndexValidator().ValidateUserIndexFormula(Index(formula), out string newFormula, true));
            Assert.Equal(converted, newFormula);
        }

        [Fact]
        public void NamedIndexNeedsAFormula()
        {
            // The entry still carries the name "Gloss", so an empty formula means a named index
            // with nothing to compute, and that must be refused.
            Assert.False(new CM5UserIndexValidator().ValidateUserIndexFormula(Index(""), out _, true));
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("class(2,\"low\",10,\"Mid\",20.5,\"high\")", true)]
        [InlineData("CLASS(2,\"LOW\",10,\"HIGH\")", false)]
        [InlineData("CLASS(1,\"TOOLONGLB\",10,\"HIGH\")", false)]
        [InlineData("CLASS(1,\"\",10,\"HIGH\")", false)]
        [InlineData("CLASS(51,\"A\",1,\"B\")", false)]
        [InlineData("CLASS(1,\"LOW\",10,\"HIGH\") ", true)]
        [InlineData("CLASS(1,\"LOW\",10,\"HIGH\"))", false)]
        [InlineData("RANK(1,\"LOW\",10,\"HIGH\")", false)]
        public void ClassRuleListsThresholdsBetweenShortLabels(string rule, bool valid)
        {
            // The cases show what is accepted. The first argument matches the number of thresholds
            // that follow, so 2 with 10 and 20.5 passes and 2 with only 10 fails. A label between
            // its quotes must be neither empty nor as long as "TOOLONGLB". A trailing space
            // passes, while an extra closing parenthesis or a function other than CLASS fails.
            Assert.Equal(valid, new CM5UserIndexValidator().ValidateUserClass(Index("L", rule), out _));
        }
    }
}
