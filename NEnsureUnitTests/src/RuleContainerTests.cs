/*
 * Tests a rule container that holds one property's name and value, takes business rules through
 * Satisfies and evaluates them in AreAllRulesSatisfied. Init sets up, then replays, strict mocks
 * that return results for any number of calls. _rule is broken by the container's value
 * "PropertyValue" and _rule2 is not. A test can therefore attach handlers, add rules and evaluate
 * without recording anything further. The event counters are reset in Init so that counts from one
 * test never leak into another.
 */
namespace NEnsure.UnitTests {
    using System;
    using MbUnit.Framework;
    using NEnsure.Containers;
    using Rhino.Mocks;
    
    
    [TestFixture]
    public class RuleContainerTests {
        
        MockRepository _mocks;
        IBusinessRule<string> _rule;
        IBusinessRule<string> _rule2;
        IBusinessRule<int> _rule3;
        IRuleContainer<string> _container;
        /// <summary>
        /// These are incremented by the RunningRule and RanRule handlers below. A test compares
        /// them with the number of rules evaluated.
        /// </summary>
        int _firedRunningRuleEventCount;
        int _firedRanRuleEventCount;
        
        [SetUp]
        public void Init() {
            _firedRanRuleEventCount = 0;
            _mocks = new MockRepository();
            _firedRunningRuleEventCount = 0;
            _rule = _mocks.StrictMock<IBusinessRule<string>>();
            _rule2 = _mocks.StrictMock<IBusinessRule<string>>();
            _rule3 = _mocks.StrictMock<IBusinessRule<int>>();
            // The value passed here is the argument the mocked IsBrokenBy results are set up for.
            _container = new RuleContainer<string>("PropertyName", "PropertyValue");
            
            SetupResult.For(_rule.IsBrokenBy("PropertyValue")).Return(true);
            SetupResult.For(_rule2.IsBrokenBy("PropertyValue")).Return(false);
            SetupResult.For(_rule.ErrorFormat).Return("Error Format");
            SetupResult.For(_rule2.ErrorFormat).Return("Error Format");
            
            // Replaying in Init means tests use the mocks directly; recording more expectations
            // after this point is not possible.
            _mocks.ReplayAll();
        }

        [Test]
        public void Should_Set_Property_Name_Correctly() {
            Assert.AreEqual("PropertyName", _container.PropertyName);	
        }
        
        [Test]
        [ExpectedArgumentNullException]
        public void Should_Die_If_Property_Name_Is_Nothing() {
            // An empty name, not only null, is expected to raise ArgumentNullException.
            new RuleContainer<string>(string.Empty, null);	
        }
        
        [Test]
        public void Should_Set_Property_Value_Correctly() {
            Assert.AreEqual("PropertyValue", _container.PropertyValue);
        }
        
        [Test]
        public void Satisfy_Should_Be_Able_To_Add_Multiple_Business_Rules_At_A_Time() {
            // Rules are stored in the order they are passed.
            _container.Satisfies(_rule, _rule2);
            Assert.AreEqual(2, _container.Rules.Length);
            Assert.AreEqual(_rule, _container.Rules[0]);
            Assert.AreEqual(_rule2, _container.Rules[1]);
        }
        
        [Test]
        public void Satisfy_Should_Not_Add_Null_Rules() {
            // Null entries in the argument list are skipped rather than stored.
            _container.Satisfies(_rule, null);
            Assert.AreEqual(1, _container.Rules.Length);
            Assert.AreEqual(_rule, _container.Rules[0]);
        }
        
        [Test]
        public void Satisfy_Should_Not_Add_Duplicate_Rules() {
            // Passing the same instance twice stores it once.
            _container.Satisfies(_rule, _rule);
            Assert.AreEqual(1, _container.Rules.Length);
        }
        
        [Test]
        public void Should_Be_Able_To_Subscribe_Before_Each_Rule_Is_Run() {
            _container.RunningRule += new ValidationHandler<EventArgs>(checkRunningRule);
            _container.Satisfies(_rule, _rule2);
            _container.AreAllRulesSatisfied();
            // Two events fire for two rules even though the first rule is broken, so evaluation
            // continues past a broken rule.
            Assert.AreEqual(2, _firedRunningRuleEventCount);
        }
        
        void checkRunningRule(object sender, EventArgs e) {
            _firedRunningRuleEventCount += 1;
        }
        
        [Test]
        public void Should_Be_Able_To_Subscribe_After_Each_Rule_Is_Run() {
            _container.RanRule += new ValidationHandler<EventArgs>(checkRanRule);
            _container.Satisfies(_rule, _rule2);
            _container.AreAllRulesSatisfied();
            Assert.AreEqual(2, _firedRanRuleEventCount);       
        }
        
        void checkRanRule(object sender, EventArgs e) {
            _firedRanRuleEventCount += 1;
        }
        
        [Test]
        public void Should_Return_Broken_If_Any_Rule_Is_Broken() {
            _container.Satisfies(_rule, _rule2);
            // One broken rule out of two is enough to make the result false.
            Assert.IsFalse(_container.AreAllRulesSatisfied());	
        }
        
        [Test]
        public void Should_Correctly_Add_Broken_Rules() {
            _container.Satisfies(_rule, _rule2);
            _container.AreAllRulesSatisfied();
            // Only _rule breaks on "PropertyValue", so it is the only rule recorded as broken.
            Assert.AreEqual(1, _container.BrokenRules.Length);
            Assert.AreEqual(_rule, _container.BrokenRules[0].Rule);
        }
        
        [Test]
        [ExpectedException(typeof(InvalidOperationException))]
        public void Should_Die_If_Business_Rules_Are_Not_For_Same_Value_Type() {
            // _rule3 checks int values while the container holds a string, so adding it must
            // throw.
            _container.Satisfies(_rule, _rule3);
        }
    }
}
