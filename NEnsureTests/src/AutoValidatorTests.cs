/*
 * Tests for AutoValidator against an AutoInfo object, counting broken rules through BrokenRules as
 * a whole, by property name or by rule key. Some tests only read IsValid; others build an
 * AutoValidator over the object and call EnsureAll before counting. The expected counts show that
 * IsValid also applies a MockTrueRule check to Custom alongside that property's automatic rules,
 * and that running EnsureAll again does not pile up duplicate entries.
 */
using System;
using System.Linq;
using MbUnit.Framework;
using NEnsure;
using NEnsure.Testing;

namespace NEnsure.Tests
{
    [TestFixture]
    public class AutoValidatorTests
    {
        [Test]
        public void ManualValidationShouldAlsoRun()
        {
            AutoInfo validationObject = new AutoInfo();
            validationObject.Custom = "Blah";
            // "Blah" lacks the substring TRUE, so MockTrueRule.IsBrokenBy returns true and the
            // object is expected to be invalid.
            Assert.IsFalse(validationObject.IsValid);
            //Verify that there is only one broken rule for this
            Assert.AreEqual(1, validationObject.BrokenRules.GetBrokenRulesForRule("MockTrueRule").Length);
        }

        [Test]
        public void ManualAndAutomaticRulesShouldRunForSameProperty()
        {
            AutoInfo validationObject = new AutoInfo();
            validationObject.Custom = "Blah";
            Assert.IsFalse(validationObject.IsValid);
            // Two entries are expected for Custom: the MockTrueRule one plus one more from the
            // rules AutoValidator applies automatically.
            Assert.AreEqual(2, validationObject.BrokenRules.GetBrokenRulesForProperty("Custom").Length);
        }

        [Test]
        public void ShouldValidateRegexRulesCorrectly()
        {
            AutoInfo validationObject = new AutoInfo();
            validationObject.AlphaNumeric = "not1broken";
            validationObject.AlphaOnly = "notbroken";
            validationObject.ContainsAlpha = "not broken";
            validationObject.ContainsDigit = "broken";
            validationObject.Email = "not@broken.com";
            validationObject.MaxLength = "completely broken";
            validationObject.MinLength = "broke";
            validationObject.Name = "Not-Broken";
            validationObject.Numeric = "broken";
            validationObject.Regex = "broken";
            validationObject.SSN = "broken";
            validationObject.UrlPart = "notbroken";
            validationObject.Username = "notbroken";
            validationObject.USPhone = "111-111-1111";
            validationObject.ZipCode = "11111-1111";
            validationObject.MinValue = 10;
            validationObject.MaxValue = 10;

            AutoValidator validator = new AutoValidator(validationObject);
            validator.EnsureAll();
            // The values mark intent: ContainsDigit, MaxLength, MinLength, Numeric, Regex and SSN
            // get values meant to break, giving the six expected entries, while the rest,
            // including MinValue and MaxValue of 10, are meant to pass.
            Assert.AreEqual(6, validationObject.BrokenRules.Count);
        }

        [Test]
        public void ShouldValidateRequiredRuleCorrectly()
        {
            AutoInfo validationObject = new AutoInfo();
            AutoValidator validator = new AutoValidator(validationObject);
            validator.EnsureAll();
            // With nothing assigned, exactly two properties are expected to fail RequiredRule.
            Assert.AreEqual(2, validationObject.BrokenRules.GetBrokenRulesForRule("RequiredRule").Length);
            // A second run with the same validator reports each broken rule once more, not twice.
            validator.EnsureAll();
            Assert.AreEqual(2, validationObject.BrokenRules.GetBrokenRulesForRule("RequiredRule").Length);
        }

        [Test]
        public void ShouldValidateMinAndMaxValueRulesCorrectly()
        {
            AutoInfo validationObject = new AutoInfo();
            // 9 and 20 are picked to fall outside the bounds, so each of MinValueRule and
            // MaxValueRule is expected to break once.
            validationObject.MinValue = 9;
            validationObject.MaxValue = 20;

            AutoValidator validator = new AutoValidator(validationObject);
            validator.EnsureAll();
            Assert.AreEqual(1, validationObject.BrokenRules.GetBrokenRulesForRule("MinValueRule").Length);
            Assert.AreEqual(1, validationObject.BrokenRules.GetBrokenRulesForRule("MaxValueRule").Length);
            
        }
    }
}
