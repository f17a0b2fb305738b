/*
 * Tests equality of business rules. Two EqualTo rules built for the same type compare equal even
 * with different target values, while the same rule on string and on int compares unequal.
 */
namespace NEnsure.UnitTests
{
    using MbUnit.Framework;

    [TestFixture]
    public class BusinessRuleTests
    {
        [Test]
        public void Two_Business_Rules_Are_Equal_If_They_Have_The_Same_Key_And_Are_Of_The_Same_Type()
        {
            IBusinessRule rule1 = Rule.GetEqualToRuleForType<string>("some value");
            IBusinessRule rule2 = Rule.GetEqualToRuleForType<string>("some other value");

            // The target values differ, so equality here rests on rule key and type alone.
            Assert.AreEqual(rule1, rule2);
        }

        [Test]
        public void Two_Business_Rules_Are_Not_Equal_If_They_Have_The_Same_Key_But_Operate_On_Different_Types()
        {
            IBusinessRule rule1 = Rule.GetEqualToRuleForType<string>("some value");
            IBusinessRule rule2 = Rule.GetEqualToRuleForType<int>(5);

            Assert.AreNotEqual(rule1, rule2);
        }
    }
}
