/*
 * Checks that ExplicitValidator handles both string and non-string properties of a MockValidate.
 * Setup builds a fresh object and validator before each test, so rules attached with Ensure and
 * Satisfies in one test never carry over into another. Each test attaches rules, calls EnsureAll,
 * then reads IsValid and BrokenRules.
 */
using System;
using System.Linq;
using MbUnit.Framework;
using NEnsure.Testing;
using NEnsure;

namespace NEnsure.Tests
{
    [TestFixture]
    public class UsabilityTests
    {
        private MockValidate _objectToValidate;
        private ExplicitValidator _validator;

        [SetUp]
        public void Setup()
        {
            // CreatedOn is left unset here, which ShouldBeUsableForAllTypes relies on.
            _objectToValidate = new MockValidate {CompanyId = 10, Email = "who@here", FirstName = "", LastName = "Last A"};
            _validator = new ExplicitValidator(_objectToValidate);
        }
        [Test]
        public void ShouldBeUsable()
        {
            _validator.Ensure("FirstName").Satisfies(Rule.IsName);
            _validator.Ensure("LastName").Satisfies(Rule.IsRequired, Rule.IsName,
                                                         Rule.HasMinLengthOf(5));
            _validator.Ensure("Email")
                    .Satisfies(Rule.IsRequired, Rule.IsEmail);
            _validator.EnsureAll();
            // With FirstName empty and Email set to "who@here", at least one attached rule is
            // expected to break.
            Assert.IsFalse(_objectToValidate.IsValid);
        }
        [Test]
        public void ShouldBeUsableForAllTypes()
        {
            _validator.Ensure("CompanyId")
                .Satisfies(Rule.IsRequired);
            _validator.Ensure("CreatedOn")
                .Satisfies(Rule.IsRequired);
            _validator.EnsureAll();
            Assert.IsFalse(_objectToValidate.IsValid);
            // CompanyId 10 passes IsRequired; only the never-assigned CreatedOn is expected to
            // count as missing, giving one entry.
            Assert.AreEqual(1, _objectToValidate.BrokenRules.Count);
            Assert.AreEqual(1, _objectToValidate.BrokenRules.GetBrokenRulesForProperty("CreatedOn").Length);
        }
    }
}
