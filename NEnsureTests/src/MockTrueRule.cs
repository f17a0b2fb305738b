/*
 * A test rule broken by any value whose string form lacks the substring TRUE; its Key,
 * MockTrueRule, is what GetBrokenRulesForRule filters on.
 */
using System;
using System.Linq;

namespace NEnsure.Tests
{
    public class MockTrueRule : BusinessRule, IBusinessRule
    {
        #region IBusinessRule Members

        public override string Error
        {
            get { return "{name} does not contain the value TRUE. You entered: {value}."; }
        }

        public override string Key
        {
            get { return "MockTrueRule"; }
        }
        
        public bool IsBrokenBy(object value)
        {
            return IsBrokenBy(value.ToString());
        }

        public bool IsBrokenBy(string value)
        {
            // string.Contains compares ordinally and case-sensitively, so "true" breaks the rule
            // while "TRUE" passes.
            return !value.Contains("TRUE");
        }

        #endregion
    }
}
