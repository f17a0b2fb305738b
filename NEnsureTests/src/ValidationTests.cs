/*
 * Covers ExplicitValidator with the mock rules: property lookup, error-message formatting,
 * grouping of broken rules by property and by rule key, and when IsValid revalidates. Setup gives
 * each test a fresh MockValidate whose FirstName is "TRUE", plus a validator over it. The expected
 * messages show {name} and {value} in a rule's Error replaced by the property name and its value.
 * Entries in BrokenRules come in the order the rules were passed to Satisfies.
 */
using System;
using System.Linq;
using MbUnit.Framework;
using NEnsure.Testing;

namespace NEnsure.Tests
{
    [TestFixture]
    public class ValidationTests
    {
        private MockValidate _objectToValidate;
        private ExplicitValidator _validator;

        [SetUp]
        public void Setup()
        {
            _objectToValidate = new MockValidate {CompanyId = 10, Email = "who@here", FirstName = "TRUE", LastName = "Last A"};
            _validator = new ExplicitValidator(_objectToValidate);
        }

        [Test]
        [ExpectedException(typeof(ArgumentException))]
        public void ShouldThrowExceptionIfPropertyDoesNotExist()
        {
            // The exception is expected from Ensure or Satisfies, before EnsureAll is ever called.
            _validator.Ensure("DoesNotExist").Satisfies(new MockTrueRule());
        }

        [Test]
        public void TestSingleRule()
        {
            _validator.Ensure("CompanyId").Satisfies(new MockTrueRule());
            _validator.Ensure("FirstName").Satisfies(new MockTrueRule());
            _validator.EnsureAll();
            Assert.IsFalse(_objectToValidate.IsValid);
            // CompanyId gives "10", which lacks TRUE and breaks; FirstName "TRUE" passes, so
            // exactly one entry remains.
            Assert.AreEqual(1, _objectToValidate.BrokenRules.Count);
            Assert.AreEqual("CompanyId does not contain the value TRUE. You entered: 10.", _objectToValidate.BrokenRules[0].ErrorMessage);
        }

        [Test]
        public void TestMultipleRules()
        {
            _validator.Ensure("CompanyId").Satisfies(new MockTrueRule(), new MockLengthRule());
            _validator.EnsureAll();
            Assert.IsFalse(_objectToValidate.IsValid);
            // "10" has 2 characters, not 10, so MockLengthRule breaks as well as MockTrueRule.
            Assert.AreEqual(2, _objectToValidate.BrokenRules.Count);
            Assert.AreEqual("CompanyId does not contain the value TRUE. You entered: 10.", _objectToValidate.BrokenRules[0].ErrorMessage);
            Assert.AreEqual("Property CompanyId with value of 10 has to be 10 characters long.", _objectToValidate.BrokenRules[1].ErrorMessage);
        }

        [Test]
        public void ShouldBeAbleToGetAllBrokenRulesForProperty()
        {
            _validator.Ensure("CompanyId").Satisfies(new MockTrueRule(), new MockLengthRule());
            // "TRUE" has 4 characters, so FirstName also breaks MockLengthRule, but the filter
            // below returns only the two CompanyId entries.
            _validator.Ensure("FirstName").Satisfies(new MockLengthRule());
            _validator.EnsureAll();
            BrokenRule[] brokenRulesForCompanyId = _objectToValidate.BrokenRules.GetBrokenRulesForProperty("CompanyId");
            Assert.AreEqual(2, brokenRulesForCompanyId.Length);
        }

        [Test]
        public void ShouldBeAbleToGetAllPropertiesThatBreakAParticularRule()
        {
            _validator.Ensure("CompanyId").Satisfies(new MockTrueRule(), new MockLengthRule());
            _validator.Ensure("FirstName").Satisfies(new MockLengthRule());
            _validator.EnsureAll();
            BrokenRule[] forRule = _objectToValidate.BrokenRules.GetBrokenRulesForRule("MockLengthRule");
            // GetBrokenRulesForRule matches on the rule's Key, so the same rule broken on CompanyId
            // and on FirstName gives two entries.
            Assert.AreEqual(2, forRule.Length);
        }

        [Test]
        public void IsValidShouldValidateAgainOnlyWhenStateChanges()
        {
            var user = new UserInfo {FirstName = "Ann", Username = ""};
            Assert.IsFalse(user.IsValid);
            // Nothing changed, so Validate does not run and the cleared list stays empty.
            user.BrokenRules.Clear();
            Assert.IsTrue(user.IsValid);
            // Changing a property counts as a state change, so the next IsValid validates again
            // and refills the list.
            user.FirstName = "Bob";
            Assert.IsFalse(user.IsValid);
            user.Username = "ann";
            // With Username now non-empty the object is expected to be valid, so the empty
            // Username was what kept it invalid.
            Assert.IsTrue(user.IsValid);
        }
    }
}
