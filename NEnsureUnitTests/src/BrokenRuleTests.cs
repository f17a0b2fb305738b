/*
 * Tests how a broken rule records its property name, value and business rule, how it formats
 * messages, and how a list of broken rules is searched. Each test gets fresh strict Rhino mocks of
 * IBusinessRule. It records expected reads of ErrorFormat or RuleKey, calls ReplayAll, and only
 * then builds BrokenRule objects. A strict mock throws on any read beyond its recorded count. No
 * VerifyAll is called, so the Repeat counts act as upper limits on how often the code under test
 * reads each property.
 */
namespace NEnsure.UnitTests {
    using MbUnit.Framework;
    using Rhino.Mocks;
    using NEnsure.Containers;
    
    
    [TestFixture]
    public class BrokenRuleTests {
        
        /// <summary>
        /// A new repository is made for each test in Init, so expectations never carry over between
        /// tests.
        /// </summary>
        MockRepository _mocks;
        IBusinessRule _rule;
        IBusinessRule _rule2;
        BrokenRule _one;
        BrokenRule _two;
        BrokenRule _three;
        BrokenRuleList _list;
        
        [SetUp]
        public void Init() {
            _mocks = new MockRepository();
            // Strict mocks start in record mode: property reads made before ReplayAll set up
            // expectations rather than return values.
            _rule = _mocks.StrictMock<IBusinessRule>();
            _rule2 = _mocks.StrictMock<IBusinessRule>();
        }
        
        [Test]
        [ExpectedArgumentNullException]
        public void Should_Die_If_PropertyName_Is_Nothing() {
            new BrokenRule(null, null, _rule);
        }
        
        [Test]
        [ExpectedArgumentNullException]
        public void Should_Die_If_Rule_Is_Nothing() {
            new BrokenRule("P", null, null);
        }
        
        [Test]
        public void Should_Set_PropertyName_Correctly() {
            var rule = new BrokenRule("P", null, _rule);
            Assert.AreEqual("P", rule.PropertyName);
        }
        
        [Test]
        public void Should_Set_PropertyValue_Correctly() {
            var rule = new BrokenRule("P", 9, _rule);
            Assert.AreEqual(9, rule.PropertyValue);
        }
        
        [Test]
        public void Should_Set_Rule_Correctly() {
            var rule = new BrokenRule("P", 9, _rule);
            Assert.AreEqual(_rule, rule.Rule);
        }
        
        [Test]
        public void Should_Return_Correct_String_Representation() {
            // The message combines the property name, the value and the rule's RuleKey: P, 9 and
            // "Mock Rule" become the quoted parts of this string.
            string expectedMessage = "Property 'P' with value '9' broke rule 'Mock Rule.'";
            Expect.Call(_rule.RuleKey).Return("Mock Rule");
            Expect.Call(_rule.ErrorFormat).Return("a").Repeat.Twice();
            _mocks.ReplayAll();
            var rule = new BrokenRule("P", 9, _rule);
            Assert.AreEqual(expectedMessage, rule.ToString());
        }
        
        [Test]
        public void Should_Build_Error_Message_Correctly() {
            string expectedMessage = "Mock Rule P = 10";
            // "{key}" is replaced by the property name and "{value}" by the value: with "P" and 10
            // this gives "Mock Rule P = 10".
            Expect.Call(_rule.ErrorFormat).Return("Mock Rule {key} = {value}").Repeat.Twice();
            _mocks.ReplayAll();
            var rule = new BrokenRule("P", 10, _rule);
            Assert.AreEqual(expectedMessage, rule.ErrorMessage);
        }
        
        [Test]
        public void Should_Get_All_Broken_Rules_For_Property() {
            // setupBrokenRuleList builds two entries on _rule and one on _rule2, so these limits
            // allow two ErrorFormat reads per entry.
            Expect.Call(_rule.ErrorFormat).Return("1").Repeat.Times(4);
            Expect.Call(_rule2.ErrorFormat).Return("2").Repeat.Times(2);
            _mocks.ReplayAll();
            setupBrokenRuleList();
            // Results come back in insertion order: _one and _two have property "P", while _three
            // ("A") is left out.
            var properties = _list.GetBrokenRulesForProperty("P");
            Assert.AreEqual(2, properties.Length);
            Assert.AreEqual(_one, properties[0]);
            Assert.AreEqual(_two, properties[1]);
        }
        
        [Test]
        public void Should_Get_All_Broken_Rules_For_Business_RuleKey_Ignore_Case() {
            Expect.Call(_rule.ErrorFormat).Return("1").Repeat.Times(4);
            Expect.Call(_rule2.ErrorFormat).Return("2").Repeat.Times(2);
            // RuleKey is read once per entry: twice for _rule's two entries and once for _rule2's.
            // Only key "1" matches, selecting _one and _three.
            Expect.Call(_rule.RuleKey).Return("1").Repeat.Times(2);
            Expect.Call(_rule2.RuleKey).Return("2");
            _mocks.ReplayAll();
            setupBrokenRuleList();
            var rules = _list.GetBrokenRulesForRule("1");
            Assert.AreEqual(2, rules.Length);
            Assert.AreEqual(_one, rules[0]);
            Assert.AreEqual(_three, rules[1]);
        }

        [Test]
        public void Should_Get_All_Broken_Rules_For_Business_Rule() {
            Expect.Call(_rule.ErrorFormat).Return("1").Repeat.Times(4);
            Expect.Call(_rule2.ErrorFormat).Return("2").Repeat.Times(2);
            Expect.Call(_rule.RuleKey).Return("1").Repeat.Twice();
            Expect.Call(_rule2.RuleKey).Return("2").Repeat.Twice();
            _mocks.ReplayAll();
            setupBrokenRuleList();
            // Searching by the rule object returns only the entry built on _rule2, even though the
            // list holds three entries.
            var rules = _list.GetBrokenRulesForRule(_rule2);
            Assert.AreEqual(1, rules.Length);
            Assert.AreEqual(_two, rules[0]);
        }
        
        /// <summary>
        /// Called only after ReplayAll, so reads that these entries make on the mocks fall under
        /// the recorded expectations. The order of Add calls fixes the order of query results.
        /// </summary>
        void setupBrokenRuleList() {
            _one = new BrokenRule("P", null, _rule);
            _two = new BrokenRule("P", null, _rule2);
            _three = new BrokenRule("A", null, _rule);
            _list = new BrokenRuleList(); 
            _list.Add(_one);
            _list.Add(_two);
            _list.Add(_three);
        }
        
        [Test]
        public void Should_Correctly_Return_Yes_If_BrokenRule_With_Given_Error_Exists() {
            // SetupResult allows any number of reads, so no Repeat count is needed here.
            SetupResult.For(_rule.ErrorFormat).Return("{key} = {value}");
            SetupResult.For(_rule2.ErrorFormat).Return("{key} != {value}");
            _mocks.ReplayAll();
            _one = new BrokenRule("P", "V", _rule);
            _two = new BrokenRule("P", null, _rule2);
            _list = new BrokenRuleList(); 
            _list.Add(_one);
            _list.Add(_two);
            // _one formats to "P = V", the exact string searched for. _two would format to "P != "
            // plus its null value.
            Assert.IsTrue(_list.ContainsError("P = V"));
        }
    }
}
