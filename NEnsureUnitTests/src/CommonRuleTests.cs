/*
 * Builds each built-in rule on its own and asserts what IsBrokenBy returns for sample values,
 * where true means the value breaks the rule. Row tests pair an input with its expected result,
 * and constructor tests expect argument exceptions for a null pattern or a negative length. As the
 * rows show, many format rules let an empty string pass, while RequiredRule treats empty, null and
 * default values as broken. Rhino Mocks stands in for IEmptyEquatable.
 */
namespace NEnsure.UnitTests
{
    using System;
    using MbUnit.Framework;
    using NEnsure.Rules;
    using Rhino.Mocks;

    [TestFixture]
    public class CommonRuleTests
    {
        [RowTest]
        [Row("ab", true)]
        [Row("--", false)]
        [Row("---", true)]
        public void RegexRule_Should_Return_Broken_If_Value_Does_Not_Match_Pattern(string value, bool broken)
        {
            // The pattern accepts exactly two characters that are neither letters nor digits, so
            // "--" passes, "ab" fails the character class and "---" fails the length.
            IBusinessRule<string> rule = new RegexRule(@"^[^a-zA-Z0-9]{2}$");
            Assert.AreEqual(broken, rule.IsBrokenBy(value));
        }

        [Test]
        [ExpectedArgumentNullException]
        public void RegexRule_Should_Die_If_Property_Name_Is_Nothing()
        {
            // Building the rule with a null pattern is expected to throw ArgumentNullException.
            IBusinessRule<string> rule = new RegexRule(null);            
        }

        [RowTest]
        [Row("a123", false)]
        [Row("123", false)]
        [Row("", false)]
        [Row("123a", false)]
        [Row("a-a", true)]
        [Row("1a-", true)]
        [Row("1111111111111111.11111111111111", true)]
        public void AlphaNumericRule_Should_Return_Broken_If_Value_Contains_Other_Than_Letters_And_Digits(string value, bool broken)
        {
            // Any character other than a letter or digit breaks the rule, so the period in the
            // long numeric row and the hyphens in "a-a" and "1a-" break it, while the empty string
            // passes.
            IBusinessRule<string> rule = new AlphaNumericRule();
            
            Assert.AreEqual(broken, rule.IsBrokenBy(value));
        }

        [RowTest]
        [Row("aa-", true)]
        [Row("a", false)]
        [Row("", false)]
        [Row("1", true)]
        public void AlphaOnlyRule_Should_Return_Broken_If_Value_Contains_Other_Than_Letters(string value, bool broken)
        {
            // Digits count as non-letters here, so "1" breaks the rule just as the hyphen in "aa-"
            // does.
            IBusinessRule<string> rule = new AlphaOnlyRule();

            Assert.AreEqual(broken, rule.IsBrokenBy(value));
        }

        [RowTest]
        [Row("a1", false)]
        [Row(null, true)]
        [Row("1a", false)]
        [Row("1a1", false)]
        [Row("11", true)]
        [Row("a", false)]
        public void ContainsAlphaRule_Should_Return_Broken_If_Value_Does_Not_Contain_Letter(string value, bool broken)
        {
            // Null is broken because it holds no letter, and one letter anywhere, as in "1a1", is
            // enough to pass.
            IBusinessRule<string> rule = new ContainsAlphaRule();
            Assert.AreEqual(broken, rule.IsBrokenBy(value));
        }

        [RowTest]
        [Row(null, true)]
        [Row("1a", false)]
        [Row("a1", false)]
        [Row("a1a", false)]
        [Row("9", false)]
        [Row("aa", true)]
        public void ContainsDigitRule_Should_Return_Broken_If_Value_Does_Not_Contain_Digit(string value, bool broken)
        {
            // Mirrors the letter check: null and "aa" are broken, and one digit anywhere passes.
            IBusinessRule<string> rule = new ContainsDigitRule();
            Assert.AreEqual(broken, rule.IsBrokenBy(value));
        }

        [RowTest]
        [Row("ab@ab1-a.com", false)]
        [Row("abc@abc1", true)]
        [Row("a@a.info", false)]
        [Row("", false)]
        [Row("a@a.com", false)]
        [Row("ab@a-b.net", false)]
        [Row("abc", true)]
        public void EmailRule_Should_Return_Broken_If_Value_Is_Not_Email(string value, bool broken)
        {
            // The rows need a dotted suffix after the domain ("abc@abc1" breaks), allow hyphens
            // and digits in the domain, and let an empty value pass.
            IBusinessRule<string> rule = new EmailRule();
            Assert.AreEqual(broken, rule.IsBrokenBy(value));
        }

        [Test]
        public void MaxLengthRule_Should_Return_Broken_If_Value_Is_More_Than_Max_Characters_Long()
        {
            // Only lengths on either side of the limit are checked: five characters break a limit
            // of 4 and three pass. Length 4 itself is not tested.
            IBusinessRule<string> rule = new MaxLengthRule(4);

            Assert.IsTrue(rule.IsBrokenBy("12345"));
            Assert.IsFalse(rule.IsBrokenBy("123"));
        }

        [Test]
        [ExpectedArgumentException]
        public void MaxLengthRule_Should_Die_If_MaxLength_Is_Less_Than_Zero()
        {
            // A negative maximum is expected to throw ArgumentException when the rule is built.
            IBusinessRule<string> rule = new MaxLengthRule(-1);
        }

        [Test]
        public void MaxValueRule_Should_Return_Broken_If_Value_Is_Greater_Than_Max_Value()
        {
            // With a limit of 10, 11 breaks the rule and 8 passes.
            IBusinessRule<int> rule = new MaxValueRule<int>(10);

            Assert.IsTrue(rule.IsBrokenBy(11));
            Assert.IsFalse(rule.IsBrokenBy(8));        
        }

        [Test]
        public void MinLengthRule_Should_Return_Broken_If_Value_Is_Less_Than_Min_Characters_Long()
        {
            // The reverse of MaxLengthRule: with a minimum of 4, "123" breaks and "12345" passes.
            IBusinessRule<string> rule = new MinLengthRule(4);

            Assert.IsFalse(rule.IsBrokenBy("12345"));
            Assert.IsTrue(rule.IsBrokenBy("123"));        
        }

        [Test]
        [ExpectedArgumentException]
        public void MinLengthRule_Should_Die_If_MaxLength_Is_Less_Than_Zero()
        {
            IBusinessRule<string> rule = new MinLengthRule(-1);
        }

        [Test]
        public void MinValueRule_Should_Return_Broken_If_Value_Is_Less_Than_Min_Value()
        {
            // With a minimum of 10, 8 breaks and 11 passes.
            IBusinessRule<int> rule = new MinValueRule<int>(10);

            Assert.IsFalse(rule.IsBrokenBy(11));
            Assert.IsTrue(rule.IsBrokenBy(8));
        }

        [RowTest]
        [Row("11-", true)]
        [Row("1", false)]
        [Row("aa-", true)]
        [Row("a", true)]
        [Row("", false)]
        public void NumericOnlyRule_Should_Return_Broken_If_Contains_Non_Digits(string value, bool broken)
        {
            // Any letter or symbol breaks the rule, and an empty string passes.
            IBusinessRule<string> rule = new NumericOnlyRule();            

            Assert.AreEqual(broken, rule.IsBrokenBy(value));
        }

        [Test]
        public void RequiredRule_Should_Return_Broken_If_String_Value_Is_Empty()
        {
            // Unlike the format rules, RequiredRule treats an empty string as missing and
            // therefore broken.
            IBusinessRule<string> rule = new RequiredRule<string>();

            Assert.IsTrue(rule.IsBrokenBy(string.Empty));
            Assert.IsFalse(rule.IsBrokenBy("blah"));            
        }

        [Test]
        public void RequiredRule_Should_Return_Broken_If_Value_Is_Nothing()
        {
            // With object as the type, null is broken and a boxed 1 passes.
            IBusinessRule<object> rule = new RequiredRule<object>();

            Assert.IsTrue(rule.IsBrokenBy(null));
            Assert.IsFalse(rule.IsBrokenBy(1));
        }

        [Test]
        public void RequiredRule_Should_Return_Broken_If_EmptyEquatable_Says_Empty()
        {
            MockRepository mocks = new MockRepository();
            IEmptyEquatable emptyObject = mocks.StrictMock<IEmptyEquatable>();
            IEmptyEquatable nonEmptyObject = mocks.StrictMock<IEmptyEquatable>();
            
            // SetupResult fixes each mock's AmIEmpty answer. The mocks are strict, so the rule can
            // call AmIEmpty but nothing else on them without failing, and ReplayAll must run
            // before the rule uses them.
            SetupResult.For<bool>(emptyObject.AmIEmpty()).Return(true);
            SetupResult.For<bool>(nonEmptyObject.AmIEmpty()).Return(false);
            mocks.ReplayAll();

            IBusinessRule<IEmptyEquatable> rule = new RequiredRule<IEmptyEquatable>();

            Assert.IsTrue(rule.IsBrokenBy(emptyObject));
            Assert.IsFalse(rule.IsBrokenBy(nonEmptyObject));                        
        }

        [Test]
        public void RequiredRule_Should_Return_Broken_If_Value_Is_Default_For_Type()
        {
            IBusinessRule<double> doubleRule = new RequiredRule<double>();
            IBusinessRule<DateTime> dateRule = new RequiredRule<DateTime>();

            // For value types the default counts as missing, so 0.0 for double and the default
            // DateTime both break the rule.
            Assert.IsTrue(doubleRule.IsBrokenBy(default(double)));
            Assert.IsTrue(dateRule.IsBrokenBy(default(DateTime)));            
        }

        [RowTest]
        [Row("abc", true)]
        [Row("", false)]
        [Row("123-123-1234", true)]
        [Row("111-11-1111", false)]
        [Row("123456789", false)]
        [Row("123.45.6789", false)]
        [Row("1234.56.789", true)]
        [Row("abc.de.fghi", true)]
        [Row("123 .45. 6789", false)]
        public void SSNRule_Should_Return_Broken_If_Value_Is_Not_SSN(string value, bool broken)
        {
            // The rows accept nine digits grouped 3-2-4 with hyphens, periods, spaces around the
            // separators, or no separators. They reject 3-3-4 and 4-2-3 groupings and letters, and
            // the empty string passes.
            IBusinessRule<string> rule = new SSNRule();
            
            Assert.AreEqual(broken, rule.IsBrokenBy(value));
        }

        [RowTest]
        [Row("", false)]
        [Row("ab1", false)]
        [Row("a-", false)]
        [Row("a$a", true)]
        [Row("a b", true)]
        [Row("%", true)]
        [Row("abc", false)]
        [Row("123", false)]
        public void UrlPartRule_Should_Return_Broken_If_Value_Cannot_Be_Part_Of_Url(string value, bool broken)
        {
            // Letters, digits and hyphens pass, while a dollar sign, a space or a percent sign
            // breaks the rule.
            IBusinessRule<string> rule = new UrlPartRule();

            Assert.AreEqual(broken, rule.IsBrokenBy(value));
        }

        [RowTest]
        [Row("a*b", true)]
        [Row("abcd,.%$ef1", false)]
        [Row("", false)]
        [Row("a b", true)]
        [Row("a'a", true)]
        [Row("a", false)]
        [Row("a$a", false)]
        public void UsernameRule_Should_Return_Broken_If_Value_Is_Not_Valid_Username(string value, bool broken)
        {
            // Punctuation such as commas, periods, percent and dollar signs is allowed, but an
            // asterisk, a space or an apostrophe breaks the rule.
            IBusinessRule<string> rule = new UsernameRule();

            Assert.AreEqual(broken, rule.IsBrokenBy(value));
        }

        [RowTest]
        [Row("12-3456-7890", true)]
        [Row("123$456$7890", true)]
        [Row("", false)]
        [Row("1234567890", false)]
        [Row("123-456-7890", false)]
        [Row("123.456.7890", false)]
        [Row("123 456 7890", false)]
        [Row("1234567", false)]
        [Row("123-4567", false)]
        [Row("123-abc-1234", true)]
        public void USPhoneRule_Should_Return_Broken_If_Value_Is_Not_Valid_US_Phone(string value, bool broken)
        {
            // Ten digits grouped 3-3-4 pass with hyphens, periods, spaces or no separator, and
            // seven digits pass plain or as 3-4 with a hyphen. A 2-4-4 grouping, dollar separators
            // or letters break the rule.
            IBusinessRule<string> rule = new USPhoneRule();

            Assert.AreEqual(broken, rule.IsBrokenBy(value));
        }

        [RowTest]
        [Row("12345-", true)]
        [Row("a1234-a234", true)]
        [Row("abc", true)]
        [Row("12345-1234", false)]
        [Row("123451234", false)]
        [Row("12345", false)]
        public void USZipCodeRule_Should_Return_Broken_If_Value_Is_Not_Valid_ZipCode(string value, bool broken)
        {
            // Five digits pass alone or followed by four more, with or without a hyphen. A
            // trailing hyphen with nothing after it, or any letter, breaks the rule.
            IBusinessRule<string> rule = new USZipCodeRule();

            Assert.AreEqual(broken, rule.IsBrokenBy(value));
        }

        [Test]
        public void SameAsRule_Should_Return_Broken_If_Values_Are_Not_The_Same()
        {
            // The rule holds another property's name and value, and any input that differs from
            // that value is broken.
            IBusinessRule<string> rule = new SameAsRule<string>("AnotherProperty", "Another Property Value");            

            Assert.IsTrue(rule.IsBrokenBy("Different Value"));            
        }

        [Test]
        public void SameAsRule_Should_Not_Return_Broken_If_Case_Is_Different_And_IgnoreCase()
        {
            // The non-generic SameAsRule takes a third argument, and with true, "a" is expected to
            // match "A".
            IBusinessRule<string> rule = new SameAsRule("A", "A", true);

            Assert.IsFalse(rule.IsBrokenBy("a"));
        }

        [Test]
        public void EqualToRule_Should_Return_Broken_If_Values_Are_Not_Equal()
        {
            // Compares the input with the fixed value "Value": an exact match passes and anything
            // else breaks.
            IBusinessRule<string> rule = new EqualToRule<string>("Value");

            Assert.IsTrue(rule.IsBrokenBy("Different value"));
            Assert.IsFalse(rule.IsBrokenBy("Value"));
        }

        [Test]
        public void UniqueRule_Should_Return_Broken_If_Value_IsInUse()
        {
            // The predicate reports whether a value is already in use, and true makes the value
            // break the rule. So "existing" breaks and "brand-new" passes.
            Predicate<string> isInUse = delegate(string value) { return value == "existing"; };
            IBusinessRule<string> rule = new UniqueRule(isInUse);

            Assert.IsTrue(rule.IsBrokenBy("existing"));
            Assert.IsFalse(rule.IsBrokenBy("brand-new"));
        }
    }
}
