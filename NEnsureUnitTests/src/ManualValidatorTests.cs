/*
 * Tests how ManualValidator registers properties and runs their rules. Ensure creates or returns
 * one rule container per property name, matched regardless of case, and rejects a reused name that
 * has a different value or type. EnsureAll raises ValidationStart, then ValidatingProperty and
 * ValidatedProperty around properties, then ValidationEnd, and collects the broken rules. Handlers
 * record what fired in fields that Init clears, and setting Cancel in the event arguments stops
 * either the whole run or a single property.
 */
namespace NEnsure.UnitTests
{
    using System;
    using MbUnit.Framework;
    using NEnsure.Rules;
    using Rhino.Mocks;

    [TestFixture]
    public class ManualValidatorTests
    {
        private IValidator _validator;
        private bool _firedValidationStartEvent;
        /// <summary>
        /// Event counters let tests assert exact numbers, such as 2 for two containers or 1 end
        /// event per run.
        /// </summary>
        private int _firedValidatingPropertyCount;
        private int _firedValidationEndEventCount;
        /// <summary>
        /// Set by checkValidationStart from the container list carried by the event.
        /// </summary>
        private int _numberOfContainersAtStart;
        /// <summary>
        /// Set only when ValidatedProperty is raised for property "P", so it stays false if that
        /// property's validation is cancelled.
        /// </summary>
        private bool _firedValidatingP;
        private bool _firedValidatedProperty;

        [SetUp]
        public void Init()
        {
            // A new validator and cleared flags before each test keep events and containers from
            // one test out of the next.
            _validator = new Validators.ManualValidator();
            _firedValidationStartEvent = false;
            _firedValidatingPropertyCount = 0;
            _firedValidationEndEventCount = 0;            
            _numberOfContainersAtStart = 0;
            _firedValidatingP = false;
            _firedValidatedProperty = false;
        }

        [Test]
        [ExpectedArgumentNullException]
        public void Ensure_Should_Die_If_PropertyName_Is_Nothing()
        {
            // A null property name is expected to throw ArgumentNullException.
            _validator.Ensure<string>(null, string.Empty);
        }

        [Test]
        public void Ensure_Should_Return_RuleContainer_For_Property()
        {
            IRuleContainer<string> container = _validator.Ensure("PropertyName", "PropertyValue");

            Assert.IsNotNull(container);
        }

        [Test]
        public void Ensure_Should_Return_Existing_RuleContainer_If_It_Exists_For_Property()
        {
            IRuleContainer<string> propertyContainer = _validator.Ensure<string>("P", "P");
            IRuleContainer<string> propertyContainerAgain = _validator.Ensure<string>("P", "P");
            
            // A repeated name and value is expected to return an equal container rather than add a
            // second one.
            Assert.AreEqual(propertyContainer, propertyContainerAgain);        
        }

        [Test]
        public void Ensure_Should_Return_Existing_RuleContainer_For_Property_Regardless_Of_Case_Of_Name()
        {
            IRuleContainer<string> propertyContainer = _validator.Ensure<string>("P", "P");
            IRuleContainer<string> propertyContainerAgain = _validator.Ensure<string>("p", "P");

            // Names are matched regardless of case, so "p" finds the container registered as "P".
            Assert.AreEqual(propertyContainer, propertyContainerAgain);        
        }

        [Test]
        [ExpectedArgumentException]
        public void Ensure_Should_Die_If_Exists_Container_For_Property_But_Values_Are_Different()
        {
            _validator.Ensure<string>("P", "P");
            // "p" matches the existing "P" container, but its value "S" differs from "P", so
            // ArgumentException is expected.
            _validator.Ensure<string>("p", "S");
        }

        [Test]
        public void Should_Correctly_Show_All_RuleContainers()
        {
            _validator.Ensure<string>("P", "P");
            _validator.Ensure<string>("D", "D");
            
            Assert.AreEqual(2, _validator.RuleContainers.Length);
        }

        [Test]
        public void Reset_Should_Delete_All_Existing_Containers()
        {
            _validator.Ensure<string>("P", "P");
            _validator.Ensure<string>("D", "D");
            
            // After Reset, RuleContainers is expected to be empty.
            _validator.Reset();

            Assert.AreEqual(0, _validator.RuleContainers.Length);        
        }

        [Test]
        public void Should_Be_Able_To_Subscribe_To_Validation_Start()
        {
            _validator.ValidationStart += checkValidationStart;

            // No property is registered, yet ValidationStart is still expected to fire.
            _validator.EnsureAll();

            Assert.IsTrue(_firedValidationStartEvent);
        }

        private void checkValidationStart(object sender, Validators.ValidationEventArgs e)
        {
            _firedValidationStartEvent = true;
            // Records how many containers the event exposes, which the test that registers two
            // properties before EnsureAll checks.
            _numberOfContainersAtStart = e.Containers.Length;
        }

        [Test]
        public void Should_Be_Able_To_Subscribe_To_Validation_Of_Each_Property()
        {
            _validator.Ensure<string>("P", "P");
            _validator.Ensure<string>("D", "D");
            _validator.ValidatingProperty += checkValidatingProperty;
            
            _validator.EnsureAll();
            
            // One ValidatingProperty event is expected for each registered container.
            Assert.AreEqual(2, _firedValidatingPropertyCount);
        }

        private void checkValidatingProperty(object sender, Validators.PropertyRulesEventArgs e)
        {
            _firedValidatingPropertyCount++;
        }

        [Test]
        public void Should_Be_Able_To_Subscribe_To_Validation_End()
        {
            _validator.ValidationEnd += checkValidationEnd;
            _validator.EnsureAll();

            // ValidationEnd fires once per EnsureAll, even with nothing registered.
            Assert.AreEqual(1, _firedValidationEndEventCount);
        }

        private void checkValidationEnd(object sender, EventArgs e)
        {
            _firedValidationEndEventCount++;
        }

        [Test]
        public void Should_Correctly_Add_BrokenRules_Of_All_Properties()
        {
            MockRepository mocks = new MockRepository();
            IBusinessRule<string> rule1 = mocks.StrictMock<IBusinessRule<string>>();
            IBusinessRule<string> rule2 = mocks.StrictMock<IBusinessRule<string>>();

            // rule1 breaks only for "Property1" and rule2 only for "Property2". Both containers
            // hold both rules, so four checks produce two broken rules.
            SetupResult.For<bool>(rule1.IsBrokenBy("Property1")).Return(true);
            SetupResult.For<bool>(rule1.IsBrokenBy("Property2")).Return(false);
            SetupResult.For<bool>(rule2.IsBrokenBy("Property2")).Return(true);
            SetupResult.For<bool>(rule2.IsBrokenBy("Property1")).Return(false);

            // ErrorFormat and RuleKey are stubbed because strict mocks fail on any unstubbed call
            // the validator makes while building broken rules.
            SetupResult.For<string>(rule1.ErrorFormat).Return("Error 1");
            SetupResult.For<string>(rule2.ErrorFormat).Return("Error 2");

            SetupResult.For<string>(rule1.RuleKey).Return("Rule 1");
            SetupResult.For<string>(rule2.RuleKey).Return("Rule 2");

            // ReplayAll must come before the validator uses the mocks, because until then calls
            // are only recorded.
            mocks.ReplayAll();

            IRuleContainer<string> container1 = _validator.Ensure<string>("Property1", "Property1");
            container1.Satisfies(new IBusinessRule[] {rule1, rule2});

            IRuleContainer<string> container2 = _validator.Ensure<string>("Property2", "Property2");
            container2.Satisfies(new IBusinessRule[] {rule1, rule2});

            _validator.EnsureAll();

            Assert.AreEqual(2, _validator.BrokenRules.Count);
            
            // Looking up by rule gives rule1's single break, on Property1, and looking up by
            // property gives Property2's single break, by rule2.
            BrokenRule[] rule1BrokenRules = _validator.BrokenRules.GetBrokenRulesForRule(rule1);
            BrokenRule[] secondPropertyRuleBrokenRules = _validator.BrokenRules.GetBrokenRulesForProperty("Property2");

            Assert.AreEqual("Property1", rule1BrokenRules[0].PropertyName);
            Assert.AreEqual(rule2, secondPropertyRuleBrokenRules[0].Rule);
        }

        [Test]
        [ExpectedException(typeof(InvalidOperationException))]
        public void Should_Die_If_Two_Properties_With_Different_Types_Are_Added()
        {
            _validator.Ensure<string>("One", "String");
            // Reusing "One" with an int after a string is expected to throw
            // InvalidOperationException.
            _validator.Ensure<int>("One", 10);
        }

        [Test]
        public void Should_See_All_Rule_Containers_In_Validator_When_Subscribing()
        {
            _validator.ValidationStart += checkValidationStart;

            _validator.Ensure("PropertyName", "P");
            _validator.Ensure("Another", 10);

            _validator.EnsureAll();

            // The handler sees both containers, so ValidationStart carries the full list
            // registered before EnsureAll.
            Assert.AreEqual(2, _numberOfContainersAtStart);
        }

        [Test]
        public void Should_Be_Able_To_Stop_Validation()
        {
            _validator.ValidationStart += stopValidation;
            _validator.ValidatingProperty += checkValidatingProperty;

            _validator.Ensure<string>("P", string.Empty);

            _validator.EnsureAll();

            Assert.AreEqual(0, _firedValidatingPropertyCount);
        }

        private void stopValidation(object sender, Validators.ValidationEventArgs e)
        {
            // Setting Cancel on the start arguments stops EnsureAll before any ValidatingProperty
            // event is raised.
            e.Cancel = true;
        }

        [Test]
        public void Should_Fire_ValidationEnd_Even_If_Validation_Is_Cancelled()
        {
            _validator.ValidationStart += stopValidation;
            _validator.ValidationEnd += checkValidationEnd;

            _validator.Ensure<string>("P", string.Empty);

            _validator.EnsureAll();

            // ValidationEnd still fires once after a cancelled start.
            Assert.AreEqual(1, _firedValidationEndEventCount);
        }

        [Test]
        public void Should_Be_Able_To_Subscribe_To_Validated_Property()
        {
            _validator.ValidatedProperty += checkValidatedProperty;

            _validator.Ensure<string>("P", string.Empty);

            _validator.EnsureAll();

            // A property with no rules attached still raises ValidatedProperty.
            Assert.IsTrue(_firedValidatedProperty);
        }

        private void checkValidatedProperty(object sender, Validators.PropertyRulesEventArgs e)
        {
            _firedValidatedProperty = true;
        }

        [Test]
        public void Should_Be_Able_To_Stop_Validation_Of_Property()
        {
            _validator.ValidatingProperty += stopValidationOfP;
            _validator.ValidatedProperty += checkValidatedP;

            _validator.Ensure<string>("P", string.Empty);
            _validator.Ensure<int>("P2", 0);

            _validator.EnsureAll();

            // Cancelling ValidatingProperty for "P" is expected to suppress its ValidatedProperty
            // event. The outcome for "P2" is not checked.
            Assert.IsFalse(_firedValidatingP);
        }

        private void stopValidationOfP(object sender, Validators.PropertyRulesEventArgs e)
        {
            // Only the event for "P" has Cancel set.
            if (e.PropertyName == "P")
                e.Cancel = true;
        }

        private void checkValidatedP(object sender, Validators.PropertyRulesEventArgs e)
        {
            if (e.PropertyName == "P")
                _firedValidatingP = true;
        }
    }
}
