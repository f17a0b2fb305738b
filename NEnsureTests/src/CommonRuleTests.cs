/*
 * Unit tests for the ready-made rules, each called through IBusinessRule.IsBrokenBy. A test builds
 * one rule and asserts which inputs break it (IsTrue) and which satisfy it (IsFalse). Tests share
 * no fields and can run in any order. Together they pin down the library's conventions: blank
 * input is judged by RequiredRule, most format rules let it pass, length and value rules take
 * their limit as a constructor argument, and regex-based rules refuse non-string values.
 */
using System;
using MbUnit.Framework;
using NEnsure.Testing;

namespace NEnsure.Tests
{
    [TestFixture]
    public class CommonRuleTests
    {
        [Test]
        public void RequiredRuleTest()
        {
            IBusinessRule rule = new RequiredRule();
            Assert.IsTrue(rule.IsBrokenBy(""));
            // A string of only spaces counts as missing, so RequiredRule must trim or skip
            // whitespace before checking the length.
            Assert.IsTrue(rule.IsBrokenBy("  "));
            Assert.IsFalse(rule.IsBrokenBy("asdf"));
        }

        [Test]
        public void AlphaOnlyRuleTest()
        {
            IBusinessRule rule = new AlphaOnlyRule();
            // A digit breaks the rule wherever it appears: alone, after a letter or before one.
            Assert.IsTrue(rule.IsBrokenBy("12"));
            Assert.IsTrue(rule.IsBrokenBy("a1"));
            Assert.IsTrue(rule.IsBrokenBy("1a"));
            // A space is not a letter, so even one space breaks the rule.
            Assert.IsTrue(rule.IsBrokenBy(" "));

            // Empty and null count as not broken for format rules; only RequiredRule rejects
            // missing values.
            Assert.IsFalse(rule.IsBrokenBy(""));
            Assert.IsFalse(rule.IsBrokenBy(null));
            Assert.IsFalse(rule.IsBrokenBy("aa"));
            // Upper and lower case letters are both accepted, so the check is not limited to one
            // case.
            Assert.IsFalse(rule.IsBrokenBy("Aa"));
        }

        [Test]
        public void NumericOnlyTest()
        {
            IBusinessRule rule = new NumericOnlyRule();
            Assert.IsTrue(rule.IsBrokenBy("a"));
            // A lone space is rejected rather than trimmed to empty, so only a truly empty or null
            // value is skipped.
            Assert.IsTrue(rule.IsBrokenBy(" "));
            Assert.IsTrue(rule.IsBrokenBy("~"));
            Assert.IsFalse(rule.IsBrokenBy("123"));
            Assert.IsFalse(rule.IsBrokenBy(null));
        }

        [Test]
        public void AlphaNumericTest()
        {
            IBusinessRule rule = new AlphaNumericRule();
            // One symbol breaks the rule even when the rest of the string is letters and digits.
            Assert.IsTrue(rule.IsBrokenBy("a~b1"));
            Assert.IsFalse(rule.IsBrokenBy("a1"));
        }

        [Test]
        public void ContainsAlphaTest()
        {
            IBusinessRule rule = new ContainsAlphaRule();
            // The rule only needs one letter somewhere; a string of digits and a symbol has none,
            // so it breaks.
            Assert.IsTrue(rule.IsBrokenBy("123`3"));
            Assert.IsTrue(rule.IsBrokenBy(" "));
            Assert.IsFalse(rule.IsBrokenBy("a23"));
            Assert.IsFalse(rule.IsBrokenBy(""));
        }

        [Test]
        public void ContainsDigitTest()
        {
            IBusinessRule rule = new ContainsDigitRule();
            Assert.IsTrue(rule.IsBrokenBy("asd"));
            // One digit at the start, the end or the middle is enough to satisfy ContainsDigit.
            Assert.IsFalse(rule.IsBrokenBy("1asdf"));
            Assert.IsFalse(rule.IsBrokenBy("asdf1"));
            Assert.IsFalse(rule.IsBrokenBy("a2a"));
        }

        [Test]
        public void RegexTest()
        {
            // The pattern is anchored at both ends, so it matches exactly one lowercase letter
            // followed by one digit and nothing more.
            IBusinessRule rule = new RegexRule("^[a-z][0-9]$");
            Assert.IsFalse(rule.IsBrokenBy("a9"));
            // Unlike the built-in format rules, a RegexRule built directly treats null as broken.
            Assert.IsTrue(rule.IsBrokenBy(null));
            // A lone "a" lacks the digit that the anchored pattern requires.
            Assert.IsTrue(rule.IsBrokenBy("a"));
        }

        [Test]
        public void UsernameTest()
        {
            IBusinessRule rule = new UsernameRule();
            // Both a space and symbols such as ~ and @ are outside the allowed username
            // characters.
            Assert.IsTrue(rule.IsBrokenBy("contains spaces"));
            Assert.IsTrue(rule.IsBrokenBy("containsinvalid~@character"));
            Assert.IsFalse(rule.IsBrokenBy("ValidUsername"));
            // An empty username passes, so pair UsernameRule with RequiredRule when a value must
            // be given.
            Assert.IsFalse(rule.IsBrokenBy(""));
        }

        [Test]
        public void EmailTest()
        {
            IBusinessRule rule = new EmailRule();
            // An address with no dot after the @ is rejected, as is one with a space before the @.
            Assert.IsTrue(rule.IsBrokenBy("who@where"));
            Assert.IsTrue(rule.IsBrokenBy("who"));
            Assert.IsTrue(rule.IsBrokenBy("a @where.com"));
            Assert.IsFalse(rule.IsBrokenBy("email@place.com"));
        }

        [Test]
        public void USPhoneTest()
        {
            IBusinessRule rule = new USPhoneRule();
            Assert.IsTrue(rule.IsBrokenBy("a"));
            // Seven-digit local numbers are accepted as well as ten-digit numbers with dashes,
            // dots or no separators.
            Assert.IsFalse(rule.IsBrokenBy("111-1111"));
            Assert.IsFalse(rule.IsBrokenBy("111-111-1111"));
            Assert.IsFalse(rule.IsBrokenBy("111.111.1111"));
            Assert.IsFalse(rule.IsBrokenBy("1111111111"));
        }

        [Test]
        public void MinLengthTest()
        {
            IBusinessRule rule = new MinLengthRule(10);
            // The string has eight characters, below the limit of 10.
            Assert.IsTrue(rule.IsBrokenBy("1234asdf"));
            // Any string of 10 or more characters passes.
            Assert.IsFalse(rule.IsBrokenBy("at least ten characters long."));
            // Null breaks only a positive minimum.
            Assert.IsTrue(rule.IsBrokenBy(null));
            Assert.IsFalse(new MinLengthRule(0).IsBrokenBy((object)null));
        }

        [Test]
        public void MaxLengthRule()
        {
            IBusinessRule rule = new MaxLengthRule(10);
            Assert.IsTrue(rule.IsBrokenBy("more than ten characters long."));
            // The string "< 10." has five characters, well under the maximum of 10.
            Assert.IsFalse(rule.IsBrokenBy("< 10."));
        }

        [Test]
        public void ZipCodeTest()
        {
            IBusinessRule rule = new ZipCodeRule();
            Assert.IsTrue(rule.IsBrokenBy("asdf"));
            // The ZIP+4 form with a dash is accepted in addition to five-digit codes being checked
            // by the same rule.
            Assert.IsFalse(rule.IsBrokenBy("11111-1111"));
        }
        [Test]
        public void SSNTest()
        {
            IBusinessRule rule = new SSNRule();
            Assert.IsTrue(rule.IsBrokenBy("asdf"));
            Assert.IsFalse(rule.IsBrokenBy("111-11-1111"));
            // Social security numbers pass with or without the dashes.
            Assert.IsFalse(rule.IsBrokenBy("111111111"));
        }
        [Test]
        public void NameTest()
        {
            IBusinessRule rule = new NameRule();
            // Symbols such as @, # and $ break a name, while the hyphen of a double name is
            // allowed.
            Assert.IsTrue(rule.IsBrokenBy("First@#$"));
            Assert.IsFalse(rule.IsBrokenBy("First-More"));
        }

        [Test]
        public void IntRequiredTest()
        {
            // RequiredRule is not limited to strings; for integers it applies its own test for a
            // missing value.
            IBusinessRule rule = new RequiredRule();
            // For integers only zero counts as missing; negative numbers satisfy the required
            // rule.
            Assert.IsTrue(rule.IsBrokenBy(0));
            Assert.IsFalse(rule.IsBrokenBy(-1));
            Assert.IsFalse(rule.IsBrokenBy(230));
        }

        [Test]
        [ExpectedException(typeof(InvalidOperationException))]
        public void RegexRulesAreOnlyValidForStringsTest()
        {
            IBusinessRule rule = new NameRule();
            // Regex-based rules accept only strings; any other type throws
            // InvalidOperationException instead of returning a result.
            rule.IsBrokenBy(DateTime.Now);
        }
        [Test]
        public void MinValueTest()
        {
            IBusinessRule rule = new MinValueRule(10);
            // 8 is below the minimum of 10, so the rule breaks.
            Assert.IsTrue(rule.IsBrokenBy(8));
            Assert.IsFalse(rule.IsBrokenBy(12));
            // Both limits are inclusive: a value equal to the limit does not break the rule.
            Assert.IsFalse(rule.IsBrokenBy(10));
            // An unset value is left to RequiredRule.
            Assert.IsFalse(rule.IsBrokenBy(null));
        }

        [Test]
        public void MaxValueTest()
        {
            IBusinessRule rule = new MaxValueRule(10);
            // 12 is above the maximum of 10, so the rule breaks.
            Assert.IsTrue(rule.IsBrokenBy(12));
            Assert.IsFalse(rule.IsBrokenBy(10));
            Assert.IsFalse(rule.IsBrokenBy(8));
            Assert.IsFalse(rule.IsBrokenBy(null));
        }

        [Test]
        public void UrlPartRule()
        {
            IBusinessRule rule = new UrlPartRule();
            // The backtick, equals sign and asterisk are not allowed in a URL part, while
            // lowercase words joined by hyphens are.
            Assert.IsTrue(rule.IsBrokenBy("asdf`12=*"));
            Assert.IsFalse(rule.IsBrokenBy("this-is-a-valid-url-part"));
            Assert.IsFalse(rule.IsBrokenBy(""));
        }
    }
}
