/*
 * A test rule that counts as broken whenever a value's string form is not exactly ten characters;
 * its Error text carries {name} and {value} placeholders that get filled in per property.
 */
namespace NEnsure.Tests
{
    public class MockLengthRule : BusinessRule, IBusinessRule
    {
        #region IBusinessRule Members
        public override string Error
        {
            get { return "Property {name} with value of {value} has to be 10 characters long."; }
        }

        public override string Key
        {
            get { return "MockLengthRule"; }
        }

        public bool IsBrokenBy(object value)
        {
            // Non-string values go through ToString, so an int 10 becomes "10", two characters
            // long, and breaks the rule.
            return IsBrokenBy(value.ToString());
        }

        public bool IsBrokenBy(string value)
        {
            return value.Length != 10;
        }

        #endregion
    }
}
