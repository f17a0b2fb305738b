/*
 * Checks that a ManualValidator built with a CustomBrokenRuleBuilder takes a broken rule's error
 * message from the IErrorProvider it was given.
 */
namespace NEnsure.UnitTests
{
    using MbUnit.Framework;
    using NEnsure.Builders;
    using NEnsure.Rules;
    using Rhino.Mocks;

    [TestFixture]
    public class BrokenRuleBuilderTests
    {
        [Test]
        public void Should_Display_Custom_Rule_When_Using_CustomRuleBuilder()
        {
            MockRepository mocks = new MockRepository();
            IErrorProvider provider = mocks.StrictMock<IErrorProvider>();
            // IgnoreArguments makes the stub answer "Custom error" for any argument, so the null
            // here only records the call. ReplayAll must follow before the provider is used.
            SetupResult.For<string>(provider.GetError(null)).IgnoreArguments().Return("Custom error");
            mocks.ReplayAll();

            IBrokenRuleBuilder builder = new CustomBrokenRuleBuilder(provider);
            Validators.ManualValidator validator = new Validators.ManualValidator(builder);

            // An empty string breaks Rule.IsRequired, so EnsureAll records a broken rule, which is
            // read at index 0 below.
            validator.Ensure<string>("PropertyName", string.Empty).Satisfies(Rule.IsRequired);

            validator.EnsureAll();
            Assert.AreEqual("Custom error", validator.BrokenRules[0].ErrorMessage);
        }
    }
}
