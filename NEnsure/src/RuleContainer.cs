/*
 * Holds named business rules and checks a value against them, returning a BrokenRuleList with one
 * BrokenRule per rule broken, in the order the rules were added.
 */
using System.Collections.Generic;

namespace NEnsure
{
    public class RuleContainer
    {
        private readonly string _name;
        private readonly List<IBusinessRule> _rules;

        public string Name
        {
            get { return _name; }
        }

        public List<IBusinessRule> Rules
        {
            get { return _rules; }
        }

        public RuleContainer(string name)
        {
            _name = name;
            _rules = new List<IBusinessRule>();
        }

        public void Satisfies(params IBusinessRule[] rules)
        {
            foreach (IBusinessRule rule in rules)
                Satisfies(rule);
        }

        void Satisfies(IBusinessRule rule)
        {
            // Contains compares with the rule's equality, so adding an equal rule twice keeps only
            // the first.
            if (!_rules.Contains(rule))
                _rules.Add(rule);
        }

        public BrokenRuleList CheckAll(object value)
        {
            var rules = new BrokenRuleList();
            foreach (IBusinessRule rule in _rules)
            {
                if (rule.IsBrokenBy(value))
                {
                    // Each entry records the container's name and the tested value alongside the
                    // rule.
                    var brokenRule = new BrokenRule(_name, value, rule);
                    rules.Add(brokenRule);
                }
            }
            // Empty when the value breaks no rule, including when no rules were added.
            return rules;
        }
    }
}
