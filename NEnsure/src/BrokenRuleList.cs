using System;
using System.Collections.Generic;
using System.Text;

namespace NEnsure {
	/// <summary>
	/// Broken rules in the order they were found.
	/// </summary>
	public class BrokenRuleList : List<BrokenRule> {
		public BrokenRule[] GetBrokenRulesForProperty(string propertyName) {
			return FindAll(delegate(BrokenRule brokenRule) { return brokenRule.PropertyName == propertyName; }).ToArray();
		}

		/// <summary>
		/// Rule keys are compared ignoring case.
		/// </summary>
		public BrokenRule[] GetBrokenRulesForRule(string ruleKey) {
			return FindAll(delegate(BrokenRule brokenRule) {
				return string.Equals(brokenRule.Rule.RuleKey, ruleKey, StringComparison.OrdinalIgnoreCase);
			}).ToArray();
		}

		public BrokenRule[] GetBrokenRulesForRule(IBusinessRule rule) {
			return GetBrokenRulesForRule(rule.RuleKey);
		}

		public bool ContainsError(string message) {
			return Exists(delegate(BrokenRule brokenRule) { return brokenRule.ErrorMessage == message; });
		}

		/// <summary>
		/// The error messages, one a line.
		/// </summary>
		public override string ToString() {
			StringBuilder messages = new StringBuilder();
			foreach (BrokenRule brokenRule in this) {
				messages.AppendLine(brokenRule.ErrorMessage);
			}
			return messages.ToString();
		}
	}
}
