/*
 * Shows typical ExplicitValidator use on a UserInfo: each Ensure names a property and Satisfies
 * attaches one or more rules to it, and nothing is checked until EnsureAll runs them all. The
 * broken rules are printed, not asserted, so this test fails only if a call throws.
 */
using System;
using MbUnit.Framework;
using NEnsure.Testing;

namespace NEnsure.Tests
{
    [TestFixture]
    public class ExampleUsageTests
    {
        [Test]
        public void Usage()
        {
            var user = new UserInfo();
            user.FirstName = "Valid";
            user.LastName = "Not Valid";
            user.Username = "Not Valid";
            user.Password = "It's totally valid";
            user.ScreenName = "Not Valid";
            user.ZipCode = "11111-1111";

            var validator = new ExplicitValidator(user);

            validator
                .Ensure("FirstName")
                .Satisfies(Rule.IsRequired, Rule.IsName);
            validator
                .Ensure("LastName")
                .Satisfies(Rule.IsRequired, Rule.IsName);
            validator
                .Ensure("Username")
                .Satisfies(Rule.IsRequired, Rule.IsUsername);
            // HasMinLengthOf builds a rule from an argument, unlike the parameterless rules passed
            // elsewhere.
            validator.Ensure("Password")
                .Satisfies(Rule.IsRequired, Rule.HasMinLengthOf(10));
            validator.Ensure("ScreenName")
                .Satisfies(Rule.IsRequired);
            // PhoneNumber is never assigned above, so IsUSPhone runs against the property's
            // default value.
            validator.Ensure("PhoneNumber").Satisfies(Rule.IsUSPhone);
            validator.Ensure("ZipCode").Satisfies(Rule.IsRequired, Rule.IsZipCode);

            validator.EnsureAll();

            Console.Out.WriteLine(user.BrokenRules);

        }
    }
}
